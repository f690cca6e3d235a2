/*
 * Handles the tool's host lifecycle: initialisation, opening and closing. OnInitialTool builds the
 * local database connection string from the assembly's folder and upgrades the database with the
 * tool's update SQL. It then reports that shop data needs updating and initialises the shared
 * CommonData. OnOpenTool starts the shop-choice presenter. OnCloseTool asks the user to confirm
 * unless the application is exiting, then stops the current view.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Tool;
using jalrero.RepeatItem.IPresenter;
using Renrafen.ToolBox.Common;
using System.Reflection;
using System.IO;
using System.Collections;
using jalrero.RepeatItem.IView;
using jalrero.RepeatItem.Common;

namespace jalrero.RepeatItem.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        /// <summary>
        /// 关闭视图
        /// </summary>
        /// <param name="beforeAppExit"></param>
        /// <param name="cancelClose"></param>
        /// <param name="toolView"></param>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            //取消关闭
            cancelClose = false;

            // If no UserControl is shown, the tool closes without asking, since cancelClose is
            // already false.
            UserControl currentView = toolView.GetCurrentDisplayView() as UserControl;
            if (currentView == null)
                return;

            string message = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            message += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";

            DialogResult dialogResult;
            // When the whole application is exiting, no question is asked and the view is stopped.
            if (!beforeAppExit)
            {
                dialogResult = XtraMessageBox.Show(message, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                // Any result other than OK keeps the tool open and skips stopping the view.
                if (dialogResult != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }

            //视图停止
            if (currentView is IViewStop)
            {
                IViewStop viewStop = currentView as IViewStop;
                if (viewStop != null)
                {
                    viewStop.Stop();
                }
            }

            // A view that implements both IViewStop and IStop has both Stop methods called,
            // IViewStop first.
            IStop viewStopper = null;
            if (currentView is IStop)
            {
                viewStopper = currentView as IStop;
            }

            if (viewStopper != null)
            {
                viewStopper.Stop();
            }
        }
        /// <summary>
        /// 初始化工具前
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList"></param>
        /// <param name="toolView"></param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            //数据库连接信息
            string dataSource = CurrentDomainDirectory + "DB\\nsdata.sdf";
            string maxBuffSize = "2048";//最大缓存2M
            string password = Encoding.UTF8.GetString(Convert.FromBase64String("xjj4pmFAeam*yi"));
            // The same size value is used for the temp file, database and buffer limits. The data
            // source path is built on the assembly folder, which ends with a backslash.
            string dbConnStr = "Temp File Max Size = "+ maxBuffSize + ";Data source=" + dataSource + ";Password = " + password + ";Max Database Size = "+ maxBuffSize + "; Max Buffer Size = " + maxBuffSize;

            // The database upgrade runs before CommonData.Initial, so the shared data is set up
            // only after the upgrade has run.
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, dbConnStr, UpdateDbSql.GetUpdateSql());

            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // Shop is the only base data type reported back to the host.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.Shop);

            CommonData.Initial(toolView, dbConnStr);
        }

        public void OnOpenTool()
        {
            IChooseShopPresenter chooseShopPresenter = ObjectGetter.GetPresenter<IChooseShopPresenter>();

            chooseShopPresenter.Start();
        }

        /// <summary>
        /// 获取工具所在工程的完整路径名称
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                // Takes the full path of the executing assembly's first module and reduces it to
                // its directory.
                string currentDomain = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);//获取Dll完整路径名称
                // Path.GetDirectoryName returns a folder without a trailing separator, except for
                // a drive root such as C:\, which already ends with one. For example, a folder
                // named Tool becomes Tool\, so DB\nsdata.sdf can be appended directly.
                if (!currentDomain.EndsWith("\\"))
                {
                    currentDomain += "\\";
                }

                return currentDomain;
            }
        }
    }
}
