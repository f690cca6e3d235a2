/*
 * Host-facing hooks of the tool. OnInitialTool builds the connection string for the database file
 * under the assembly folder, creates and upgrades the tables, asks the host for shop data and
 * initialises CommonData. OnOpenTool then starts the batch edit flow. OnCloseTool asks a user who
 * closes the tool by hand to confirm. If the user goes ahead, it tells the displayed view to stop
 * through whichever stop interfaces the view implements.
 */
using Renrafen.Tool.ComModule.Commom;
using jalrero.BatchEdit.IPresenter;
using jalrero.BatchEdit.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.BatchEdit.IView;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using jalrero.BatchEdit.Common;
using jalrero.BatchEdit.IService;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.BatchEdit.DbEntity.Enum;
using System.Reflection;
namespace jalrero.BatchEdit.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        #region Implementation of IPresenterBase

        /// <summary>
        /// 当关闭工具时
        /// </summary>
        /// <param name="beforeAppExit">为True时，是由于工具宿主程序自动关闭工具，为False时是用户手动关闭工具</param>
        /// <param name="cancelClose">为True时用于阻止关闭工具，为False时不阻止关闭</param>
        /// <param name="toolView"></param>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose,ToolViewBase toolView)
        {
            //判断是否阻止工具关闭，为True时会阻止工具关闭
            cancelClose = false;

            UserControl view = toolView.GetCurrentDisplayView();
            // With no view on screen, the tool closes without a prompt and without any stop calls.
            if (view == null)
            {
                return;
            }

            // A host-driven close skips the confirmation and goes straight to stopping the view.
            if (!beforeAppExit)
            {
                //提醒一次保存确认
                string msg = "您确定要关闭工具【" + toolView.Caption + "】吗？";
                msg += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
                DialogResult result = XtraMessageBox.Show(msg, "关闭提示",
                                                          MessageBoxButtons.OKCancel,
                                                          MessageBoxIcon.Question);

                // Any answer other than OK sets cancelClose and returns before any view is
                // stopped.
                if (result != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }

            //通知进度条 View取消操作
            IViewStop viewStop;
            // A view that implements both IViewStop and IStop has both Stop methods called,
            // IViewStop first.
            if (view is IViewStop)
            {
                viewStop = view as IViewStop;
                if (viewStop != null)
                    viewStop.Stop();
            }
            //通知其他View取消操作
            IStop iStopView = null;
            if (view is IStop)
            {
                iStopView = (view as IStop);
            }
            if (iStopView != null)
            {
                iStopView.Stop();
            }
        }

        /// <summary>
        /// 工具初始化当前的工具宿主提供了如下值：
        /// 1. 用户登录账号信息数据(UserAccount)
        /// 2. 当前应用的域的目录(AppDomainDirectory)
        /// 3. 当前用户配置方案目录(UserConfigDirectory)
        /// 4. 工具共享配置方案目录(ToolConfigDirectory)
        /// 5. 临时文件目录(TempDirectory)
        /// 
        /// 具体对应的值在各自的工具打开后都不一样，工具有用到这些值的地方则可以直接使用
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">出参,需要更新的数据类型</param>
        /// <param name="toolView"></param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList,ToolViewBase toolView)
        {
            //在这里对工具进行数据库初始化
            //数据文件的路径
            string dbFilePath = CurrentDomainDirectory + @"DB\nsdata.sdf";

            //数据库连接文本 
            string connStr = "Temp File Max Size = 2048;\r\n                                    " +
                                    @"Data source=" + dbFilePath + ";"
                                    + "Password = "
                                    + Encoding.UTF8.GetString(Convert.FromBase64String(CommonConst.CryptKey))
                                    + ";Max Database Size = 2048; Max Buffer Size = 2048";
            //下面语句帮助工具进行数据库初始化,参数1：工具代码，参数2：数据库连接文本，参数3：数据库更新Sql
            ItemTables.Create(connStr);
            // The tables are created first, then the upgrade script runs for this tool's code
            // against the same connection string.
            UpgradeToolDb.UpgardeToolDb(toolView.Code, connStr,UpdateDbSql.GetUpdateSql());

            //下面是通知宿主需要更新的数据类型
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // ShopData is the only base data type reported to the host; CommonData is initialised
            // last, after the schema steps.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.ShopData);

            //工具数据初始化    
            CommonData.Initial(toolView, connStr);
        }

        /// <summary>
        /// 打开工具，当打开工具完成时由工具来显示工具的视图（Presenter中显示工具）
        ///ToolOpener.OpenTool方法中。此方法完成后，自动调用工具视图的获取接口方法！
        /// </summary>
        public void OnOpenTool()
        {
            //启动组件
            ObjectGetter.GetPresenter<IStartBatchEditPresenter>().Start();
        }

        #endregion
        private string CurrentDomainDirectory
        {
            get
            {
                // Uses the folder of the executing assembly's first module and appends a backslash
                // when it is missing, so a folder D:\tool yields D:\tool\ and the database file
                // becomes D:\tool\DB\nsdata.sdf.
                string assPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!assPath.EndsWith(@"\"))
                {
                    assPath += @"\";
                }
                return assPath;
            }
        }
    }
}
