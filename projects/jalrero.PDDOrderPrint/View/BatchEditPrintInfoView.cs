/*
 * Shows a batch of orders in a read-only grid and lets the user preview or confirm their print
 * settings. Work such as checks, waybill numbers, printing and saving is handed to an
 * IBatchEditPrintInfoPresenter. BindView stores the order list and the product-text map, and the
 * Preview and OK paths read them again later. The text returned by Presenter.Check() picks the
 * path: either electronic-waybill printing, or generating logistics numbers and saving. The merge
 * checkbox state is saved to user config every time it changes and read back on Load, and its
 * label shows the order count the presenter reports.
 */
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace jalrero.PDDOrderPrint.View
{
    /// <summary>
    /// 批量修改打印信息
    /// </summary>
    public class BatchEditPrintInfoView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 订单列表
        /// </summary>
        private IList<Bill_order> _billOrdersList;


        /// <summary>
        /// Maps an order Id to the text shown in the product name column. BindView indexes it with
        /// every order's Id, so each order in the bound list needs a key here or the lookup throws.
        /// </summary>
        private Dictionary<int, string> _dicInfo;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dgvPrintInfo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkMergePrint;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancle;
        /// <summary>
        /// Shipping template and logistics number panel, placed inside groupBox1 by
        /// InitializeComponent.
        /// </summary>
        public ShipTmpAndLogisticNoView ViewShip;
        private System.Windows.Forms.Label lblShowInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn sort;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewImageColumn Sys;
        private System.Windows.Forms.DataGridViewTextBoxColumn shop;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn productName;
        private System.Windows.Forms.DataGridViewTextBoxColumn buyerNick;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsPrinter;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsPrintTmpName;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn isLogisticsPrinted;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BatchEditPrintInfoView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
        }

        /// <summary>
        /// Backing field for Presenter. BindView, Load, the checkbox handler and both buttons call
        /// it without a null check, so it must be assigned before the form is shown or bound.
        /// </summary>
        private jalrero.PDDOrderPrint.IPresenter.IBatchEditPrintInfoPresenter _presenter;


        public IBatchEditPrintInfoPresenter Presenter
        {
            get
            {
                return _presenter;
            }

            set
            {
                _presenter = value;
            }
        }


        /// <summary>
        /// Seller chooser inside groupBox1. It is created with a null Presenter of its own.
        /// </summary>
        private ChooseSalerView chooseSalerView1;

        /// <summary>
        /// Exposes the seller chooser only as its base XtraUserControl type.
        /// </summary>
        public DevExpress.XtraEditors.XtraUserControl ChooseSalerView1
        {
            get { return chooseSalerView1; }
        }



        /// <summary>
        /// Clears the grid and stores both arguments before validating them. A null or empty list
        /// or map therefore leaves an empty grid, and the later Preview and OK calls still see what
        /// was stored. On the early returns the merge label is not refreshed. Otherwise the method
        /// adds one row per order in list order, asks the presenter for the shop and platform
        /// image, then numbers the rows and refreshes the merge label.
        /// </summary>
        public void BindView(IList<Bill_order> billOrdersList, Dictionary<int, String> dicInfo)
        {
            this.dgvPrintInfo.Rows.Clear();
            this._billOrdersList = billOrdersList;
            this._dicInfo = dicInfo;
            if (billOrdersList == null || billOrdersList.Count <= 0)
            {
                return;
            }

            if (dicInfo == null || dicInfo.Count <= 0)
            {
                return;
            }


            foreach (Bill_order billOrder in billOrdersList)
            {
                int iRowIndex = this.dgvPrintInfo.Rows.Add();
                DataGridViewRow dgvRow = this.dgvPrintInfo.Rows[iRowIndex];
                dgvRow.Cells["Id"].Value = billOrder.Id;
                // Blank placeholder; SortGridRowHeaderIndex fills the visible row numbers after
                // every row is added.
                dgvRow.Cells["sort"].Value = "";
                Renrafen.ToolBox.DbEntity.Sys_shop shop = Presenter.GetSysShop(billOrder.Shopid);
                dgvRow.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                dgvRow.Cells["shop"].Value = shop.Name;
                dgvRow.Cells["orderCode"].Value = billOrder.Ordercode;
                // Throws KeyNotFoundException if dicInfo has no entry for this order Id.
                dgvRow.Cells["productName"].Value = dicInfo[billOrder.Id];
                dgvRow.Cells["buyerNick"].Value = billOrder.Buyernick;
                dgvRow.Cells["logisticsPrinter"].Value = billOrder.Logisticsprinter;
                dgvRow.Cells["logisticsPrintTmpName"].Value = billOrder.Logisticsprinttmpname;
                dgvRow.Cells["logisticsNo"].Value = billOrder.Logisticsno;
                // Only 0 counts as not printed; any other value shows as printed.
                dgvRow.Cells["isLogisticsPrinted"].Value = (billOrder.Islogisticsprinted == 0) ? "未打印" : "已打印";
            }
            SortGridRowHeaderIndex(this.dgvPrintInfo);
            // Calls the checkbox handler directly so the count in the label matches the newly
            // bound orders. This also writes the current merge flag back to user config.
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes 1-based numbers into the sort cell of visible rows only. For example, rows
        /// visible, hidden, visible get "1", unchanged, "2". Hidden rows keep whatever value they
        /// already had.
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {

            int i = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int j = 0; j < dgvGrid.Rows.Count; j++)
                {
                    if (dgvGrid.Rows[j].Visible)
                    {
                        dgvGrid.Rows[j].Cells["sort"].Value = i.ToString();
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            Preview();
        }

        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {

            // The check message is matched by substring, so its wording decides every branch
            // below.
            String msg = Presenter.Check();
            #region MyRegion
            // Electronic-waybill path. A missing sender is the only case here that returns early
            // and keeps the form open.
            if (msg.IndexOf("电子面单") >= 0)
            {
                if (msg.IndexOf("请选择发货人") >= 0)
                {
                    MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The first matching branch-account phrase picks the printer label. If none of the
                // four phrases is present the label stays empty and is passed as is.
                string printer = string.Empty;

                if (msg.IndexOf("网点账号") >= 0)
                {
                    if (msg.IndexOf("圆通网点账号") >= 0)
                    {
                        printer = "圆通";
                    }
                    else if (msg.IndexOf("中通网点账号") >= 0)
                    {
                        printer = "中通";
                    }
                    else if (msg.IndexOf("申通网点账号") >= 0)
                    {
                        printer = "申通";
                    }
                    else if (msg.IndexOf("韵达网点账号") >= 0)
                    {
                        printer = "韵达";
                    }

                    // All trailing flags are false here; Preview passes true in the fifth position
                    // of this call.
                    Presenter.LogisticsPrintedViewDzmd(printer, _billOrdersList, chkMergePrint.Checked, false, false, false);
                }
                else
                {
                    // A particular courier name in the message sets the SF electronic-sheet flag
                    // that is passed on to LogisticsPrintedDzmd.
                    bool bSFEleSheet = false;
                    if (msg.IndexOf("顺丰") >= 0)
                    {
                        bSFEleSheet = true;
                    }
                    bool bCaiNiaoPrint = false;
                    if (msg.IndexOf("CaiNiaoPrint") >= 0)
                    {
                        bCaiNiaoPrint = true;
                    }
                    if (bCaiNiaoPrint)
                    {
                        // The user setting defaults to "true" when absent. It decides whether the
                        // presenter's running-component check or a COM registration lookup gates
                        // printing.
                        if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true") == "true")
                        {
                            // When the check fails, the user is only offered a page in the default
                            // browser and nothing is printed. Control still reaches the close at
                            // the end of the method.
                            if (!Presenter.CheckIsExit())
                            {
                                if (DevExpress.XtraEditors.XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示",
                                    MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(
                                        "https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                                }
                            }
                            else
                            {
                                Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, bSFEleSheet, bCaiNiaoPrint,
                                    false, false, false, 26);
                            }
                        }
                        else
                        {
                            // Looks up the InprocServer32 registration of a COM class. If it is
                            // not registered, the user is offered an install page and nothing is
                            // printed.
                            if (!jalrero.PDDOrderPrint.Common.ComRegisterState.GetComRegisterState(
                                "CLSID\\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\\InprocServer32"))
                            {
                                if (DevExpress.XtraEditors.XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？", "提示",
                                    MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(
                                        "http://www.taobao.com/market/cainiao/eleprint.php");
                                }
                            }
                            else
                            {
                                Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, bSFEleSheet, bCaiNiaoPrint,
                                    false, false, false, 26);
                            }
                        }
                    }
                    else
                    {
                        // Without the component marker, printing goes straight through with
                        // whichever SF flag was set above.
                        Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, bSFEleSheet, bCaiNiaoPrint,
                            false, false, false, 26);
                    }
                }
            }
            else
            {
                // Non-waybill path: GetOrder shows its own message on failure, and a null or empty
                // result leaves the form open.
                var billOrderList = GetOrder();
                if (billOrderList == null || billOrderList.Count < 1)
                {
                    return;
                }
                // Sends the stored order list, not the flattened result of GetOrder, to the
                // presenter, then saves the print settings.
                Presenter.OnUpdateBill(_billOrdersList);
                Presenter.SavePrintSet();

            }
            #endregion
            
            // Reached by every waybill path except the missing-sender return, and by a successful
            // non-waybill path.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Follows the same branching as btnOK_Click but passes the preview flag as true, never
        /// closes the form, and rebinds the grid to show the result.
        /// </summary>
        private void Preview()
        {
            String msg = Presenter.Check();
            if (msg.IndexOf("电子面单") >= 0)
            {
                if (msg.IndexOf("请选择发货人") >= 0)
                {
                    MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                string printer = string.Empty;

                if (msg.IndexOf("网点账号") >= 0)
                {
                    if (msg.IndexOf("圆通网点账号") >= 0)
                    {
                        printer = "圆通";
                    }
                    else if (msg.IndexOf("中通网点账号") >= 0)
                    {
                        printer = "中通";
                    }
                    else if (msg.IndexOf("申通网点账号") >= 0)
                    {
                        printer = "申通";
                    }
                    else if (msg.IndexOf("韵达网点账号") >= 0)
                    {
                        printer = "韵达";
                    }

                    Presenter.LogisticsPrintedViewDzmd(printer, _billOrdersList, chkMergePrint.Checked, false, true, false);
                }
                else
                {
                    bool bSFEleSheet = false;
                    if (msg.IndexOf("顺丰") >= 0)
                    {
                        bSFEleSheet = true;
                    }
                    bool bCaiNiaoPrint = false;
                    if (msg.IndexOf("CaiNiaoPrint") >= 0)
                    {
                        bCaiNiaoPrint = true;
                    }
                    if (bCaiNiaoPrint)
                    {
                        if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true") == "true")
                        {
                            if (!Presenter.CheckIsExit())
                            {
                                if (DevExpress.XtraEditors.XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示",
                                    MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(
                                        "https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                                }
                            }
                            else
                            {
                                Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, bSFEleSheet, bCaiNiaoPrint,
                                    true, false, false, 26);
                            }
                        }
                        else
                        {
                            if (!jalrero.PDDOrderPrint.Common.ComRegisterState.GetComRegisterState(
                                "CLSID\\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\\InprocServer32"))
                            {
                                if (DevExpress.XtraEditors.XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？", "提示",
                                    MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(
                                        "http://www.taobao.com/market/cainiao/eleprint.php");
                                }
                            }
                            else
                            {
                                Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, bSFEleSheet, bCaiNiaoPrint,
                                    true, false, false, 26);
                            }
                        }
                    }
                    else
                    {
                        Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, bSFEleSheet, bCaiNiaoPrint,
                            true, false, false, 26);
                    }


                }
                // Rebinding with the stored list redraws the rows with whatever values the print
                // call left on those orders.
                BindView(_billOrdersList, _dicInfo);


            }
            else
            {
                var billOrderList = GetOrder();
                if (billOrderList == null || billOrderList.Count < 1)
                {
                    return;
                }
                // BindView also replaces _billOrdersList with this flattened list, so a later OK
                // or Preview works on it.
                BindView(billOrderList, _dicInfo);
            }

                  
         
        }


        /// <summary>
        /// Returns null after showing a message in three cases: no stored orders, a non-empty
        /// Check() result, or a non-empty tip from AutoCreateLogisticNo. It also returns null, with
        /// no message, for an empty result. Otherwise it flattens the groups of orders keyed by
        /// logistics number into one list.
        /// </summary>
        private List<Bill_order> GetOrder()
        {
            if (_billOrdersList == null || _billOrdersList.Count <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("无修改数据", "操作提示");
                return null;
            }
            else
            {
                String message = Presenter.Check();
                if (!string.IsNullOrEmpty(message))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(message, "操作提示");
                    return null;
                }
                else
                {
                    var tips = "";
                    var logisticsNoDic = new Dictionary<string, IList<Bill_order>>();
                    logisticsNoDic = Presenter.AutoCreateLogisticNo(_billOrdersList, chkMergePrint.Checked, out tips);
                    if (!string.IsNullOrEmpty(tips))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(tips, "操作提示");
                        return null;
                    }
                    if (logisticsNoDic == null || logisticsNoDic.Count < 1)
                    {
                        return null;
                    }
                    else
                    {
                        var billOrderList = new List<Bill_order>();
                        // Concatenates groups in the dictionary's key enumeration order. For
                        // example, A→[o1, o2] and B→[o3] gives [o1, o2, o3].
                        foreach (string key in logisticsNoDic.Keys)
                        {
                            foreach (var billOrder in logisticsNoDic[key])
                            {
                                billOrderList.Add(billOrder);
                            }
                        }
                        return billOrderList;
                    }
                }
            }
        }
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BatchEditPrintInfoView_Load(object sender, EventArgs e)
        {
            // A stored value of 1 checks the box; any other value, including the default "0",
            // unchecks it. The designer starts the box checked, so loading a 0 changes the state
            // and fires the handler.
            if (DataConvert.ToInt(Presenter.GetUserConfig("AppConfig", "HasCheckMerge", "HasCheck", "0")) == 1)
            {
                this.chkMergePrint.Checked = true;
            }
            else
            {
                this.chkMergePrint.Checked = false;
            }
        }

        /// <summary>
        /// Asks the presenter for the order count under the current merge mode and puts it in the
        /// label. For example, checked with a count of 3 shows "合并打印(合并后共3)单". It then stores 1 or
        /// 0 under the same config key that Load reads.
        /// </summary>
        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            int totalcount = Presenter.GetTotalPrintCount(_billOrdersList, chkMergePrint.Checked);
            if (chkMergePrint.Checked)
            {
                chkMergePrint.Text = "合并打印(合并后共" + totalcount.ToString() + ")单";
            }
            else
            {
                chkMergePrint.Text = "拆分打印(拆分后共" + totalcount.ToString() + ")单";
            }

            if (chkMergePrint.Checked)
            {
                Presenter.SaveUserConfig("AppConfig", "HasCheckMerge", "HasCheck", "1");
            }
            else
            {
                Presenter.SaveUserConfig("AppConfig", "HasCheckMerge", "HasCheck", "0");
            }
        }

        /// <summary>
        /// 提示
        /// </summary>
        public void ShowTips()
        {
            // Fixed message explaining that no qualifying orders are left to show.
            DevExpress.XtraEditors.XtraMessageBox.Show("只有待付款、待发货的订单才能修改订单打印信息\r\n由于没有符合条件的数据，因此不予显示!", "重要提示");
        }
       /// <summary>
       /// Returns the user's Yes or No. Per the message text, Yes means changing all orders and No
       /// means changing only unprinted ones; acting on it is left to the caller.
       /// </summary>
       public DialogResult ShowChoose()
        {
            return DevExpress.XtraEditors.XtraMessageBox.Show("当前修改的订单中，存在已打印订单，修改打印信息后，将改变原来的快递公司、运单号等信息。\n您确定要修改全部吗？选择[是]修改全部订单，选择[否]仅修改未打印订单", "操作提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        /// <summary>
        /// Updates the info label only for a positive count. Zero or less leaves the label's
        /// current text.
        /// </summary>
        public void Show(int count)
        {
            if (count > 0)
            {
                lblShowInfo.Text = "只有待付款、待发货的订单才能修改订单打印信息。有 " + count.ToString() + " 条订单不符合条件将不予显示";
            }
        }

        /// <summary>
        /// Disposes the designer component container when disposing, then defers to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column Name values set here are the keys BindView uses with Cells[...], so renaming
        /// a column breaks the binding. The Id column is hidden, the grid is read-only with no
        /// user-added rows, and the three buttons, the checkbox and Load are wired to the handlers
        /// above.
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
            this.logisticsPrinter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsPrintTmpName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isLogisticsPrinted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ViewShip = new ShipTmpAndLogisticNoView();
            this.label3 = new System.Windows.Forms.Label();
            this.chkMergePrint = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.lblShowInfo = new System.Windows.Forms.Label();
            this.chooseSalerView1 = new ChooseSalerView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvPrintInfo
            // 
            this.dgvPrintInfo.AllowUserToAddRows = false;
            this.dgvPrintInfo.AllowUserToResizeRows = false;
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
            this.logisticsPrinter,
            this.logisticsPrintTmpName,
            this.logisticsNo,
            this.isLogisticsPrinted});
            this.dgvPrintInfo.Location = new System.Drawing.Point(10, 30);
            this.dgvPrintInfo.MultiSelect = false;
            this.dgvPrintInfo.Name = "dgvPrintInfo";
            this.dgvPrintInfo.ReadOnly = true;
            this.dgvPrintInfo.RowHeadersVisible = false;
            this.dgvPrintInfo.RowTemplate.Height = 23;
            this.dgvPrintInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintInfo.Size = new System.Drawing.Size(914, 189);
            this.dgvPrintInfo.TabIndex = 0;
            // 
            // sort
            // 
            this.sort.HeaderText = "序号";
            this.sort.Name = "sort";
            this.sort.ReadOnly = true;
            this.sort.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sort.Width = 56;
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
            this.Sys.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Sys.Width = 37;
            // 
            // shop
            // 
            this.shop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.shop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.shop.Width = 37;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            this.orderCode.Width = 80;
            // 
            // productName
            // 
            this.productName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productName.HeaderText = "商品名称";
            this.productName.Name = "productName";
            this.productName.ReadOnly = true;
            // 
            // buyerNick
            // 
            this.buyerNick.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.buyerNick.HeaderText = "买家昵称";
            this.buyerNick.Name = "buyerNick";
            this.buyerNick.ReadOnly = true;
            this.buyerNick.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.buyerNick.Width = 80;
            // 
            // logisticsPrinter
            // 
            this.logisticsPrinter.HeaderText = "打印机";
            this.logisticsPrinter.Name = "logisticsPrinter";
            this.logisticsPrinter.ReadOnly = true;
            this.logisticsPrinter.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.logisticsPrinter.Width = 80;
            // 
            // logisticsPrintTmpName
            // 
            this.logisticsPrintTmpName.HeaderText = "快递模板";
            this.logisticsPrintTmpName.Name = "logisticsPrintTmpName";
            this.logisticsPrintTmpName.ReadOnly = true;
            this.logisticsPrintTmpName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.logisticsPrintTmpName.Width = 80;
            // 
            // logisticsNo
            // 
            this.logisticsNo.HeaderText = "运单号";
            this.logisticsNo.Name = "logisticsNo";
            this.logisticsNo.ReadOnly = true;
            this.logisticsNo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.logisticsNo.Width = 80;
            // 
            // isLogisticsPrinted
            // 
            this.isLogisticsPrinted.HeaderText = "订单打印状态";
            this.isLogisticsPrinted.Name = "isLogisticsPrinted";
            this.isLogisticsPrinted.ReadOnly = true;
            this.isLogisticsPrinted.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.isLogisticsPrinted.Width = 104;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.chooseSalerView1);
            this.groupBox1.Controls.Add(this.ViewShip);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.chkMergePrint);
            this.groupBox1.Location = new System.Drawing.Point(10, 235);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(914, 309);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // ViewShip
            // 
            this.ViewShip.CurrentShipTemplate = null;
            this.ViewShip.Location = new System.Drawing.Point(2, 97);
            this.ViewShip.Name = "ViewShip";
            this.ViewShip.Size = new System.Drawing.Size(906, 183);
            this.ViewShip.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DarkViolet;
            this.label3.Location = new System.Drawing.Point(248, 283);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(555, 14);
            this.label3.TabIndex = 9;
            this.label3.Text = "当卖家昵称、收货人、收货人地址、运单号完全一致时,可以合并打印。合并后,两个订单的运单号将一致";
            // 
            // chkMergePrint
            // 
            this.chkMergePrint.AutoSize = true;
            this.chkMergePrint.Checked = true;
            this.chkMergePrint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMergePrint.Location = new System.Drawing.Point(88, 281);
            this.chkMergePrint.Name = "chkMergePrint";
            this.chkMergePrint.Size = new System.Drawing.Size(156, 18);
            this.chkMergePrint.TabIndex = 8;
            this.chkMergePrint.Text = "合并打印(合并后共一单)";
            this.chkMergePrint.UseVisualStyleBackColor = true;
            this.chkMergePrint.CheckedChanged += new System.EventHandler(this.chkMergePrint_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 247);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 14);
            this.label1.TabIndex = 3;
            this.label1.Text = "设置";
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreview.Location = new System.Drawing.Point(614, 563);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(91, 28);
            this.btnPreview.TabIndex = 4;
            this.btnPreview.Text = "预览结果";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(723, 563);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(91, 28);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancle.Location = new System.Drawing.Point(833, 563);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(91, 28);
            this.btnCancle.TabIndex = 4;
            this.btnCancle.Text = "取消";
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // lblShowInfo
            // 
            this.lblShowInfo.AutoSize = true;
            this.lblShowInfo.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblShowInfo.Location = new System.Drawing.Point(9, 8);
            this.lblShowInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblShowInfo.Name = "lblShowInfo";
            this.lblShowInfo.Size = new System.Drawing.Size(0, 14);
            this.lblShowInfo.TabIndex = 5;
            // 
            // chooseSalerView1
            // 
            this.chooseSalerView1.Location = new System.Drawing.Point(36, 37);
            this.chooseSalerView1.Name = "chooseSalerView1";
            this.chooseSalerView1.Presenter = null;
            this.chooseSalerView1.Size = new System.Drawing.Size(716, 67);
            this.chooseSalerView1.TabIndex = 61;
            // 
            // BatchEditPrintInfoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(934, 600);
            this.Controls.Add(this.lblShowInfo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dgvPrintInfo);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnPreview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchEditPrintInfoView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量设置打印信息";
            this.Load += new System.EventHandler(this.BatchEditPrintInfoView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
