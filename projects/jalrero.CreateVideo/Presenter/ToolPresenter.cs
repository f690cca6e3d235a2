/*
 * Implements the host's callbacks for the tool's lifecycle. OnInitialTool builds a connection
 * string for a database file in the assembly's DB folder, upgrades that database with the tool's
 * update SQL, requests shop base data, and initializes common data with the same string.
 * OnOpenTool then starts the first presenter. OnCloseTool asks for confirmation unless the
 * application is exiting, then lets the current view save its work through IViewStop and IStop.
 */
#region   引用命名空间

using System;
using System.Reflection;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Tool;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.IView;
using jalrero.CreateVideo.Presenter;
using jalrero.CreateVideo.IPresenter;
using Renrafen.ToolBox.Common;

#endregion

namespace jalrero.CreateVideo.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        #region  关闭工具

        /// <summary>
        /// 关闭工具时的回调
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            // The close is allowed by default. Only a declined prompt sets this to true.
            cancelClose = false;

            UserControl currentDisplayView = toolView.GetCurrentDisplayView();
            // With no current view there is nothing to save, so no prompt is shown.
            if (currentDisplayView == null)
            {
                return;
            }

            string closeHint = String.Format("您确定要关闭工具【{0}】吗？", toolView.Caption);
            closeHint += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";

            // When the whole application is exiting, the prompt is skipped and the view is stopped
            // directly.
            if (!beforeAppExit)
            {
                DialogResult rlt = XtraMessageBox.Show(closeHint, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (rlt != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }

            //视图关闭前先调用视图的Stop方法，主要用于保存视图数据
            if (currentDisplayView is IViewStop)
            {
                IViewStop item = currentDisplayView as IViewStop;
                if (item != null)
                    item.Stop();
            }

            // A view that implements both interfaces has both Stop methods called, IViewStop
            // first.
            IStop stopView = null;
            if (currentDisplayView is IStop)
            {
                stopView = currentDisplayView as IStop;
            }

            if (stopView != null)
            {
                stopView.Stop();
            }
        }

        #endregion

        #region 初始化工具

        /// <summary>
        /// 初始化工具时的回调
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">需要更新的基础数据</param>
        /// <param name="toolView">工具视图</param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // The path is relative to the assembly directory. For example, C:\app\ gives
            // C:\app\DB\nsdata.sdf.
            string dbPath = CurrentDomainDirectory + "DB\\" + "nsdata.sdf";

            // The connection string sets the temp file, database and buffer size limits to 2048.
            // The same string goes to the upgrade and to CommonData.
            string dbConnectionString =
@"Temp File Max Size = 2048;
                                    Data source=" + dbPath + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";Max Database Size = 2048; Max Buffer Size = 2048";

            // The upgrade runs before CommonData.Initial, so common data opens a database that is
            // already upgraded.
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, dbConnectionString, UpdateDbSql.GetUpdateSql());

            // Shop data is the only base data requested.
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.ShopData); //店铺基础数据

            //基础数据初始化
            jalrero.CreateVideo.Common.CommonData.Initial(toolView, dbConnectionString);
        }

        #endregion

        #region 用户自己的方法

        /// <summary>
        /// 启动工具
        /// </summary>
        public void OnOpenTool()
        {
            IStartWirelessDescPresenter presenter = ObjectGetter.GetPresenter<IStartWirelessDescPresenter>();
            presenter.Start();
        }

        /// <summary>
        /// 当前程序集所在目录
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                // Uses the directory of the executing assembly's first module. A trailing
                // backslash is added when missing so that appending "DB\\" forms a valid path, for
                // example C:\app becomes C:\app\.
                string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!directory.EndsWith("\\"))
                {
                    directory += "\\";
                }
                return directory;
            }
        }

        #endregion

    }
}
