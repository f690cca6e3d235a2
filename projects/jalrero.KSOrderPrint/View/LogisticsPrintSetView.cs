/*
 * Lists a batch of orders, lets the user choose merged or split printing, and hands print or
 * preview to the presenter. Presenter must be assigned before InitView, because InitView uses it
 * for shop data, platform icons and the merge count. InitView also stores the list that Print and
 * the checkbox handler later pass on. Print reads the presenter's validation text and several user
 * config values, then picks one presenter method by substring matches and the configured print
 * type. RefDataGrid writes presenter-assigned logistics data back into matching rows after
 * printing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.KSOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.KSOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using jalrero.KSOrderPrint.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.KSOrderPrint.View
{
    public class LogisticsPrintSetView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Only InitView sets this, and only for a non-empty list. A later null or empty call
        /// clears the grid but leaves this field holding the earlier list.
        /// </summary>
        private IList<Bill_order> _billOrderList;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvPrintInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn sort;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewImageColumn Sys;
        private System.Windows.Forms.DataGridViewTextBoxColumn shop;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn productName;
        private System.Windows.Forms.DataGridViewTextBoxColumn buyerNick;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsCompany;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsCompanyId;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn isLogisticsPrinted;
        private ShipTmpAndLogisticNoView shipTmpAndLogisticNoView1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkMergePrint;
        private DevExpress.XtraEditors.SimpleButton btnView;
        private DevExpress.XtraEditors.SimpleButton btnCancle;
        private DevExpress.XtraEditors.SimpleButton btnOk;

        /// <summary>
        /// 初始化
        /// </summary>
        public LogisticsPrintSetView()
        {
            InitializeComponent();
            //配置助手LOGO
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// InitView, Print, Check and the checkbox handler all call into this without a null check.
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }

        /// <summary>
        /// 初始化界面，把订单信息显示在列表里
        /// </summary>
        public void InitView(IList<Bill_order> billOrderList)
        {
            dgvPrintInfo.Rows.Clear();

            // An empty or null list returns with an empty grid, skipping row numbering and the
            // refresh of the checkbox label.
            if (billOrderList == null || billOrderList.Count <= 0)
            {
                return;
            }
            _billOrderList = billOrderList;
            foreach (Bill_order order in billOrderList)
            {
                int index = this.dgvPrintInfo.Rows.Add();
                DataGridViewRow row = dgvPrintInfo.Rows[index];
                row.Cells["Id"].Value = order.Id;
                // The sequence cell starts blank and is filled by SortGridRowHeaderIndex once
                // every row exists.
                row.Cells["sort"].Value = "";
                // One shop lookup supplies both the platform icon, through its Sysid, and the shop
                // name.
                Sys_shop local_Sys_shop = Presenter.GetShopById(order.Shopid);
                row.Cells["Sys"].Value = Presenter.GetSysImg(local_Sys_shop.Sysid);
                row.Cells["shop"].Value = local_Sys_shop.Name;
                row.Cells["orderCode"].Value = order.Ordercode;
                row.Cells["productName"].Value = order.Productname;
                row.Cells["buyerNick"].Value = order.Buyernick;
                row.Cells["logisticsCompanyId"].Value = order.Logisticscompanyid;
                row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                row.Cells["logisticsNo"].Value = order.Logisticsno;
                // Only the value 1 counts as printed; any other value, such as 0 or 2, shows as
                // not printed.
                row.Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 1) ? "已打印" : "未打印";
            }

            SortGridRowHeaderIndex(dgvPrintInfo);

            // The handler is called directly because CheckedChanged fires only when the state
            // changes. This call refreshes the merged or split count for the new list.
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);
        }

        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbers only visible rows, consecutively from 1, and hidden rows keep their old
            // value. For example, with rows 0, 1 and 2 and row 1 hidden, the cells read "1",
            // unchanged, "2".
            int index = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (!dgvGrid.Rows[i].Visible)
                        continue;
                    dgvGrid.Rows[i].Cells["sort"].Value = index.ToString();
                    index++;
                }
            }
        }

        /// <summary>
        /// Every grid row is compared with every order in every group, matching on the hidden Id
        /// cell. The dictionary keys serve only to reach the lists. On a match the three logistics
        /// cells are overwritten and the order is stored in the row's Tag. If an Id appears in
        /// several groups, the last one visited wins, and rows with no match stay unchanged.
        /// </summary>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            foreach (DataGridViewRow r in dgvPrintInfo.Rows)
            {
                foreach (string printNO in dicPrintNoAndOrderList.Keys)
                {
                    foreach (Bill_order order in dicPrintNoAndOrderList[printNO])
                    {
                        if (DataConvert.ToInt(r.Cells["id"].Value) == order.Id)
                        {
                            r.Cells["logisticsCompanyId"].Value = order.Logisticscompanyid;
                            r.Cells["logisticsCompany"].Value = order.Logisticscompany;
                            r.Cells["logisticsNo"].Value = order.Logisticsno;
                            r.Tag = order;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exposes the embedded settings control, typed as its base XtraUserControl.
        /// </summary>
        public DevExpress.XtraEditors.XtraUserControl ShipTmpAndLogisticNoView
        {
            get { return shipTmpAndLogisticNoView1; }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Returns true only when the presenter's CheckIsExit reports the named tool. Otherwise it
        /// returns false whatever the user answers, after offering an install page. An empty name
        /// or "pddtool" gets the first prompt, whose address comes from system config with a
        /// built-in fallback; any other name gets the second prompt. Callers print only on true.
        /// </summary>
        public bool ShowCNRecommend(string toolName)
        {
            bool result = true;
            if (!Presenter.CheckIsExit(toolName))
            {
                result = false;
                if (string.IsNullOrEmpty(toolName) || toolName == "pddtool")
                {
                    if (XtraMessageBox.Show("如您已安装拼多多打印组件请先启动，如未安装请点击确定安装，以保证能正常使用拼多多打印组件", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        string downloadAddress = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PDDTOOLURL", "");
                        if (string.IsNullOrEmpty(downloadAddress))
                            downloadAddress = "http://mcdn.yangkeduo.com/windows_dev/2019-01-17/1b1e80954cce955b8533abf64c9b160b.exe";
                        UrlUtil.OpenUrlUseDefaultBrowser(downloadAddress);
                    }
                }
                else if (XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                }

            }
            return result;
        }

        /// <summary>
        /// 打印
        /// </summary>
        public void Print(bool isPrint)
        {
            // Print branches on substrings of the presenter's validation text, so rewording those
            // messages changes which path runs.
            string checkStr = Check();
            // A missing start number stops both print and preview.
            if (checkStr.IndexOf("请输入起始运单号") >= 0)
            {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }


            // A start number that breaks the carrier's rule is only a warning; the question is
            // appended and the user may continue.
            if (!string.IsNullOrEmpty(checkStr) &&
                checkStr.IndexOf("起始运单号不符合快递公司规则") >= 0)
            {
                checkStr += "，您是否要继续打印快递单";
                if (MessageBox.Show(checkStr, "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
            }



            // These settings come from user config with defaults. An unset print type acts as
            // "ByShop", and an unset tool is the empty string, which ShowCNRecommend prompts for
            // like "pddtool".
            string usePddPrint = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            //菜鸟打印方式,ByShop=按店铺打print_type
            string caiNiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            //正在使用打印工具
            string printTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "ksTool", "ksToolValue", "");

            string IsCnPrint = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");

            // Only check text containing the electronic-waybill phrase takes the waybill paths;
            // everything else uses plain template printing at the end.
            if (checkStr.IndexOf("电子面单") >= 0)
            {
                // Tool compatibility gate: "ByPDD" and "ByNotPDD" require the tool "pddtool", and
                // every other print type forbids it. Either mismatch aborts before anything is
                // printed or previewed.
                if (caiNiaoPrintType == "ByPDD" || caiNiaoPrintType == "ByNotPDD")
                {
                    if (printTool != "pddtool")
                    {
                        XtraMessageBox.Show("拼多多电子面单只能使用拼多多打印组件，请先切换组件！");
                        return;
                    }
                }
                else
                {
                    if (printTool == "pddtool")
                    {
                        XtraMessageBox.Show("非拼多多电子面单不能使用拼多多打印组件，请先切换组件！");
                        return;
                    }
                }


                // True unless the tool is "pttool". The flag is passed to the presenter, and under
                // "ByJdAlpha" it also decides whether ShowCNRecommend is consulted.
                bool isUseOldCn = true;
                if (!string.IsNullOrEmpty(printTool) && printTool == "pttool")
                    isUseOldCn = false;

                // Set whenever this carrier name appears anywhere in the check text, including
                // inside a branch-account phrase.
                bool isSFStandard = false;
                if (checkStr.IndexOf("顺丰") >= 0)
                    isSFStandard = true;

                bool isDzmd = false;
                bool isKdnUse = false;
                string kuaidicode = String.Empty;
                // A branch-account phrase takes precedence. It sets isDzmd and takes kuaidicode
                // from the first carrier-specific phrase in this fixed order; an unrecognised
                // carrier leaves kuaidicode empty but isDzmd true. Without such a phrase, two
                // carriers set kuaidicode, and they set isKdnUse only under "ByKdn".
                if (checkStr.IndexOf("网点账号") >= 0)
                {
                    isDzmd = true;
                    if (checkStr.IndexOf("圆通网点账号") >= 0)
                    {
                        kuaidicode = "圆通";
                    }
                    else if (checkStr.IndexOf("中通网点账号") >= 0)
                    {
                        kuaidicode = "中通";
                    }
                    else if (checkStr.IndexOf("申通网点账号") >= 0)
                    {
                        kuaidicode = "申通";
                    }
                    else if (checkStr.IndexOf("韵达网点账号") >= 0)
                    {
                        kuaidicode = "韵达";
                    }
                    else if (checkStr.IndexOf("安能网点账号") >= 0)
                    {
                        kuaidicode = "安能";
                    }
                    else if (checkStr.IndexOf("顺丰网点账号") >= 0)
                    {
                        kuaidicode = "顺丰";
                    }
                    else if (checkStr.IndexOf("百世网点账号") >= 0)
                    {
                        kuaidicode = "百世";
                    }

                }
                else if (checkStr.IndexOf("中通") >= 0)
                {
                    if (caiNiaoPrintType == "ByKdn") isKdnUse = true;
                    kuaidicode = "中通";
                }
                else if (checkStr.IndexOf("顺丰") >= 0)
                {
                    if (caiNiaoPrintType == "ByKdn") isKdnUse = true;
                    kuaidicode = "顺丰";
                }

                // Branch-account and "ByKdn" cases go to LogisticsPrintedViewDzmd with the carrier
                // code. Printing first requires ShowCNRecommend, preview does not, and preview is
                // refused for kuaidicode "韵达". The fifth argument is false for print and true for
                // preview.
                if (isDzmd || isKdnUse)
                {
                    if (isPrint)
                    {
                        if (ShowCNRecommend(printTool))
                            Presenter.LogisticsPrintedViewDzmd(kuaidicode, _billOrderList, chkMergePrint.Checked, false, false, false);
                    }
                    else if (kuaidicode == "韵达")
                    {
                        ShowMsg("韵达电子面单（网点账号）版无法预览，请直接打印！");
                    }
                    else
                    {
                        Presenter.LogisticsPrintedViewDzmd(kuaidicode, _billOrderList, chkMergePrint.Checked, false, true, false);
                    }
                }
                else
                {
                    // The print type selects the presenter method, and every branch below first
                    // requires ShowCNRecommend except the "pttool" case under "ByJdAlpha". The
                    // fifth argument is true for preview. A type matched by none of these, such as
                    // "ByKdn" with another carrier, calls no presenter method.
                    if (caiNiaoPrintType == "ByShop")
                    {
                        if (ShowCNRecommend(printTool))
                        {
                            if (isPrint)
                            {
                                Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isSFStandard, isUseOldCn, false, false, false, SysHelper.CurrSysId);
                            }
                            else
                            {
                                Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isSFStandard, isUseOldCn, true, false, false, SysHelper.CurrSysId);
                            }
                        }

                    }
                    else if (caiNiaoPrintType == "ByAccount")
                    {
                        if (ShowCNRecommend(printTool))
                        {
                            if (isPrint)
                            {
                                Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isSFStandard, isUseOldCn, false, false, false, SysHelper.CurrSysId);
                            }
                            else
                            {
                                Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isSFStandard, isUseOldCn, true, false, false, SysHelper.CurrSysId);
                            }
                        }

                    }
                    else if (caiNiaoPrintType == "ByPDD")
                    {
                        if (ShowCNRecommend(printTool))
                        {
                            if (isPrint)
                            {
                                Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isSFStandard, isUseOldCn, false, false, false, SysHelper.CurrSysId, false);
                            }
                            else
                            {
                                Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isSFStandard, isUseOldCn, true, false, false, SysHelper.CurrSysId, false);
                            }
                        }

                    }
                    else if (caiNiaoPrintType == "ByNotPDD")
                    {
                        if (ShowCNRecommend(printTool))
                        {
                            if (isPrint)
                            {
                                Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isSFStandard, isUseOldCn, false, false, false, SysHelper.CurrSysId, true);
                            }
                            else
                            {
                                Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isSFStandard, isUseOldCn, true, false, false, SysHelper.CurrSysId, true);
                            }


                        }
                    }
                    else if (caiNiaoPrintType == "ByJdAlpha")
                    {
                        // Requires single-store mode, meaning IsMultiStore is not "true", and a
                        // non-empty chosen shop key; otherwise it aborts with setup instructions.
                        string isMultiStore = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsMultiStore", "IsMultiStoreValue", "false");
                        string wjAppKey = ToolServer.ConfigData.GetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "").ToString();

                        if (isMultiStore == "true" || string.IsNullOrEmpty(wjAppKey))
                        {
                            MessageBox.Show("请先指定已开通无界电子面单的京东店铺！（步骤：系统设置-打印设置）");
                            return;
                        }

                        // Only this branch consults ShowCNRecommend; with the "pttool" tool,
                        // isUseOldCn is false and the presenter is called directly. Here the
                        // fourth argument is true for preview.
                        if (isUseOldCn)
                        {
                            if (ShowCNRecommend(printTool))
                            {
                                if (isPrint)
                                {
                                    Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, isUseOldCn, false, true, false, 0);
                                }
                                else
                                {
                                    Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, isUseOldCn, true, true, false, 0);
                                }
                            }
                        }
                        else
                        {
                            if (isPrint)
                            {
                                Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, isUseOldCn, false, true, false, 0);
                            }
                            else
                            {
                                Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, isUseOldCn, true, true, false, 0);
                            }
                        }

                    }
                }
            }
            else
            {
                // Non-waybill orders use plain template print or preview and pass the merge
                // choice.
                if (isPrint)
                {
                    Presenter.LogisticsPrinted(_billOrderList, chkMergePrint.Checked);
                }
                else
                {
                    Presenter.LogisticsPrintedView(_billOrderList, chkMergePrint.Checked, false);
                }
            }
            // Only printing closes the form, so preview leaves it open for adjustment. Every
            // branch that did not return earlier reaches this close, including those where
            // ShowCNRecommend returned false.
            if (isPrint)
            {
                this.Close();
            }
        }

        /// <summary>
        /// The OK and preview buttons share Print and differ only in its flag.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Print(true);
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            Print(false);
        }

        public void printRecommand()
        {
            MessageBox.Show("您当前没有配置淘宝/分销店铺，暂不能使用电子面单模板打印", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public void QuantityTips(string companyName)
        {
            // The message always states an available count of 0 for the named company.
            MessageBox.Show(companyName + "的可用单数是：0，需要找网点帮加单号。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public void ShowMsg(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private string Check()
        {
            // Prefixing "" turns a null result into an empty string, so the IndexOf calls in Print
            // never run on null.
            return "" + Presenter.CheckShipTmpAndLogisticNo();
        }

        /// <summary>
        /// 全单合并打印复选框事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            // The presenter computes the count from the stored list and the current merge choice.
            // The label shows merged or split wording with that count; for example, 2 with the box
            // checked gives "合并打印(合并后共2)单".
            int totalCount = Presenter.GetTotalPrintCount(_billOrderList, chkMergePrint.Checked);
            if (chkMergePrint.Checked)
            {
                chkMergePrint.Text = "合并打印(合并后共" + totalCount.ToString() + ")单";
            }
            else
            {
                chkMergePrint.Text = "拆分打印(拆分后共" + totalCount.ToString() + ")单";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Checked is set before CheckedChanged is subscribed, so the handler does not run during
        /// setup; its first run comes from InitView or a user toggle. The column Names are the keys
        /// used by the cell lookups in InitView, SortGridRowHeaderIndex and RefDataGrid. The hidden
        /// Id and logisticsCompanyId columns carry data for matching and display.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvPrintInfo = new System.Windows.Forms.DataGridView();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sys = new System.Windows.Forms.DataGridViewImageColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buyerNick = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsCompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsCompanyId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isLogisticsPrinted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkMergePrint = new System.Windows.Forms.CheckBox();
            this.btnView = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.shipTmpAndLogisticNoView1 = new ShipTmpAndLogisticNoView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvPrintInfo
            // 
            this.dgvPrintInfo.AllowUserToAddRows = false;
            this.dgvPrintInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPrintInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvPrintInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrintInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrintInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sort,
            this.Id,
            this.Sys,
            this.shop,
            this.orderCode,
            this.productName,
            this.buyerNick,
            this.logisticsCompany,
            this.logisticsCompanyId,
            this.logisticsNo,
            this.isLogisticsPrinted});
            this.dgvPrintInfo.Location = new System.Drawing.Point(10, 8);
            this.dgvPrintInfo.MultiSelect = false;
            this.dgvPrintInfo.Name = "dgvPrintInfo";
            this.dgvPrintInfo.ReadOnly = true;
            this.dgvPrintInfo.RowHeadersVisible = false;
            this.dgvPrintInfo.RowTemplate.Height = 23;
            this.dgvPrintInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintInfo.Size = new System.Drawing.Size(831, 273);
            this.dgvPrintInfo.TabIndex = 11;
            // 
            // sort
            // 
            this.sort.HeaderText = "序号";
            this.sort.Name = "sort";
            this.sort.ReadOnly = true;
            this.sort.Width = 60;
            // 
            // Id
            // 
            this.Id.HeaderText = "订单表Id";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Visible = false;
            // 
            // Sys
            // 
            this.Sys.HeaderText = "平台";
            this.Sys.Name = "Sys";
            this.Sys.ReadOnly = true;
            this.Sys.Width = 55;
            // 
            // shop
            // 
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.shop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.shop.Width = 75;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            this.orderCode.Width = 95;
            // 
            // productName
            // 
            this.productName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productName.HeaderText = "商品名称";
            this.productName.MinimumWidth = 85;
            this.productName.Name = "productName";
            this.productName.ReadOnly = true;
            // 
            // buyerNick
            // 
            this.buyerNick.HeaderText = "买家昵称";
            this.buyerNick.Name = "buyerNick";
            this.buyerNick.ReadOnly = true;
            this.buyerNick.Width = 95;
            // 
            // logisticsCompany
            // 
            this.logisticsCompany.HeaderText = "快递公司";
            this.logisticsCompany.Name = "logisticsCompany";
            this.logisticsCompany.ReadOnly = true;
            this.logisticsCompany.Width = 105;
            // 
            // logisticsCompanyId
            // 
            this.logisticsCompanyId.HeaderText = "logisticsCompanyId";
            this.logisticsCompanyId.Name = "logisticsCompanyId";
            this.logisticsCompanyId.ReadOnly = true;
            this.logisticsCompanyId.Visible = false;
            // 
            // logisticsNo
            // 
            this.logisticsNo.HeaderText = "运单号";
            this.logisticsNo.Name = "logisticsNo";
            this.logisticsNo.ReadOnly = true;
            this.logisticsNo.Width = 105;
            // 
            // isLogisticsPrinted
            // 
            this.isLogisticsPrinted.HeaderText = "打印状态";
            this.isLogisticsPrinted.Name = "isLogisticsPrinted";
            this.isLogisticsPrinted.ReadOnly = true;
            this.isLogisticsPrinted.Width = 85;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.shipTmpAndLogisticNoView1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.chkMergePrint);
            this.groupBox1.Location = new System.Drawing.Point(10, 286);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(831, 237);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "打印设置";
            this.groupBox1.UseCompatibleTextRendering = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DarkViolet;
            this.label3.Location = new System.Drawing.Point(245, 208);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(519, 14);
            this.label3.TabIndex = 58;
            this.label3.Text = "当收货人、收货人地址、收货人手机完全一致时,可以合并打印。合并后,两个订单的运单号将一致";
            // 
            // chkMergePrint
            // 
            this.chkMergePrint.AutoSize = true;
            this.chkMergePrint.Checked = true;
            this.chkMergePrint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMergePrint.Location = new System.Drawing.Point(88, 207);
            this.chkMergePrint.Name = "chkMergePrint";
            this.chkMergePrint.Size = new System.Drawing.Size(151, 18);
            this.chkMergePrint.TabIndex = 56;
            this.chkMergePrint.Text = "合并打印(合并后共1单)";
            this.chkMergePrint.UseVisualStyleBackColor = true;
            this.chkMergePrint.CheckedChanged += new System.EventHandler(this.chkMergePrint_CheckedChanged);
            // 
            // btnView
            // 
            this.btnView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnView.Location = new System.Drawing.Point(561, 529);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(82, 26);
            this.btnView.TabIndex = 15;
            this.btnView.Text = "预览结果";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancle.Location = new System.Drawing.Point(758, 529);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(82, 26);
            this.btnCancle.TabIndex = 14;
            this.btnCancle.Text = "取消";
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(661, 529);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(82, 26);
            this.btnOk.TabIndex = 13;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // shipTmpAndLogisticNoView1
            // 
            this.shipTmpAndLogisticNoView1.CurrentShipTemplate = null;
            this.shipTmpAndLogisticNoView1.Location = new System.Drawing.Point(1, 26);
            this.shipTmpAndLogisticNoView1.Name = "shipTmpAndLogisticNoView1";
            this.shipTmpAndLogisticNoView1.Size = new System.Drawing.Size(824, 179);
            this.shipTmpAndLogisticNoView1.TabIndex = 61;
            // 
            // LogisticsPrintSetView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(852, 563);
            this.Controls.Add(this.dgvPrintInfo);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogisticsPrintSetView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置打印信息";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
