/*
 * Shows a list of orders in a grid, lets the user pick a sender and a shipping template, and turns
 * a print, preview or get-number-only click into one presenter call. InitView fills the grid and
 * must run after Presenter is set, because it uses the presenter for shop lookups and for the
 * count on the merge checkbox. Print gets the text from Check and reads markers in that text to
 * decide which service applies. It checks that the chosen print tool fits the configured waybill
 * source, then calls the matching presenter method. The presenter later calls back into
 * RefDataGrid, ShowMsg and the tip methods to report results.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Model;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil.SystemInterface;
using Jalrero.OrderCommon.Common.DbEntity.Enum;

namespace jalrero.DYDDOrderPrint.View
{
    public partial class LogisticsSinglePrintView : XtraForm
    {
        #region 字段
        /// <summary>
        /// 请求主体
        /// </summary>
        private IOrdersPrintPresenter _presenter;
        /// <summary>
        /// Orders shown in the grid and passed to every presenter print call; set only by InitView
        /// when it gets a non-empty list.
        /// </summary>
        private IList<Bill_order> _billOrderList;
        /// <summary>
        /// Result of an as-cast in InitView, so it is null when the control passed in is of another
        /// type.
        /// </summary>
        private ShipTmpAndLogisticNoView _shipTmpAndLogisticNoView;
        #endregion

        #region 方法

        /// <summary>
        /// 构造函数
        /// </summary>
        public LogisticsSinglePrintView()
        {
            // Builds the designer controls; the merge checkbox handler is attached after its
            // Checked value is set, so it does not fire here.
            InitializeComponent();
            // Uses the shared toolbox icon for this window.
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }
        #region InitView
        /// <summary>
        /// 初始化视图
        /// </summary>
        /// <param name="billOrderList">订单集</param>
        /// <param name="ShipTmpAndLogisticNoView"></param>
        public void InitView(IList<Bill_order> billOrderList, UserControl ShipTmpAndLogisticNoView)
        {
            // The grid is cleared before the empty-input check, so a null or empty list leaves an
            // empty grid while the earlier _billOrderList stays in place.
            dgvPrintInfo.Rows.Clear();
            _shipTmpAndLogisticNoView = ShipTmpAndLogisticNoView as ShipTmpAndLogisticNoView;
            if (billOrderList == null || billOrderList.Count <= 0)
            {
                return;
            }
            _billOrderList = billOrderList;
            foreach (Bill_order order in billOrderList)
            {
                // Rows.Add() returns the new row's index, which is used to fetch the row and fill
                // its cells by column name.
                int index = dgvPrintInfo.Rows.Add();
                DataGridViewRow row = dgvPrintInfo.Rows[index];
                row.Cells["Id"].Value = order.Id;
                // Left blank here; SortGridRowHeaderIndex fills in the real sequence numbers once
                // all rows exist.
                row.Cells["sort"].Value = "";
                // When no shop is found, the platform image and shop name cells stay empty and the
                // row is still added.
                Renrafen.ToolBox.DbEntity.Sys_shop shop = Presenter.GetShopById(order.Shopid);
                if (shop != null)
                {
                    row.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                    row.Cells["shop"].Value = shop.Name;
                }
                row.Cells["orderCode"].Value = order.Ordercode;
                row.Cells["productName"].Value = order.Productname;
                row.Cells["buyerNick"].Value = order.Buyernick;
                row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                row.Cells["logisticsNo"].Value = order.Logisticsno;
                // Only the value 1 counts as printed; 0 or any other value shows the not-printed
                // text.
                row.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 1 ? "已打印" : "未打印";
            }
            SortGridRowHeaderIndex(dgvPrintInfo);
            // Runs the checkbox handler directly so the merge label shows the count for the list
            // just loaded; this needs _billOrderList set first.
            chkMergePrint_CheckedChanged(this, System.EventArgs.Empty);

            //智能检测是否到达目的地
            ckbCheckProvince.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORCheckProvince", "MELLEDORCheckProvince", "false"));
        }

        #endregion
        #region 排序DataGridView的行标头
        /// <summary>
        /// Numbers the visible rows from 1 and skips hidden ones, so they keep their old value.
        /// Rows visible, hidden, visible get "1", unchanged, "2".
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int index = 1;
            // With no rows the loop is skipped and nothing changes.
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = index.ToString();
                        index++;
                    }
                }
            }
        }
        #endregion
        #region 检测输入内容
        /// <summary>
        /// 请输入发货人、起始运单号、选择模板
        /// </summary>
        /// <returns></returns>
        string Check()
        {
            // Joins the sender check and the template/number check into one string. Print reads it
            // both for errors and for markers that name the waybill type and courier, so an empty
            // result means no problem was found and no marker was set.
            return string.Empty + Presenter.CheckSaler() + Presenter.CheckShipTmpAndLogisticNo();
        }
        /// <summary>
        /// 拼多多打印组件
        /// </summary>
        /// <param name="toolName"></param>
        /// <returns></returns>
        public bool ShowCNRecommend(string toolName)
        {
            // Returns true only when the presenter reports that the named tool exists. Otherwise
            // it always returns false, even when the user clicks OK to open the install page.
            bool returnbool = true;
            if (!Presenter.CheckIsExit(toolName))
            {
                returnbool = false;
                // An empty tool name is handled like "pddtool", so users with no saved tool get
                // this prompt.
                if (String.IsNullOrEmpty(toolName) || toolName == "pddtool")
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("如您已安装拼多多打印组件请先启动，如未安装请点击确定安装，以保证能正常使用拼多多打印组件", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        // The download address comes from the system config first; the built-in
                        // address is used only when that value is empty.
                        var pddTool = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PDDTOOLURL", "");
                        if (string.IsNullOrEmpty(pddTool))
                        {
                            pddTool = @"http://mcdn.yangkeduo.com/windows_dev/2019-01-17/1b1e80954cce955b8533abf64c9b160b.exe";
                        }
                        UrlUtil.OpenUrlUseDefaultBrowser(pddTool);
                    }
                }
                else if (toolName == "dytool")
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("如果您已安装抖音打印组件请先启动，如未安装请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        // Opens the download page in the default browser only when the user
                        // confirms with OK.
                        UrlUtil.OpenUrlUseDefaultBrowser("https://logistics.douyinec.com/davinci/CloudPrintClient");
                    }
                }
                else
                {
                    // Any other tool name gets the generic print component install prompt.
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                    }
                }
            }
            return returnbool;
        }
        #endregion
        #region 打印或预览
        /// <summary>
        /// 打印或预览
        /// </summary>
        /// <param name="isPrint">是否打印</param>
        /// <param name="isOnlyGet">是否仅获取电子面单</param>
        public void Print(bool isPrint, bool isOnlyGet)
        {
            // Checks run in a fixed order: a missing sender stops first, then a missing start
            // number. A start number that breaks the courier rule only asks for confirmation and
            // can go on.
            string errorMsg = Check();
            if (errorMsg.IndexOf("请选择发货人") >= 0)
            {
                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (errorMsg.IndexOf("请输入起始运单号") >= 0)
            {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The message shown to the user is the whole joined check text with a question added,
            // so other notes in it are shown too.
            if (!string.IsNullOrEmpty(errorMsg) && errorMsg.IndexOf("起始运单号不符合快递公司规则") >= 0)
            {
                errorMsg += "，您是否要继续打印快递单";
                if (MessageBox.Show(errorMsg, "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
            // Saves the checkbox state to user config on every print, preview or get-number click.
            if (ckbCheckProvince.Checked)//抖音物流是否检测到达省份
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "DYXDCJDDCheckProvince", "DYXDCJDDCheckProvince", "true");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "DYXDCJDDCheckProvince", "DYXDCJDDCheckProvince", "false");
            }
            // The saved print tool; an empty string means none has been chosen.
            string currentTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "dyTool", "dyToolValue", "");
            // The waybill source, which is "ByShop" when nothing is configured; it picks the
            // presenter method further down.
            string cnType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            // Defaults to "true", which turns on the pddtool pairing checks below.
            string pddEncypt = ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDEncypt", "PDDEncyptValue", "true");
            // Electronic waybill path. Without this marker the code skips down to the plain
            // template print or preview at the end.
            if (errorMsg.IndexOf("电子面单") >= 0)
            {
                // This courier's waybills, when the source is one of the two Douyin-style types,
                // need "dytool"; any other tool stops here.
                if (errorMsg.IndexOf("丰网速运") >= 0)
                {
                    if (cnType == "ByDYXDCJDD" || cnType == "ByMELLEDOR")
                    {
                        if (currentTool != "dytool")
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("丰网速运打抖音电子面单只能用抖音组件打印，请先切换组件！");
                            return;
                        }
                    }
                }
                // "dytool" is allowed only with the two Douyin-style sources. For example, cnType
                // "ByPDD" with tool "dytool" shows this message and returns.
                if (currentTool == "dytool" && !(cnType == "ByDYXDCJDD" || cnType == "ByMELLEDOR"))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("抖音打印组件只能打印抖音电子面单，请先切换组件！");
                    return;
                }
                if (cnType == "ByDYXDCJDD" || cnType == "ByMELLEDOR")
                {
                    // With the Douyin-style sources, only "dytool" or "sszgtool" may be used.
                    if (currentTool != "dytool" && currentTool != "sszgtool")
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("抖音电子面单只能用菜鸟或抖音组件打印，请先切换组件！");
                        return;
                    }
                }
                // When the setting is on, "ByPDD" and "ByNotPDD" need "pddtool", and every other
                // source must not use it.
                if (pddEncypt == "true")
                {
                    //拼多多
                    if (cnType == "ByPDD" || cnType == "ByNotPDD")
                    {
                        if (currentTool != "pddtool")
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("拼多多电子面单只能使用拼多多打印组件，请先切换组件！");
                            return;
                        }
                    }
                    else
                    {
                        if (currentTool == "pddtool")
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("非拼多多电子面单不能使用拼多多打印组件，请先切换组件！");
                            return;
                        }
                    }
                }

                // The tip is skipped only when a Douyin-style source is used with "dytool"; in
                // every other case it runs.
                if (!(cnType == "ByDYXDCJDD" || cnType == "ByMELLEDOR") || currentTool != "dytool")
                {
                    // The tip is shown at most once per calendar day. The stored date in
                    // yyyy-MM-dd form is compared as text with today's date, and either an empty
                    // value or a different date shows the tip and saves today.
                    string melledorTipTime = ToolServer.ConfigData.GetUserConfig("AppConfig", "melledorTipTime", "melledorTipTimeValue", "");
                    string currTime = DateTime.Now.ToString("yyyy-MM-dd");
                    if (string.IsNullOrEmpty(melledorTipTime))
                    {
                        Presenter.ShowMelledorTips();
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "melledorTipTime", "melledorTipTimeValue", currTime);
                    }
                    else
                    {
                        if (melledorTipTime != currTime)
                        {
                            Presenter.ShowMelledorTips();
                            ToolServer.ConfigData.SetUserConfig("AppConfig", "melledorTipTime", "melledorTipTimeValue", currTime);
                        }
                    }


                }
                // Serial printing is on unless the tool is exactly "pttool".
                bool serialPrintFlag = true;
                if (!string.IsNullOrEmpty(currentTool) && currentTool=="pttool")
                {
                    serialPrintFlag = false;
                }

                bool cloudprintFlag = false;
                // Cloud print is turned on when the check text names this one courier.
                if (errorMsg.IndexOf("顺丰") >= 0)
                {
                    cloudprintFlag = true;
                }
                bool encryptFlag = false;
                bool openKdn = false;
                string encryptCompanyName = string.Empty;
                // A branch-account marker sets encryptFlag and picks the company from the first
                // matching account marker in this order; when none match, the name stays empty.
                if (errorMsg.IndexOf("网点账号") >= 0)
                {
                    encryptFlag = true;
                    if (errorMsg.IndexOf("圆通网点账号") >= 0)
                    {
                        encryptCompanyName = "圆通";
                    }
                    else if (errorMsg.IndexOf("中通网点账号") >= 0)
                    {
                        encryptCompanyName = "中通";
                    }
                    else if (errorMsg.IndexOf("申通网点账号") >= 0)
                    {
                        encryptCompanyName = "申通";
                    }
                    else if (errorMsg.IndexOf("韵达网点账号") >= 0)
                    {
                        encryptCompanyName = "韵达";
                    }
                    else if (errorMsg.IndexOf("安能网点账号") >= 0)
                    {
                        encryptCompanyName = "安能";
                    }
                    else if (errorMsg.IndexOf("顺丰网点账号") >= 0)
                    {
                        encryptCompanyName = "顺丰";
                    }
                    else if (errorMsg.IndexOf("百世网点账号") >= 0)
                    {
                        encryptCompanyName = "百世";
                    }
                }
                else if (errorMsg.IndexOf("中通") >= 0)
                {
                    if (cnType == "ByKdn")
                    {
                        openKdn = true;
                    }
                    encryptCompanyName = "中通";
                }
                else if (errorMsg.IndexOf("顺丰") >= 0)
                {
                    if (cnType == "ByKdn")
                    {
                        openKdn = true;
                    }
                    encryptCompanyName = "顺丰";
                }
                // Branch-account or Kdn path. Get-number-only, print and preview each pass
                // different trailing flags to the same presenter method.
                if (encryptFlag || openKdn)
                {
                    if (isOnlyGet)
                    {
                        Presenter.LogisticsPrintedViewDzmd(encryptCompanyName, _billOrderList, chkMergePrint.Checked, false, false, false);
                    }
                    else if (isPrint)
                    {
                        // Printing on this path goes ahead only when the print tool is found.
                        if (ShowCNRecommend(currentTool))
                        {
                            Presenter.LogisticsPrintedViewDzmd(encryptCompanyName, _billOrderList, chkMergePrint.Checked, false, false, true);
                        }
                    }
                    else if (encryptCompanyName == "韵达")
                    {
                        ShowMsg("韵达电子面单（网点账号）版无法预览，请直接打印！");
                    }
                    else
                    {
                        Presenter.LogisticsPrintedViewDzmd(encryptCompanyName, _billOrderList, chkMergePrint.Checked, false, true, true);
                    }
                }
                else
                {
                    // When the check text names this courier, a JD shop id must be saved in user
                    // config before the presenter is called.
                    if (errorMsg.IndexOf("京东快递") >= 0)
                    {
                        if (string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", "DY-JDShopId", "")))
                        {
                            MessageBox.Show("请先选择将要使用的京东店铺！");
                            return;
                        }
                        Presenter.LogisticsPrintedViewJD(_billOrderList, chkMergePrint.Checked, false, isPrint, serialPrintFlag, false);
                    }
                    else
                    {
                        // Printing and preview need the print tool; get-number-only skips the tool
                        // check.
                        if (!isOnlyGet)
                        {
                            if (!ShowCNRecommend(currentTool))
                            {
                                return;
                            }
                        }

                        // The branches below share one pattern for the two flags after
                        // serialPrintFlag: get-number-only passes false, false; print passes
                        // false, true; preview passes true, true.
                        if (cnType == "ByShop")
                        {
                            if (isOnlyGet)
                            {
                                Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, cloudprintFlag, serialPrintFlag,
                                    false, false, false, SysHelper.CurrSysId);
                            }
                            else
                            {
                                if (isPrint)
                                {
                                    Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, cloudprintFlag, serialPrintFlag,
                                        false, true, false, SysHelper.CurrSysId);
                                }
                                else
                                {
                                    Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, cloudprintFlag, serialPrintFlag,
                                        true, true, false, SysHelper.CurrSysId);
                                }
                            }
                        }
                        else if (cnType == "ByAccount")
                        {
                            if (isOnlyGet)
                            {
                                // Same flag pattern as the "ByShop" branch, sent to TMSPrint.
                                Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, cloudprintFlag, serialPrintFlag,
                                    false, false, false, SysHelper.CurrSysId);
                            }
                            else
                            {
                                if (isPrint)
                                {
                                    Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, cloudprintFlag, serialPrintFlag,
                                        false, true, false, SysHelper.CurrSysId);
                                }
                                else
                                {
                                    Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, cloudprintFlag, serialPrintFlag,
                                        true, true, false, SysHelper.CurrSysId);
                                }
                            }
                        }
                        else if (cnType == "ByPDD")
                        {
                            if (isOnlyGet)
                            {
                                // The last argument is false for "ByPDD" and true for "ByNotPDD";
                                // otherwise both branches call PddWaybillPrint the same way.
                                Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, cloudprintFlag, serialPrintFlag,
                                    false, false, false, SysHelper.CurrSysId, false);
                            }
                            else
                            {
                                if (isPrint)
                                {
                                    Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, cloudprintFlag, serialPrintFlag,
                                        false, true, false, SysHelper.CurrSysId, false);
                                }
                                else
                                {
                                    Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, cloudprintFlag, serialPrintFlag,
                                        true, true, false, SysHelper.CurrSysId, false);
                                }
                            }
                        }
                        else if (cnType == "ByNotPDD")
                        {
                            if (isOnlyGet)
                            {
                                Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, cloudprintFlag, serialPrintFlag,
                                    false, false, false, SysHelper.CurrSysId, true);
                            }
                            else
                            {
                                if (isPrint)
                                {
                                    Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, cloudprintFlag, serialPrintFlag,
                                        false, true, false, SysHelper.CurrSysId, true);
                                }
                                else
                                {
                                    Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, cloudprintFlag, serialPrintFlag,
                                        true, true, false, SysHelper.CurrSysId, true);
                                }
                            }
                        }
                        else if (cnType == "ByJdAlpha")
                        {
                            // Stops unless multi-store mode is off and a shop id is saved for this
                            // source.
                            string isMultiStore = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsMultiStore", "IsMultiStoreValue", "false");
                            string choiceShopId = ToolServer.ConfigData.GetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");
                            if (isMultiStore == "true" || string.IsNullOrEmpty(choiceShopId))
                            {
                                MessageBox.Show("请先指定已开通无界电子面单的京东店铺！（步骤：系统设置-打印设置）");
                                return;
                            }
                            if (isOnlyGet)
                            {
                                Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, serialPrintFlag, false, false, false, 0);
                            }
                            else
                            {
                                // Both serialPrintFlag branches pass the same arguments;
                                // serialPrintFlag itself is what the presenter receives
                                // differently.
                                if (serialPrintFlag)
                                {
                                    if (isPrint)
                                    {
                                        Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, serialPrintFlag, false, true, false, 0);
                                    }
                                    else
                                    {
                                        Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, serialPrintFlag, true, true, false, 0);
                                    }
                                }
                                else
                                {
                                    if (isPrint)
                                    {
                                        Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, serialPrintFlag, false, true, false, 0);
                                    }
                                    else
                                    {
                                        Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, serialPrintFlag, true, true, false, 0);
                                    }
                                }
                            }
                        }
                        else if (cnType == "ByDYXDCJDD" || cnType == "ByMELLEDOR")
                        {
                            string msg = "";
                            // GetSelectedShipTemplate can fill msg by ref, and msg is then handed
                            // to PrintedDYDzmd with the template.
                            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate selectedShipTemplate = Presenter.GetSelectedShipTemplate(ref msg);
                            if (isOnlyGet)
                            {
                                // PrintToolGetter turns the saved tool name into the tool object
                                // the presenter expects.
                                Presenter.PrintedDYDzmd(_billOrderList, chkMergePrint.Checked, false, true, PrintToolGetter.GetPrintTool(currentTool), selectedShipTemplate, msg);
                            }
                            else
                            {
                                if (isPrint)
                                {
                                    Presenter.PrintedDYDzmd(_billOrderList, chkMergePrint.Checked, false, false, PrintToolGetter.GetPrintTool(currentTool), selectedShipTemplate, msg);
                                }
                                else
                                {
                                    Presenter.PrintedDYDzmd(_billOrderList, chkMergePrint.Checked, true, false, PrintToolGetter.GetPrintTool(currentTool), selectedShipTemplate, msg);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Non-electronic path. Get-number-only also lands in the preview call here,
                // because isPrint is false.
                if (isPrint)
                {
                    Presenter.LogisticsPrinted(_billOrderList, chkMergePrint.Checked);
                }
                else
                {
                    Presenter.LogisticsPrintedView(_billOrderList, chkMergePrint.Checked, false);
                }
            }

            // Print and get-number-only close the window once the presenter call returns; preview
            // leaves it open so the user can still print.
            if ((isPrint || isOnlyGet))
            {
                this.Close();   //点击打印后关闭预览单窗口
            }
        }
        #endregion

        #endregion

        #region 属性
        /// <summary>
        /// 设置请求主体
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }
        /// <summary>
        /// 发货人视图界面
        /// </summary>
        public XtraUserControl ChooseSalerView
        {
            // Returns the designer-created sender control so the presenter can reach it through
            // this view.
            get
            {
                return chooseSalerView;
            }
        }
        /// <summary>
        /// 物流服务和运单号视图界面
        /// </summary>
        public XtraUserControl ShipTmpAndLogisticNoView
        {
            // Returns the designer-created template and start-number control.
            get
            {
                return shipTmpAndLogisticNoView1;
            }
        }

        #endregion

        #region 事件

        #region  仅获取单号
        private void btnGetCode_Click(object sender, EventArgs e)
        {
            // Get number only: no paper output.
            Print(false, true);
        }
        #endregion
        #region  预览
        private void btnPrintView_Click(object sender, EventArgs e)
        {
            // Preview: neither flag is set.
            Print(false, false);
        }
        #endregion
        #region  打印
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Print: get the number and print.
            Print(true, false);
        }
        #endregion
        #region  合并打印
        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            // Asks the presenter for the page count of the current list in merge or split mode.
            // With a count of 3 and merging on, the label ends "(合并后共3)单".
            int totalprintcount = Presenter.GetTotalPrintCount(_billOrderList, this.chkMergePrint.Checked);
            if (chkMergePrint.Checked)
            {
                chkMergePrint.Text = "合并打印(合并后共" + totalprintcount.ToString() + ")单";
            }
            else
            {
                chkMergePrint.Text = "拆分打印(拆分后共" + totalprintcount.ToString() + ")单";
            }
        }
        #endregion

        private void btnGetCode_MouseEnter(object sender, EventArgs e)
        {
            // A new ToolTip is created on each hover and always shown, even when the window is
            // inactive.
            ToolTip tip = new ToolTip { ShowAlways = true };
            tip.SetToolTip(btnGetCode, "此操作只能获取到电子面单，并不进行打印操作，供特殊情况使用，正常打印的用户请使用‘立即打印’功能");
        }

        private void btnPrint_MouseEnter(object sender, EventArgs e)
        {
            ToolTip tip = new ToolTip { ShowAlways = true };
            tip.SetToolTip(btnPrint, "获取单号并打印出纸");
        }

        #region 批量切换多台打印机同时打印的模式
        /// <summary>
        /// Closes this window first, then has the presenter open the multi-printer view with the
        /// same order list.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Close();
            Presenter.LogisticsChangeView(_billOrderList);
        }

        #endregion

        /// <summary>
        /// Shows a fixed list of the couriers that the destination check covers.
        /// </summary>
        private void linklblTip_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show("目前只支持以下13家快递公司，其余快递将不会进行检测。现已支持：快捷，全封，优速，圆通，中通，宅急送，顺丰，韵达，安能，国通，德邦", "提示");
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        /// <summary>
        /// Checks every row against every order in every group and matches them by the Id cell.
        /// Matching rows get the new courier and number, and the order object is stored in Tag;
        /// keys are used only to reach the lists.
        /// </summary>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                foreach (string key in dicPrintNoAndOrderList.Keys)
                {
                    foreach (Bill_order billorder in dicPrintNoAndOrderList[key])
                    {
                        // DataConvert.ToInt turns the cell value into a number to compare with the
                        // order id.
                        if (DataConvert.ToInt(row.Cells["id"].Value) == billorder.Id)
                        {
                            row.Cells["logisticsCompany"].Value = billorder.Logisticscompany;
                            row.Cells["logisticsNo"].Value = billorder.Logisticsno;
                            row.Tag = billorder;
                        }
                    }
                }
            }
        }
        #region 显示信息
        /// <summary>
        /// 显示信息
        /// </summary>
        /// <param name="msg"></param>
        public void ShowMsg(string msg)
        {
            // Plain information box used by the presenter for its messages.
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void QuantityTips(string companyName)
        {
            // Tells the user that the named company has zero numbers left.
            MessageBox.Show(companyName + "的可用单数是：0，需要找网点帮加单号。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
        public void printRecommand()
        {
            // Only an OK click goes on to create a new shop through the presenter.
            if (MessageBox.Show("您当前没有配置淘宝/分销店铺，暂不能使用电子面单模板打印", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Information).Equals(DialogResult.OK))
            {
                Presenter.CreatNewShop();
            }
        }
        public void ShowJDShopTip()
        {
            // Passes the request straight to the presenter.
            Presenter.ShowJDShop();
        }
    }
}
