/*
 * Connects the import tool to the host shell. Initialisation builds the connection string for the
 * tool's local database, runs table creation and upgrade scripts, registers the connection with
 * the shared upload module and CommonData, and asks for Sz_item_cat base data to be refreshed.
 * Opening the tool or going home starts the task list. Closing asks for confirmation unless the
 * application is exiting, then stops the displayed view.
 */
using System.IO;
using System.Reflection;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.ImportTool.Common;
using jalrero.ImportTool.IPresenter;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using DevExpress.XtraEditors;
using System.Text;


namespace jalrero.ImportTool.Presenter
{
    public class ToolPresenter : ToolOperate, IToolPresenter
    {
        #region IToolPresenter 成员
        /// <summary>
        /// When no view is displayed, the close goes ahead without a prompt. When beforeAppExit is
        /// true, the dialog is skipped. Any answer but OK sets cancelClose. The view is then
        /// stopped through IViewStop and IView.IStop, and both run if it implements both.
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            //*参数beforeAppExit：是否为应用程序在退出前进行子工具close
            cancelClose = false;
            UserControl toolMainView = toolView.GetCurrentDisplayView();
            if (toolMainView == null)
            {
                return;
            }
            string message = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            message += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            if (beforeAppExit == false)
            {
                DialogResult result = XtraMessageBox.Show(message, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }

            IViewStop iStop = null;
            if (toolMainView is IViewStop)
            {
                iStop = toolMainView as IViewStop;
                if (iStop != null)
                {
                    iStop.Stop();
                }
            }
            IView.IStop istop1 = null;
            if (toolMainView is IView.IStop)
            {
                istop1 = toolMainView as IView.IStop;
            }
            if (istop1 != null)
            {
                istop1.Stop();
            }
        }

        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            //工具主Dbname=nsdata.sdf

            string dbpath = CurrentDomainDirectory + @"DB\nsdata.sdf";
            // The size limits are fixed at 2048 in the string. The data source is DB\nsdata.sdf
            // under the assembly directory.
            string connstr = @"Temp File Max Size = 2048;
                                    Data source=" + dbpath + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";Max Database Size = 2048; Max Buffer Size = 2048";

            ItemTables.Create(connstr);
            // Tables are created first, then the upgrade scripts from UpdateDbSql run for this
            // tool's code, both against the same connection string.
            UpgradeToolDb.UpgardeToolDb(toolView.Code, connstr, UpdateDbSql.GetUpdateSql());

            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();

            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.Sz_item_cat);

            Renrafen.Tool.ComModule.UploadItemStep.Common.ToolInfo.Intial(toolView, connstr, this);
            CommonData.Initial(toolView, connstr);

        }
        public void OnOpenTool()
        {
            ITaskListPresenter taskListPresenter = ObjectGetter.GetPresenter<ITaskListPresenter>();
            taskListPresenter.Start();
        }
        #endregion

        public override void GoHomePage()
        {
            OnOpenTool();
        }

        #region 属性
        private string CurrentDomainDirectory
        {
            get
            {
                // Uses the directory of the executing assembly's first module and adds a trailing
                // backslash, so "DB\nsdata.sdf" can be appended directly.
                string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!dir.EndsWith(@"\"))
                {
                    dir = dir + @"\";
                }
                return dir;
            }
        }
        #endregion
    }
}
