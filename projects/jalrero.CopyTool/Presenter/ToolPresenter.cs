/*
 * Hooks the copy tool into the host toolbox. OnInitialTool builds a SQL Server CE connection
 * string for a database file beside the assembly, creates and upgrades its tables, and asks for
 * category base data to be updated. It then initialises ToolInfo and CommonData with the same
 * connection. OnOpenTool and the GoHomePage override both start the task-list presenter.
 * OnCloseTool asks for confirmation only when the tool alone is closing, then stops the displayed
 * step control if it implements either stop interface.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.CopyTool.Common;
using jalrero.CopyTool.IPresenter;
using DevExpress.XtraEditors;
using jalrero.CopyTool.IView;
using IStop = jalrero.CopyTool.IView.IStop;

namespace jalrero.CopyTool.Presenter
{
    public class ToolPresenter : ToolOperate, IToolPresenter
    {

        #region IToolPresenter 成员


        /// <summary>
        /// 关闭工具之前
        ///     1、弹出是否关闭工具的提示
        ///     2、停止当前正在显示的步骤
        /// </summary>
        /// <param name="beforeAppExit">true:软件退出之前;false:关闭工具</param>
        /// <param name="cancelClose">取消关闭</param>
        /// <param name="toolView">工具容器，用来获取正在显示的UC</param>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            // Closing is allowed by default; the flag becomes true only when the user declines the
            // prompt.
            cancelClose = false;

            var display = toolView.GetCurrentDisplayView();
            // With no step control displayed there is nothing to stop, so the tool closes without
            // any prompt.
            if (display == null)
            {
                return;
            }

            //2.弹出是否保存数据的提示
            var closeMsg = string.Format("您确定要关闭工具【{0}】吗？", toolView.Caption);
            closeMsg = closeMsg + Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";

            //提示用户是否要关闭工具
            if (beforeAppExit == false)
            {
                // This prompt is skipped when the whole application is exiting, so application
                // exit is never cancelled here.
                var result = XtraMessageBox.Show(closeMsg, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    cancelClose = true;
                    return ;
                }
            }

            //1.停止获取标题或速卖通含属性产品步骤
            if (display is IViewStop)
            {
                var viewStop = display as IViewStop;
                if (viewStop != null)
                {
                    viewStop.Stop();
                }
            }

            // A control may implement both IViewStop and the tool's own IStop; each matching Stop
            // is called, IViewStop first.
            IStop stop = null;
            if (display is IStop)
            {
                stop = display as IStop;
            }
            if (stop != null)
            {
                stop.Stop();
            }
        }
        
        /// <summary>
        /// 工具初始化处理
        ///     初始化CommonData
        ///     初始化Sqlserver Ce4.0数据库
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">获取需要更新的基础数据类型</param>
        /// <param name="toolView">ToolViewBase</param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // CurrentDomainDirectory always ends with a backslash, so the relative database path
            // can be appended directly.
            string appConfig = CurrentDomainDirectory + @"DB\nsdata.sdf";
            string connString =
                @"Temp File Max Size = 2048;
                                    Data source=" + appConfig + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";Max Database Size = 2048; Max Buffer Size = 2048";

            //初始化数据库
            ItemTables.Create(connString);
            // Tables are created before the upgrade script runs, and both happen before ToolInfo
            // and CommonData receive the connection string.
            UpgradeToolDb.UpgardeToolDb(toolView.Code, connString, UpdateDbSql.GetUpdateSql());

            //初始化各类目需要上传的基础数据
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // Only the Sort base data type is requested.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.Sort);

            ToolInfo.Intial(toolView, connString, this);
            CommonData.Initial(toolView, connString);
        }

        /// <summary>
        /// 打开工具，进入任务列表页面
        /// </summary>
        public void OnOpenTool()
        {
            var presenter = ObjectGetter.GetPresenter<ITaskListPresenter>();
            presenter.Start();
        }

        /// <summary>
        /// 重写GoHomePage方法
        ///     重启工具后，应该进入类目上传任务管理页面
        /// </summary>
        public override void GoHomePage()
        {
            this.OnOpenTool();
        }

        #endregion

        /// <summary>
        /// 当前程序集所在目录
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                // The folder comes from the first module of the executing assembly, and a trailing
                // backslash is added when missing, e.g. C:\Tools\Copy becomes C:\Tools\Copy\.
                string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!directory.EndsWith("\\"))
                {
                    directory += "\\";
                }
                return directory;
            }
        }
    }
}
