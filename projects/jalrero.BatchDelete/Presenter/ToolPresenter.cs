/*
 * Serves as the tool's entry point for the host. OnInitialTool builds the connection string for
 * the tool's local database file, upgrades its schema, requests a shop-data update and stores the
 * settings in CommonData. OnOpenTool opens the shop-selection screen. OnCloseTool asks the user to
 * confirm unless the application is exiting, then stops the current view through either stop
 * interface it implements.
 */
using System;
using System.Collections.Generic;
using System.Text;
//使用工具基础类类
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Commom;

namespace jalrero.BatchDelete.Presenter
{
    /// <summary>
    /// 工具入口类
    /// </summary>
    public class ToolPresenter : jalrero.BatchDelete.IPresenter.IToolPresenter, IPresenterBase
    {
        #region Presenter对应的View
        /// <summary>
        /// 关闭工具
        /// </summary>
        /// <param name="cancelClose">输出参数，输出后为true时表示取消关闭工具，为false时表示关闭工具</param>
        /// <param name="beforeAppExit">标识是否在程序关闭时进行调用
        /// <para>true表示是程序关闭时调用，即本次关闭工具操作之后，已无其他挂起的操作，要进行程序关闭</para>
        /// <para>false表示是非程序关闭情况下调用</para>
        ///</param>
        /// <param name="toolView">当前关闭的工具ToolViewBase</param>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, Renrafen.ToolBox.Tool.ToolViewBase toolView)
        {
            // The out parameter is assigned first so every return path has a value, and the
            // default is to allow closing.
            cancelClose = false;

            System.Windows.Forms.UserControl currentView = toolView.GetCurrentDisplayView();

            // When no view is displayed, the tool closes without a prompt or any stop call.
            if (currentView == null) return;

            // The prompt is skipped when the application itself is exiting, so shutdown is never
            // held up by a dialog.
            if (!beforeAppExit)
            {
                string closeMessage = "您确定要关闭工具【" + toolView.Caption + "】吗？";
                closeMessage += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";

                System.Windows.Forms.DialogResult messageDialogResult = DevExpress.XtraEditors.XtraMessageBox.Show(closeMessage,
                    "关闭提示",
                    System.Windows.Forms.MessageBoxButtons.OKCancel,
                    System.Windows.Forms.MessageBoxIcon.Question);

                // Any result other than OK, including closing the message box, cancels the close
                // and skips both stop calls.
                if (messageDialogResult != System.Windows.Forms.DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }

            // IViewStop and BatchDelete.IView.IStop are checked separately, so a view implementing
            // both gets both Stop methods called, IViewStop first.
            if (currentView is IViewStop)
            {
                IViewStop viewStop = currentView as IViewStop;

                if (viewStop != null)
                {
                    viewStop.Stop();
                }
            }

            //用于处理模块包含多个功能，需要挨个进行是否停止操作

            BatchDelete.IView.IStop experCtrlView = null;

            if (currentView is BatchDelete.IView.IStop)
            {
                experCtrlView = currentView as BatchDelete.IView.IStop;
            }

            if (experCtrlView != null)
            {
                experCtrlView.Stop();
            }

        }
        #endregion Presenter对应的View

        #region Presenter对应的Transfer
        /// <summary>
        /// 初始化数据，用于初始化工具基础数据库数据表结构及数据初始化
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">输出参数，需要更新的工具基础数据类型ToolBaseDataTypeEnum集合</param>
        /// <param name="toolView">当前工具ToolViewBase</param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, Renrafen.ToolBox.Tool.ToolViewBase toolView)
        {
            // CurrentDomainDirectory always ends with a backslash, so this yields the DB subfolder
            // beside the assembly.
            string ToolDbFilePath = CurrentDomainDirectory + "DB\\nsdata.sdf";
            string ToolDbConnectionString = "Temp File Max Size = 2048;\r\n                                    Data source=" + ToolDbFilePath + ";Password = " + System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String("")) + ";Max Database Size = 2048; Max Buffer Size = 2048";



            // The schema upgrade runs before CommonData.Initial, keyed by toolView.Code and given
            // the SQL from UpdateDbSql.
            Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code,
                ToolDbConnectionString,
                jalrero.BatchDelete.Common.UpdateDbSql.GetUpdateSql());

            //初始化时需要更新工具数据库的类型，ToolServer中存在公共属性ShopData
            //需要加上类型，ShopData属性包含了数据库名称以及商店类型
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // Only ShopData is requested; it carries the database name and shop type that
            // ToolServer.ShopData relies on.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.ShopData);


            // The same connection string used for the upgrade is stored, so later access targets
            // the upgraded file.
            Common.CommonData.Initial(toolView, ToolDbConnectionString);
        }
        /// <summary>
        /// 第一次打开工具时调用，打开之前已经执行工具初始化操作
        /// <para>将会在工具首次被切换为当前显示的工具时被调用，这是必然的，不会出现当前工具显示到显示容器后不调用OpenTool的情况</para>
        /// <para>由于文件修改时间戳会变化，该工具每次重启（因为工具修改升级）会自动显示到显示容器，也就是说每次重启时都会调用OpenTool</para>
        /// </summary>
        public void OnOpenTool()
        {
            // The shop presenter is resolved through ObjectGetter, and its ShowView both shows the
            // view and loads the shop list.
            ObjectGetter.GetPresenter<BatchDelete.IPresenter.ISelectShopPresenter>().ShowView();
        }

        #endregion Presenter对应的Transfer



        #region 私有方法

        /// <summary>
        /// 返回插件程序当前运行目录
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                // Uses the folder of the executing assembly's first module on disk, not the
                // process working directory.
                string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

                // For example "D:\Tool" becomes "D:\Tool\", while "D:\Tool\" is returned
                // unchanged.
                if (!path.EndsWith("\\"))
                {
                    path = path + "\\";
                }
                return path;
            }
        }
        #endregion 私有方法
    }
}
