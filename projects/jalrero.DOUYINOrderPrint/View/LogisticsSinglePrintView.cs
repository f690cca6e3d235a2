/*
 * Shows the orders passed to InitView in a read-only grid and lets the user get waybill numbers
 * only, preview, or print them. Presenter must be set before InitView, because filling rows and
 * the merge check box label both call it. Print joins the text from Check, reads several user
 * config values, and picks one presenter print method from substrings in that text and from the
 * template source setting; each call gets the stored order list and the merge flag. RefDataGrid
 * then writes companies and waybill numbers back into the rows. Print and get-only close the form
 * afterwards; preview leaves it open.
 */
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using jalrero.Common;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using DevExpress.XtraEditors;
using jalrero.DOUYINOrderPrint.DbEntity.Enum;

namespace jalrero.DOUYINOrderPrint.View
{
    public partial class LogisticsSinglePrintView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set only by InitView when it gets a non-empty list. A later call with a null or empty
        /// list clears the grid but keeps the earlier list here, so Print would still send those
        /// orders.
        /// </summary>
        private IList<Bill_order> _billOrderList;
        /// <summary>
        /// Must be assigned before InitView, the merge check box handler or any button runs; this
        /// form never creates it.
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }
        /// <summary>
        /// 发货人视图映射
        /// </summary>
        public DevExpress.XtraEditors.XtraUserControl ChooseSalerView
        {
            // Returns the designer-created sender picker as its base XtraUserControl type. The
            // same instance is returned on every call.
            get
            {
                return chooseSalerView;
            }
        }
        /// <summary>
        /// 发货模板运单号视图映射
        /// </summary>
        public DevExpress.XtraEditors.XtraUserControl ShipTmpAndLogisticNoView
        {
            // Returns the designer-created template and waybill number control as its base type;
            // the same instance every time.
            get
            {
                return shipTmpAndLogisticNoView1;
            }
        }

        /// <summary>
        /// Controls must exist before the icon is set, so InitializeComponent runs first.
        /// </summary>
        public LogisticsSinglePrintView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Clears the rows first, so a second call replaces the grid contents instead of adding to
        /// them.
        /// </summary>
        public void InitView(IList<Bill_order> billOrderList)
        {
            dgvPrintInfo.Rows.Clear();

            if (billOrderList == null || billOrderList.Count <= 0)
                return;

            this._billOrderList = billOrderList;

            foreach (var item in billOrderList)
            {

                // Rows.Add() appends an empty row and returns its index. Cells are then filled by
                // the column names the designer gave them.
                var rowIndex = dgvPrintInfo.Rows.Add();
                var dr = dgvPrintInfo.Rows[rowIndex];

                dr.Cells["Id"].Value = item.Id;
                // Left blank here; SortGridRowHeaderIndex numbers every row after the loop.
                dr.Cells["sort"].Value = "";
                // If no shop matches Shopid, the platform image and shop name cells stay empty and
                // the row is still shown.
                var shop = Presenter.GetShopById(item.Shopid);
                if (shop != null)
                {
                    dr.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                    dr.Cells["shop"].Value = shop.Name;
                }
                dr.Cells["orderCode"].Value = item.Ordercode;
                dr.Cells["productName"].Value = item.Productname;
                dr.Cells["buyerNick"].Value = item.Buyernick;
                dr.Cells["logisticsCompany"].Value = item.Logisticscompany;
                dr.Cells["logisticsNo"].Value = item.Logisticsno;
                // Only the value 1 shows as printed; 0 or any other value shows as not printed.
                dr.Cells["isLogisticsPrinted"].Value = (item.Islogisticsprinted == 1) ? "已打印" : "未打印";
            }
            SortGridRowHeaderIndex(dgvPrintInfo);
            // Calls the handler directly because Checked is not changed here. This refreshes the
            // label's order count for the new list.
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);
            // Restores the destination check from user config, defaulting to "false". Print writes
            // the current state back.
            ckbCheckProvince.Checked = Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORCheckProvince", "MELLEDORCheckProvince", "false"));

        }

        //处理gird 序号列
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbers only visible rows, starting at 1. For rows visible, hidden, visible this
            // gives "1", no change, "2". A hidden row keeps whatever sort value it had before.
            int index = 1;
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

        /// <summary>
        /// 检查发货人及发货模板信息
        /// </summary>
        private String Check()
        {
            // Joins the two presenter messages. Print only searches this text for substrings, so
            // the order of the parts does not matter. Besides errors, the text also carries the
            // template type and company names that Print routes on.
            string content = string.Empty;
            content += Presenter.CheckSaler();
            content += Presenter.CheckShipTmpAndLogisticNo();
            return content;
        }
        /// <summary>
        /// 打印方法
        /// </summary>
        /// <param name="isPrint">打印标志</param>
        /// <param name="isOnlyGet"></param>
        public void Print(bool isPrint, bool isOnlyGet)
        {
            #region 检查打印模板信息及发货人信息是否有效
            // A missing sender or a missing start number blocks the action. A start number that
            // breaks the company rule only asks Yes/No, and Yes goes on.
            string content = Check();
            if (content.IndexOf("请选择发货人") >= 0)
            {
                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (content.IndexOf("请输入起始运单号") >= 0)
            {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!string.IsNullOrEmpty(content) && content.IndexOf("起始运单号不符合快递公司规则") >= 0)
            {
                content += "，您是否要继续打印快递单";
                if (MessageBox.Show(content, "提示", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }
            #endregion

            // Saved on every attempt that passes validation, including preview and get-only.
            if (ckbCheckProvince.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "MELLEDORCheckProvince", "MELLEDORCheckProvince", "true");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "MELLEDORCheckProvince", "MELLEDORCheckProvince", "false");
            }
            // The defaults are: an empty tool name, template source "ByShop", and PDDEncypt
            // "true".
            string strPrintToolname = ToolServer.ConfigData.GetUserConfig("AppConfig", "dyTool", "dyToolValue", "");
            string strShopTemplateSet = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            string strPddEncypt = ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDEncypt", "PDDEncyptValue", "true");
            PrintToolEnum prinTool = Jalrero.OrderCommon.Common.DbEntity.Enum.PrintToolGetter.GetPrintTool(strPrintToolname);
            // Passed by ref to CheckPrintTool; nothing in this method reads it afterwards.
            SocketEnum socketFlag = SocketEnum.Null;
            #region 打印出纸或者仅获取单号逻辑
            //电子面单打印
            if (content.IndexOf("电子面单") >= 0)
            {
                // The electronic-waybill branch first checks that the print tool fits the template
                // source. Each mismatch shows a message and returns before any presenter print
                // call.
                if (content.IndexOf("丰网速运") >= 0)
                {
                    if (strShopTemplateSet == "ByMELLEDOR")
                    {
                        if (strPrintToolname != "dytool")
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("丰网速运打抖音电子面单只能用抖音组件打印，请先切换组件！");
                            return;
                        }
                    }
                }
                // The dytool tool is allowed only when the template source is ByMELLEDOR.
                if (strPrintToolname == "dytool")
                {
                    if (strShopTemplateSet != "ByMELLEDOR")
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("抖音打印组件只能打印抖音电子面单，请先切换组件！");
                        return;
                    }
                }
                // ByMELLEDOR accepts only dytool or sszgtool.
                if (strShopTemplateSet == "ByMELLEDOR")
                {
                    if (strPrintToolname != "dytool" && strPrintToolname != "sszgtool")
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("抖音电子面单只能用菜鸟或抖音组件打印，请先切换组件！");
                        return;
                    }
                }
                // When PDDEncypt is "true", ByPDD and ByNotPDD require pddtool, and every other
                // source refuses pddtool. Any other PDDEncypt value skips both checks.
                if (strPddEncypt == "true")
                {
                    if (strShopTemplateSet == "ByPDD" || strShopTemplateSet == "ByNotPDD")
                    {
                        if (strPrintToolname != "pddtool")
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("拼多多电子面单只能使用拼多多打印组件，请先切换组件！");
                            return;
                        }
                    }
                    else
                    {
                        if (strPrintToolname == "pddtool")
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("非拼多多电子面单不能使用拼多多打印组件，请先切换组件！");
                            return;
                        }
                    }
                }
                // Shows the tip for every combination except ByMELLEDOR used with dytool.
                if (strShopTemplateSet != "ByMELLEDOR" || strPrintToolname != "dytool")
                {
                    Presenter.ShowMelledorTips();
                }
                // Direct mode stays true unless the tool name is exactly "pttool"; an empty tool
                // name keeps it true.
                bool isNdirect = true;
                if (!string.IsNullOrEmpty(strPrintToolname))
                {
                    if (strPrintToolname == "pttool")
                    {
                        isNdirect = false;
                    }
                }
                // Set whenever "顺丰" appears anywhere in the check text, whichever branch runs
                // below.
                bool isShunfeng = false;
                if (content.IndexOf("顺丰") >= 0)
                {
                    isShunfeng = true;
                }
                bool isDzmd = false;
                bool isByKdn = false;
                string companyName = string.Empty;
                // "网点账号" marks outlet-account mode. The first company found in this fixed order
                // wins. If none matches, companyName stays empty but isDzmd is still true.
                if (content.IndexOf("网点账号") >= 0)
                {
                    isDzmd = true;
                    if (content.IndexOf("圆通网点账号") >= 0)
                    {
                        companyName = "圆通";
                    }
                    else if (content.IndexOf("中通网点账号") >= 0)
                    {
                        companyName = "中通";
                    }
                    else if (content.IndexOf("申通网点账号") >= 0)
                    {
                        companyName = "申通";
                    }
                    else if (content.IndexOf("韵达网点账号") >= 0)
                    {
                        companyName = "韵达";
                    }
                    else if (content.IndexOf("安能网点账号") >= 0)
                    {
                        companyName = "安能";
                    }
                    else if (content.IndexOf("顺丰网点账号") >= 0)
                    {
                        companyName = "顺丰";
                    }
                    else if (content.IndexOf("百世网点账号") >= 0)
                    {
                        companyName = "百世";
                    }
                }
                else if (content.IndexOf("中通") >= 0)
                {
                    // Without an outlet account, 中通 is tested before 顺丰, so text naming both gives
                    // 中通. companyName is set either way; isByKdn is set only when the source is
                    // "ByKdn".
                    if (strShopTemplateSet == "ByKdn")
                    {
                        isByKdn = true;
                    }
                    companyName = "中通";
                }
                else if (content.IndexOf("顺丰") >= 0)
                {
                    if (strShopTemplateSet == "ByKdn")
                    {
                        isByKdn = true;
                    }
                    companyName = "顺丰";
                }

                // For get-only, no tool check is made. For print, CheckPrintTool must pass. For
                // preview, the tool check is skipped and 韵达 is refused. The last three flags are
                // (false,false,false) for get-only, (false,false,true) for print and
                // (false,true,true) for preview.
                if (isDzmd || isByKdn)
                {
                    if (isOnlyGet)
                    {
                        Presenter.LogisticsPrintedViewDzmd(companyName, _billOrderList, chkMergePrint.Checked, false, false, false);
                    }
                    else
                    {
                        if (isPrint)
                        {
                            if (Presenter.CheckPrintTool(prinTool, ref socketFlag))
                            {
                                Presenter.LogisticsPrintedViewDzmd(companyName, _billOrderList, chkMergePrint.Checked, false, false, true);
                            }
                        }
                        else
                        {
                            if (companyName == "韵达")
                            {
                                ShowMsg("韵达电子面单（网点账号）版无法预览，请直接打印！");
                            }
                            else
                            {
                                Presenter.LogisticsPrintedViewDzmd(companyName, _billOrderList, chkMergePrint.Checked, false, true, true);
                            }
                        }
                    }
                }
                else if (content.IndexOf("京东快递") >= 0 && strShopTemplateSet == "ByJdAlpha")
                {
                    // This branch is reached only when neither flag above is set. It needs a
                    // stored DY-JDShopId and makes no tool check. isOnlyGet is not passed, so
                    // get-only makes the same call as preview; only the form close differs.
                    if (string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", "DY-JDShopId", "")))
                    {
                        MessageBox.Show("请先选择将要使用的京东店铺！");
                        return;
                    }
                    Presenter.LogisticsPrintedViewJD(_billOrderList, chkMergePrint.Checked, false, isPrint, isNdirect, false, null);
                }
                else
                {
                    if (!isOnlyGet)
                    {
                        // A failed tool check returns without a message from this method.
                        if (!Presenter.CheckPrintTool(prinTool, ref socketFlag)) return;
                    }

                    // In the ByShop, ByAccount, ByPDD and ByNotPDD calls, the two flags after
                    // isNdirect are (false,false) for get-only, (false,true) for print and
                    // (true,true) for preview.
                    if (strShopTemplateSet == "ByShop")
                    {
                        if (isOnlyGet)
                        {
                            Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isShunfeng, isNdirect, false, false, false, SysHelper.CurrSysId, null);
                        }
                        else
                        {
                            if (isPrint)
                            {
                                Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isShunfeng, isNdirect, false, true, false, SysHelper.CurrSysId, null);
                            }
                            else
                            {
                                Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isShunfeng, isNdirect, true, true, false, SysHelper.CurrSysId, null);
                            }
                        }
                    }
                    else if (strShopTemplateSet == "ByAccount")
                    {
                        if (isOnlyGet)
                        {
                            Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isShunfeng, isNdirect, false, false, false, SysHelper.CurrSysId, null);
                        }
                        else
                        {
                            if (isPrint)
                            {
                                Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isShunfeng, isNdirect, false, true, false, SysHelper.CurrSysId, null);
                            }
                            else
                            {
                                Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isShunfeng, isNdirect, true, true, false, SysHelper.CurrSysId, null);
                            }
                        }
                    }
                    else if (strShopTemplateSet == "ByPDD")
                    {
                        if (isOnlyGet)
                        {
                            Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isShunfeng, isNdirect, false, false, false, SysHelper.CurrSysId, false, null);
                        }
                        else
                        {
                            if (isPrint)
                            {
                                Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isShunfeng, isNdirect, false, true, false, SysHelper.CurrSysId, false, null);
                            }
                            else
                            {
                                Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isShunfeng, isNdirect, true, true, false, SysHelper.CurrSysId, false, null);
                            }
                        }
                    }
                    else if (strShopTemplateSet == "ByNotPDD")
                    {
                        // Same calls as ByPDD, except the flag before the final null is true.
                        if (isOnlyGet)
                        {
                            Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isShunfeng, isNdirect, false, false, false, SysHelper.CurrSysId, true, null);
                        }
                        else
                        {
                            if (isPrint)
                            {
                                Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isShunfeng, isNdirect, false, true, false, SysHelper.CurrSysId, true, null);
                            }
                            else
                            {
                                Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isShunfeng, isNdirect, true, true, false, SysHelper.CurrSysId, true, null);
                            }
                        }
                    }
                    else if (strShopTemplateSet == "ByJdAlpha")
                    {
                        // Blocked when multi-store is "true" or no WJChoiceShopid is stored.
                        // Because ByJdAlpha with 京东快递 was handled earlier, only other companies
                        // reach this branch.
                        var isMulitStore = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsMultiStore", "IsMultiStoreValue", "false");
                        var jdsendtype = ToolServer.ConfigData.GetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");

                        if (isMulitStore == "true" || string.IsNullOrEmpty(jdsendtype))
                        {
                            MessageBox.Show("请先指定已开通无界电子面单的京东店铺！（步骤：系统设置-打印设置）");
                            return;
                        }

                        if (isOnlyGet)
                        {
                            Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, isNdirect, false, false, false, 0, null);
                        }
                        else
                        {
                            // The third argument carries isNdirect. The fourth is true only for
                            // preview, and the fifth is true for print and preview but false for
                            // get-only.
                            if (isNdirect)
                            {
                                if (isPrint)
                                {
                                    Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, true, false, true, false, 0, null);
                                }
                                else
                                {
                                    Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, true, true, true, false, 0, null);
                                }
                            }
                            else
                            {
                                if (isPrint)
                                {
                                    Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, false, false, true, false, 0, null);
                                }
                                else
                                {
                                    Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, false, true, true, false, 0, null);
                                }
                            }
                        }
                    }
                    else if (strShopTemplateSet == "ByMELLEDOR")
                    {
                        // The two flags after the merge flag are (false,true) for get-only,
                        // (false,false) for print and (true,false) for preview. Any source value
                        // not matched above makes no presenter call, yet print and get-only still
                        // close the form below.
                        if (isOnlyGet)
                        {
                            Presenter.PrintedDYDzmd(_billOrderList, chkMergePrint.Checked, false, true, prinTool, null);
                        }
                        else
                        {
                            if (isPrint)
                            {
                                Presenter.PrintedDYDzmd(_billOrderList, chkMergePrint.Checked, false, false, prinTool, null);
                            }
                            else
                            {
                                Presenter.PrintedDYDzmd(_billOrderList, chkMergePrint.Checked, true, false, prinTool, null);
                            }
                        }
                    }
                }
            }
            else
            {
                // Non-electronic templates have no get-only case. With isOnlyGet true, isPrint is
                // false, so the preview call runs and the form then closes.
                if (isPrint)
                {
                    Presenter.LogisticsPrinted(_billOrderList, chkMergePrint.Checked);
                }
                else
                {
                    Presenter.LogisticsPrintedView(_billOrderList, chkMergePrint.Checked, false);
                }
            }
            #endregion

            //打印之后关闭选择打印机窗口
            if (isPrint || isOnlyGet)
            {
                // Runs even when no presenter call was made above, for example with an unmatched
                // template source. Preview keeps the form open so the user can print next.
                this.Close();
            }
        }
        private void btnGetCode_Click(object sender, EventArgs e)
        {
            // Get-only: isPrint false, isOnlyGet true.
            Print(false, true);
        }

        private void btnPrintView_Click(object sender, EventArgs e)
        {
            // Preview: both flags false, so the form stays open afterwards.
            Print(false, false);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Print: isPrint true, isOnlyGet false.
            Print(true, false);
        }

        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            // The presenter's count depends on the merge flag. A result of 3 with merging on gives
            // "合并打印(合并后共3)单".
            var totalCount = Presenter.GetTotalPrintCount(_billOrderList, this.chkMergePrint.Checked);

            if (this.chkMergePrint.Checked)
                chkMergePrint.Text = "合并打印(合并后共" + totalCount.ToString() + ")单";
            else
                chkMergePrint.Text = "拆分打印(拆分后共" + totalCount.ToString() + ")单";
        }

        private void btnGetCode_MouseEnter(object sender, EventArgs e)
        {
            // A new ToolTip is created on each mouse enter. ShowAlways lets it show even when the
            // form is not active.
            var toolTip1 = new ToolTip() { ShowAlways = true };
            toolTip1.SetToolTip(btnGetCode, "此操作只能获取到电子面单，并不进行打印操作，供特殊情况使用，正常打印的用户请使用‘立即打印’功能");
        }

        private void btnPrint_MouseEnter(object sender, EventArgs e)
        {
            var toolTip1 = new ToolTip() { ShowAlways = true };
            toolTip1.SetToolTip(btnPrint, "获取单号并打印出纸");
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Closes this form first, then asks the presenter to open the multi-printer view with
            // the same order list.
            this.Close();
            Presenter.LogisticsChangeView(_billOrderList);
        }

        private void linklblTip_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            XtraMessageBox.Show("目前只支持以下13家快递公司，其余快递将不会进行检测。现已支持：快捷，全封，优速，圆通，中通，宅急送，顺丰，韵达，安能，国通，德邦", "提示");
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 刷新表格信息
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Each row is compared with every order in every group, by order Id against the row's
            // id cell. If one Id appears in several groups, the last one visited sets the cells
            // and Tag. Keys are used only to reach the lists.
            foreach (DataGridViewRow item in dgvPrintInfo.Rows)
            {
                foreach (var printNo in dicPrintNoAndOrderList.Keys)
                {
                    foreach (var orderItem in dicPrintNoAndOrderList[printNo])
                    {
                        if (DataConvert.ToInt(item.Cells["id"].Value) == orderItem.Id)
                        {
                            item.Cells["logisticsCompany"].Value = orderItem.Logisticscompany;
                            item.Cells["logisticsNo"].Value = orderItem.Logisticsno;
                            // Keeps the updated order object on the row.
                            item.Tag = orderItem;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 显示提示信息
        /// </summary>
        /// <param name="msg"></param>
        public void ShowMsg(string msg)
        {
            // Shown with OK only and the asterisk icon.
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public void QuantityTips(string companyName)
        {
            // The company name is put in front of a fixed message that the available count is
            // zero.
            MessageBox.Show(companyName + "的可用单数是：0，需要找网点帮加单号。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// 未配置店铺时提示新建店铺
        /// </summary>
        public void printRecommand()
        {
            // OK asks the presenter to create a new shop; Cancel returns and does nothing.
            DialogResult result = MessageBox.Show("您当前没有配置淘宝/分销店铺，暂不能使用电子面单模板打印", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            if (result.Equals(DialogResult.OK))
            {
                Presenter.CreatNewShop();
            }
            else
            {
                return;
            }
        }

        public void ShowJDShopTip()
        {
            // Delegates to the presenter; the form shows nothing itself.
            Presenter.ShowJDShop();
        }
    }
}
