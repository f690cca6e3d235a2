/*
 * Handles the tool's life cycle with the host toolbox. On initialisation it builds the local
 * database connection string from the assembly directory, applies schema upgrades, asks for shop
 * base data and initialises CommonData. On open it runs the start presenter. On close it may ask
 * the user to confirm, then stops whatever the current view is doing through the IViewStop and
 * IStop interfaces.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Common;
using jalrero.WirelessDesc.Common;
using System.Reflection;
using DevExpress.XtraEditors;
using jalrero.WirelessDesc.IPresenter;
using jalrero.WirelessDesc.IView;
using Renrafen.ToolBox.Tool;
namespace jalrero.WirelessDesc.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        #region IToolPresenter 成员

        /// <summary>
        /// 关闭工具事件
        /// </summary>
        /// <param name="beforeAppExit"></param>
        /// <param name="cancelClose"></param>
        /// <param name="toolView"></param>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            // Defaults to allowing the close, so returning early never blocks it.
            cancelClose = false;
            UserControl displayView = toolView.GetCurrentDisplayView();
            // With no view on display there is nothing to stop and no prompt is shown.
            if (displayView == null)
            {
                return;
            }
            string cancelInfo = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            cancelInfo += System.Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            
            // During application exit the prompt is skipped and work is stopped at once.
            if (!beforeAppExit)
            {
                DialogResult result = XtraMessageBox.Show(cancelInfo, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result == DialogResult.OK)
                {
                    cancelClose = false;
                }
                else
                {
                    // On Cancel the method returns before stopping anything, so the current work
                    // keeps running.
                    cancelClose = true;
                    return;
                }
            }
            #region 停止工作
            //本工具可能进行的工作有：下载商品明细、上传商品明细、勾选商品生成手机详情、生成手机详情失败后重新勾选商品生成手机详情、导出工作等
            //IViewStop 下载明细、上传明细、勾选商品。
            if (displayView is IViewStop)
            {
                IViewStop item = displayView as IViewStop;
                if (item != null)
                {
                    item.Stop();
                }
            }
            //生成手机详情失败后重新勾选
            IStop reCreateMobileDescView = null;
            if (displayView is IStop)
            {
                reCreateMobileDescView = displayView as IStop;
            }
            if (reCreateMobileDescView != null)
            {
                reCreateMobileDescView.Stop();
            }
            #endregion
        }

        /// <summary>
        /// 打开工具
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            //此语句主要是为了解决环境数据库即然已经存在了，以前的版本由于程序设计问题，有可能类型不对，需要更改的问题
            string dbPath = CurrentDomainDirectory + "DB\\nsdata.sdf";
            string connectionString = @"Temp File Max Size = 2048;
                                    Data source=" + dbPath + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";Max Database Size = 2048; Max Buffer Size = 2048";
            // The upgrade runs on the database before CommonData.Initial gets the same connection
            // string.
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, connectionString, UpdateDbSql.GetUpdateSql());
            //此语句主要是为了解决环境数据库即然已经存在了，以前的版本由于程序设计问题，有可能类型不对，需要更改的问题结束
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // Only shop data is requested, which the shop-selection screen reads through
            // ToolServer.ShopData.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.ShopData);

            CommonData.Initial(toolView, connectionString);
        }

        /// <summary>
        /// 开启工具时
        /// </summary>
        public void OnOpenTool()
        {
            // Resolved at open time and never kept, so each open decides the first screen again
            // from the stored task.
            IStartWirelessDescPresenter startWirelessDescPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IStartWirelessDescPresenter>();
            startWirelessDescPresenter.Start();
        }
        #endregion

        #region 辅助函数
        /// <summary>
        /// 当前运行目录
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                //AppDomain.CurrentDomain.BaseDirectory有的时候可能获取不到
                string temp_root = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                // A trailing backslash is added so that appending "DB\nsdata.sdf" gives a valid
                // path, for example "C:\Tool" becomes "C:\Tool\DB\nsdata.sdf".
                if (!temp_root.EndsWith("\\"))
                {
                    temp_root += "\\";
                }
                return temp_root;
            }
        }
        #endregion
    }
}
