/*
 * Shows the selected orders in a read-only grid and hands them to the presenter to preview or
 * print shipping labels. InitView fills the grid from a list of Bill_order and keeps that list for
 * every later print call. Print reads the text returned by the presenter's check, together with
 * user configuration values for print type and print tool, and from that picks one of several
 * presenter print methods. The presenter calls back into RefDataGrid, ShowMsg and the tip methods
 * to update rows and inform the user. Presenter must be assigned before InitView or any button
 * click, because both use it at once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.DOUYINOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Drawing;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.IPresenter;

namespace jalrero.DOUYINOrderPrint.View
{
    public partial class LogisticsPrintSetView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set by the caller. InitView, Check, ShowCNRecommend, Print and the merge checkbox
        /// handler all dereference it without a null test.
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }

        /// <summary>
        /// 打印设置控件
        /// </summary>
        public DevExpress.XtraEditors.XtraUserControl ShipTmpAndLogisticNoView
        {
            // Exposed as the XtraUserControl base type, so callers reach the embedded template and
            // waybill-number control without depending on its concrete class.
            get
            {
                return this.shipTmpAndLogisticNoView1;
            }
        }

        /// <summary>
        /// The icon is set after InitializeComponent, so it replaces whatever the designer
        /// assigned.
        /// </summary>
        public LogisticsPrintSetView()
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }
        /// <summary>
        /// The order list from the last non-empty InitView. Print, the merge handler and the
        /// presenter print calls all work on this same list, not on the grid rows.
        /// </summary>
        IList<Bill_order> _billOrderList;
        public void InitView(IList<Bill_order> billOrderList)
        {
            // Clearing first keeps a repeated InitView from stacking duplicate rows. On null or
            // empty input the grid stays empty, and _billOrderList keeps whatever list it held
            // before.
            dgvPrintInfo.Rows.Clear();
            if (billOrderList == null || billOrderList.Count <= 0)
            {
                return;
            }
            _billOrderList = billOrderList;
            foreach (var order in billOrderList)
            {
                // Rows.Add() returns the new row's index. The cells are then filled by column
                // name, so these names must match the designer's column names.
                int index = this.dgvPrintInfo.Rows.Add();
                DataGridViewRow r = this.dgvPrintInfo.Rows[index];

                r.Cells["Id"].Value = order.Id;
                // Left blank here. SortGridRowHeaderIndex fills in the running number once every
                // row exists.
                r.Cells["sort"].Value = "";

                // One presenter lookup per order. The shop gives both the platform image, from its
                // Sysid, and the shop name.
                Sys_shop shop = Presenter.GetShopById(order.Shopid);

                r.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                r.Cells["shop"].Value = shop.Name;
                r.Cells["orderCode"].Value = order.Ordercode;
                r.Cells["productName"].Value = order.Productname;
                r.Cells["buyerNick"].Value = order.Buyernick;
                r.Cells["logisticsCompanyId"].Value = order.Logisticscompanyid;
                r.Cells["logisticsCompany"].Value = order.Logisticscompany;
                r.Cells["logisticsNo"].Value = order.Logisticsno;
                // Only the value 1 shows as printed. Any other value, including 0 or unexpected
                // codes, shows as not printed.
                r.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 1 ? "已打印" : "未打印";
            }
            this.SortGridRowHeaderIndex(this.dgvPrintInfo);

            // Called directly so the checkbox caption shows the count for the new list. The
            // designer sets Checked before attaching the handler, so the handler never ran at form
            // creation.
            this.chkMergePrint_CheckedChanged(this, new EventArgs());
        }

        /// <summary>
        /// Numbers only the visible rows, starting from 1, so the sequence has no gaps. For
        /// example, with rows visible, hidden, visible, the first row gets "1", the hidden row
        /// keeps its blank value, and the third gets "2".
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int index = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible == true)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = index.ToString();
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the presenter's validation text, empty when nothing is reported. Print finds its
        /// branches by searching this text for fixed phrases, so changing the presenter's wording
        /// changes how Print dispatches.
        /// </summary>
        private string Check()
        {
            string result = string.Empty;

            result += Presenter.CheckShipTmpAndLogisticNo();

            return result;
        }

        /// <summary>
        /// 是否显示菜鸟打印组件推荐
        /// </summary>
        /// <returns></returns>
        public bool ShowCNRecommend(string toolName)
        {
            // Returns true only when the presenter reports the named tool as present. Otherwise it
            // returns false even after the user accepts the install prompt, so the caller skips
            // printing either way.
            var retValue = true;
            if (!Presenter.CheckIsExit(toolName))
            {
                retValue = false;
                // An empty tool name is treated like "pddtool" and gets that tool's prompt. Any
                // other name gets the second prompt.
                if (string.IsNullOrEmpty(toolName) || toolName == "pddtool")
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("如您已安装拼多多打印组件请先启动，如未安装请点击确定安装，以保证能正常使用拼多多打印组件", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        // The download address comes from system configuration first. The built-in
                        // address is used only when that value is empty.
                        var pddUrl = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PDDTOOLURL", "");

                        if (string.IsNullOrEmpty(pddUrl))
                        {
                            pddUrl = "http://mcdn.yangkeduo.com/windows_dev/2019-01-17/1b1e80954cce955b8533abf64c9b160b.exe";
                        }
                        Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(pddUrl);
                    }
                }
                else
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                    }
                }
            }
            return retValue;
        }

        public void Print(bool isPrint)
        {
            string checkResult = Check();

            // A missing start number stops both print and preview before any configuration is
            // read.
            if (checkResult.IndexOf("请输入起始运单号") >= 0)
            {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // A start number that does not fit the courier's rule is only a warning. The user may
            // go on by answering Yes, and the check text, with the question appended, becomes the
            // dialog message.
            if (!string.IsNullOrEmpty(checkResult) && checkResult.IndexOf("起始运单号不符合快递公司规则") >= 0)
            {
                checkResult += "，您是否要继续打印快递单";
                if (MessageBox.Show(checkResult, "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }

            var useYunCaiNiaoConfig = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            var printTypeConfig = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            var toolName = ToolServer.ConfigData.GetUserConfig("AppConfig", "dyTool", "dyToolValue", "");
            var isEncypt = ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDEncypt", "PDDEncyptValue", "true");
            var isRecord = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");

            // The presence of this phrase in the check text chooses electronic-waybill printing.
            // Without it, the else branch below uses the plain LogisticsPrinted and
            // LogisticsPrintedView calls.
            if (checkResult.IndexOf("电子面单")>=0)
            {
                // When this setting is "true", the print type and tool must agree. ByPDD and
                // ByNotPDD require "pddtool", and every other print type rejects it. When the
                // setting is anything else, no pairing check is made.
                if (isEncypt == "true")
                {
                    if (printTypeConfig == "ByPDD" || printTypeConfig == "ByNotPDD")
                    {
                        if (toolName != "pddtool")
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("拼多多电子面单只能使用拼多多打印组件，请先切换组件！");
                            return;
                        }
                    }
                    else
                    {
                        if (toolName == "pddtool")
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("非拼多多电子面单不能使用拼多多打印组件，请先切换组件！");
                            return;
                        }
                    }
                }
                // isWp is false only for the tool name "pttool". Any other name, including empty,
                // leaves it true.
                bool isWp = true;
                if (!string.IsNullOrEmpty(toolName) && toolName == "pttool")
                {
                    isWp = false;
                }

                //是否顺丰
                bool isSf = false;

                if (checkResult.IndexOf("顺丰") >= 0)
                {
                    isSf = true;
                }

                //是否为网点账户
                bool isB2BCp = false;

                //是否为菜鸟网点
                bool isCnnet = false;

                string cp = string.Empty;

                // The account-phrase test runs before the plain courier-name tests. Text that
                // holds both therefore takes this path, with cp set by the first matching phrase
                // in this order. If no listed phrase matches, cp stays empty while isB2BCp is
                // still true.
                if (checkResult.IndexOf("网点账号") >= 0)
                {
                    isB2BCp = true;
                    if (checkResult.IndexOf("圆通网点账号") >= 0)
                    {
                        cp = "圆通";
                    }
                    else if (checkResult.IndexOf("中通网点账号") >= 0)
                    {
                        cp = "中通";
                    }
                    else if (checkResult.IndexOf("申通网点账号") >= 0)
                    {
                        cp = "申通";
                    }
                    else if (checkResult.IndexOf("韵达网点账号") >= 0)
                    {
                        cp = "韵达";
                    }
                    else if (checkResult.IndexOf("安能网点账号") >= 0)
                    {
                        cp = "安能";
                    }
                    else if (checkResult.IndexOf("顺丰网点账号") >= 0)
                    {
                        cp = "顺丰";
                    }
                    else if (checkResult.IndexOf("百世网点账号") >= 0)
                    {
                        cp = "百世";
                    }
                }
                else if (checkResult.IndexOf("中通") >= 0)
                {
                    // isCnnet is set only under the ByKdn print type. For example, ByKdn with
                    // check text naming this courier, and no account phrase, gives isCnnet true
                    // and cp set to this courier. That routes the orders to
                    // LogisticsPrintedViewDzmd below.
                    if (printTypeConfig == "ByKdn")
                    {
                        isCnnet = true;
                    }
                    cp = "中通";
                }
                else if (checkResult.IndexOf("顺丰") >= 0)
                {
                    if (printTypeConfig == "ByKdn")
                    {
                        isCnnet = true;
                    }
                    cp = "顺丰";
                }

                if (isB2BCp || isCnnet)
                {
                    // In the account or isCnnet path, the tool check guards only printing; preview
                    // calls the presenter without it. In these calls the fifth argument is true
                    // only for preview.
                    if (isPrint)
                    {
                        if (ShowCNRecommend(toolName))
                        {
                            Presenter.LogisticsPrintedViewDzmd(cp, _billOrderList, this.chkMergePrint.Checked, false, false, false);
                        }
                    }
                    else
                    {
                        // For this one cp value, preview is replaced by a message and nothing is
                        // sent to the presenter.
                        if (cp == "韵达")
                        {
                            ShowMsg("韵达电子面单（网点账号）版无法预览，请直接打印！");
                        }
                        else
                        {
                            Presenter.LogisticsPrintedViewDzmd(cp, _billOrderList, this.chkMergePrint.Checked, false, true, false);
                        }                         
                    }
                }
                else if (printTypeConfig == "ByShop")
                {
                    // For ByShop, ByAccount, ByPDD and ByNotPDD, the tool check comes before both
                    // preview and print. In each pair of calls only the fifth argument differs:
                    // true for preview, false for print.
                    if (ShowCNRecommend(toolName))
                    {
                        if (isPrint)
                        {
                            Presenter.LogisticsPrintedDzmd(_billOrderList, this.chkMergePrint.Checked, isSf, isWp, false, false, false, SysHelper.CurrSysId);
                        }
                        else
                        {
                            Presenter.LogisticsPrintedDzmd(_billOrderList, this.chkMergePrint.Checked, isSf, isWp, true, false, false, SysHelper.CurrSysId);
                        }
                    }
                }
                else if (printTypeConfig == "ByAccount")
                {
                    if (ShowCNRecommend(toolName))
                    {
                        if (isPrint)
                        {
                            Presenter.TMSPrint(_billOrderList, this.chkMergePrint.Checked, isSf, isWp, false, false, false, SysHelper.CurrSysId);
                        }
                        else
                        {
                            Presenter.TMSPrint(_billOrderList, this.chkMergePrint.Checked, isSf, isWp, true, false, false, SysHelper.CurrSysId);
                        }
                    }
                }
                else if (printTypeConfig == "ByPDD")
                {
                    if (ShowCNRecommend(toolName))
                    {
                        if (isPrint)
                        {
                            // The last argument separates the two print types that share
                            // PddWaybillPrint: false for ByPDD, true for ByNotPDD.
                            Presenter.PddWaybillPrint(_billOrderList, this.chkMergePrint.Checked, isSf, isWp, false, false, false, SysHelper.CurrSysId,false);
                        }
                        else
                        {
                            Presenter.PddWaybillPrint(_billOrderList, this.chkMergePrint.Checked, isSf, isWp, true, false, false, SysHelper.CurrSysId, false);
                        }
                    }
                }
                else if (printTypeConfig == "ByNotPDD")
                {
                    if (ShowCNRecommend(toolName))
                    {
                        if (isPrint)
                        {
                            Presenter.PddWaybillPrint(_billOrderList, this.chkMergePrint.Checked, isSf, isWp, false, false, false, SysHelper.CurrSysId,true);
                        }
                        else
                        {
                            Presenter.PddWaybillPrint(_billOrderList, this.chkMergePrint.Checked, isSf, isWp, true, false, false, SysHelper.CurrSysId,true);
                        }
                    }
                }
                else if (printTypeConfig == "ByJdAlpha")
                {
                    var isMultiStore = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsMultiStore", "IsMultiStoreValue", "false");
                    var wjShop = ToolServer.ConfigData.GetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");

                    // This print type needs multi-store mode off and a shop chosen in
                    // configuration. If either condition fails, neither preview nor print runs.
                    if (isMultiStore == "true" || string.IsNullOrEmpty(wjShop))
                    {
                        MessageBox.Show("请先指定已开通无界电子面单的京东店铺！（步骤：系统设置-打印设置）");
                        return;
                    }

                    // The tool check runs only when isWp is true. With the "pttool" tool the alpha
                    // print call is made directly.
                    if (isWp)
                    {
                        if (ShowCNRecommend(toolName))
                        {
                            if (isPrint)
                            {
                                this.Presenter.PrintAlphaDzmd(_billOrderList, this.chkMergePrint.Checked, isWp, false, true, false);
                            }
                            else
                            {
                                this.Presenter.PrintAlphaDzmd(_billOrderList, this.chkMergePrint.Checked, isWp, true, true, false);
                            }  
                        }
                    }
                    else
                    {
                        if (isPrint)
                        {
                            this.Presenter.PrintAlphaDzmd(_billOrderList, this.chkMergePrint.Checked, isWp, false, true, false);
                        }
                        else
                        {
                            this.Presenter.PrintAlphaDzmd(_billOrderList, this.chkMergePrint.Checked, isWp, true, true, false);
                        }
                    }
                }
            }
            else
            {
                // Plain printing passes only the order list and the merge choice. Preview adds a
                // false flag.
                if (isPrint)
                {
                    Presenter.LogisticsPrinted(_billOrderList, this.chkMergePrint.Checked);
                }
                else
                {
                    Presenter.LogisticsPrintedView(_billOrderList, this.chkMergePrint.Checked,false);
                }
            }

            // After a print the dialog closes once the dispatch above returns. This also happens
            // when a tool check or an unmatched print type left nothing printed, but not after the
            // early returns above. A preview keeps the dialog open.
            if (isPrint)
            {
                this.Close();
            }
        }

        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            // The count comes from the presenter for the current merge choice, so the caption
            // always matches the mode the print calls will receive. It reads _billOrderList, which
            // InitView sets.
            int printCount = Presenter.GetTotalPrintCount(_billOrderList, this.chkMergePrint.Checked);

            if (this.chkMergePrint.Checked)
            {
                this.chkMergePrint.Text = "合并打印(合并后共" + printCount.ToString() + ")单";
            }
            else
            {
                this.chkMergePrint.Text = "拆分打印(拆分后共" + printCount.ToString() + ")单";
            }
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            this.Print(false);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Print(true);
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 将物流信息更新到datagrid控件上
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Each row is compared against every order in every group, so the work grows with rows
            // times total orders. The dictionary keys only group the orders and are never
            // compared.
            foreach (DataGridViewRow row in this.dgvPrintInfo.Rows)
            {
                foreach (var key in dicPrintNoAndOrderList.Keys)
                {
                    foreach (var bill in dicPrintNoAndOrderList[key])
                    {
                        // Rows are matched by the hidden Id column against Bill_order.Id. When the
                        // same order sits in more than one group, the last match wins.
                        if (DataConvert.ToInt(row.Cells["id"].Value) == bill.Id)
                        {
                            row.Cells["logisticsCompanyId"].Value = bill.Logisticscompanyid;
                            row.Cells["logisticsCompany"].Value = bill.Logisticscompany;

                            row.Cells["logisticsNo"].Value = bill.Logisticsno;

                            // The matched Bill_order is kept in the row's Tag along with the
                            // copied company and waybill values.
                            row.Tag = bill;
                        }
                    }
                }
            }
        }

        public void ShowMsg(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void printRecommand()
        {
            MessageBox.Show("您当前没有配置淘宝/分销店铺，暂不能使用电子面单模板打印", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 0转单提示
        /// </summary>
        public void QuantityTips(string companyName)
        {
            // The company name is put before the fixed zero-quantity text, so the caller passes
            // the name only.
            MessageBox.Show(companyName + "的可用单数是：0，需要找网点帮加单号。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
