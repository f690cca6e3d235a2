/*
 * Handles the tool's lifecycle hooks. Initialization upgrades the tool's local database and sets
 * up shared data, and opening starts the wireless description presenter. Closing asks the user to
 * confirm, unless the application itself is exiting, and then stops the current view.
 */
using System;
using System.Windows.Forms;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.IPresenter;
using jalrero.ToTaoBaoDataPackage.IView;
using jalrero.ToTaoBaoDataPackage.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Reflection;

namespace jalrero.ToTaoBaoDataPackage.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        public void  OnCloseTool(bool beforeAppExit,out bool cancelClose,ToolViewBase toolView)
        {
            // Closing goes ahead by default; with no current view there is nothing to confirm or
            // stop.
            cancelClose = false;
            UserControl displayView = toolView.GetCurrentDisplayView();
            if (displayView == null)
            {
                return;
            }
            string message = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            message += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            // Any answer other than OK cancels the close, and no view is stopped.
            if (!beforeAppExit)
            {
                DialogResult dialoggResult = XtraMessageBox.Show(message,
                                                    "关闭提示",
                                                    MessageBoxButtons.OKCancel,
                                                    MessageBoxIcon.Question);
                //点击了取消
                if (dialoggResult != System.Windows.Forms.DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }
            
            // A view that implements both IViewStop and IStop has Stop called once through each
            // interface.
            if (displayView is IViewStop)
            {
                IViewStop viewStop = displayView as IViewStop;
                if (viewStop != null)
                {
                    viewStop.Stop();
                }
            }
            //两种
            if (displayView is IStop)
            {
                IStop viewStop = null;
                viewStop = displayView as IStop;
                if (viewStop != null)
                {
                    viewStop.Stop();
                }
            }
        }

        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // The database file sits in a DB folder beside the assembly; CurrentDomainDirectory
            // ends with a backslash, so plain concatenation forms the path.
            string nsDatafileName =  CurrentDomainDirectory + @"DB\nsdata.sdf";
            string connectStr = @"Temp File Max Size = 2048;
                                    Data source=" + nsDatafileName + ";"
                                    + "Password = " +
Encoding.UTF8.GetString(Convert.FromBase64String("NocgDwpnSTljPWxpYytkI2RHPV43PGMpJGQ8MSFIWHI7dVE9eD09RH85dkUvUnMofUlWczV+UyU/eW5HPXA2ZSUpJg==")) +
@";Max Database Size = 2048; Max Buffer Size = 2048";
            
            // The schema upgrade runs with the same connection string before CommonData.Initial
            // receives it, so shared data is set up against the upgraded database.
            UpgradeToolDb.UpgardeToolDb(toolView.Code
                                        , connectStr, UpdateDbSql.GetUpdateSql());

            //程序初始化需要更新的基础数据类型
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // Picture categories are the only base data type this tool asks to refresh at startup.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.PicCategoryNeedRefresh);
            CommonData.Initial(toolView, connectStr);
        }

        public void OnOpenTool()
        {
            IStartWirelessDescPresenter startWirelessDescPresenter = ObjectGetter.GetPresenter
                                                                        <IStartWirelessDescPresenter>();
            startWirelessDescPresenter.Start();
        }
        private string CurrentDomainDirectory
        {
            get
            {
                // Takes the directory of the executing assembly's first module; e.g.
                // "C:\Tools\Pkg" becomes "C:\Tools\Pkg\", and a path that already ends in a
                // backslash is left as is.
                string directoryName = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!directoryName.EndsWith(@"\"))
                {
                    directoryName += @"\";
                }
                return directoryName;
            }
        }
    }
}
