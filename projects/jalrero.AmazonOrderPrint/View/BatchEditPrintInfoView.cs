/*
 * Shows a dialog that lists a batch of orders in a read-only grid and lets the user pick print
 * settings in embedded controls, then preview or confirm them. All checks, waybill-number
 * generation, printing and saving go through an IBatchEditPrintInfoPresenter, which must be
 * assigned before the Load event or BindView runs. BindView stores the orders and per-order
 * product text, and Preview, the OK button and the merge checkbox reuse them. Preview and OK both
 * branch on substrings found in the text from Presenter.Check: the 电子面单 branch calls the
 * presenter's print methods, and any other result goes through GetOrder to create waybill numbers.
 * The merge checkbox state is saved to user config and drives the printed-count caption.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;

#endregion

namespace jalrero.AmazonOrderPrint.View
{
    /// <summary>
    /// The form holds no print logic of its own: each button or checkbox handler reads control
    /// state and passes it, with the stored orders, to Presenter.
    /// </summary>
    public class BatchEditPrintInfoView : XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DataGridView dgvPrintInfo;
        private GroupBox groupBox1;
        private Label label1;
        private CheckBox chkMergePrint;
        private Label label3;
        private SimpleButton btnPreview;
        private SimpleButton btnOK;
        private SimpleButton btnCancle;
        /// <summary>
        /// Public so outside code can reach the template and waybill sub-view that the designer
        /// places inside groupBox1.
        /// </summary>
        public ShipTmpAndLogisticNoView ViewShip;
        private Label lblShowInfo;
        private DataGridViewTextBoxColumn sort;
        private DataGridViewTextBoxColumn Id;
        private DataGridViewImageColumn Sys;
        private DataGridViewTextBoxColumn shop;
        private DataGridViewTextBoxColumn orderCode;
        private DataGridViewTextBoxColumn productName;
        private DataGridViewTextBoxColumn buyerNick;
        private DataGridViewTextBoxColumn logisticsPrinter;
        private DataGridViewTextBoxColumn logisticsPrintTmpName;
        private DataGridViewTextBoxColumn logisticsNo;
        private DataGridViewTextBoxColumn isLogisticsPrinted;
        private ChooseSalerView chooseSalerView1;

        /// <summary>
        /// Set by each BindView call, including calls that return early, so later handlers always
        /// act on the most recently bound list, even when it drew no rows.
        /// </summary>
        private IList<Bill_order> _billOrdersList;
        /// <summary>
        /// Maps an order Id to the text shown in the productName column; BindView looks up every
        /// bound order's Id here.
        /// </summary>
        private Dictionary<int, string> _dicInfo;

        #region Constructors

        /// <summary>
        /// The icon is assigned before InitializeComponent, and the designer code never sets Icon,
        /// so it stays in effect.
        /// </summary>
        public BatchEditPrintInfoView()
        {
            Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Standard designer disposal: the component container is released only on explicit
        /// disposal, then the base form cleans up its controls.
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
        /// Designer layout. chkMergePrint.Checked is set to true before its CheckedChanged handler
        /// is attached, so building the form never calls the presenter.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvPrintInfo = new DataGridView();
            this.sort = new DataGridViewTextBoxColumn();
            this.Id = new DataGridViewTextBoxColumn();
            this.Sys = new DataGridViewImageColumn();
            this.shop = new DataGridViewTextBoxColumn();
            this.orderCode = new DataGridViewTextBoxColumn();
            this.productName = new DataGridViewTextBoxColumn();
            this.buyerNick = new DataGridViewTextBoxColumn();
            this.logisticsPrinter = new DataGridViewTextBoxColumn();
            this.logisticsPrintTmpName = new DataGridViewTextBoxColumn();
            this.logisticsNo = new DataGridViewTextBoxColumn();
            this.isLogisticsPrinted = new DataGridViewTextBoxColumn();
            this.groupBox1 = new GroupBox();
            this.ViewShip = new ShipTmpAndLogisticNoView();
            this.label3 = new Label();
            this.chkMergePrint = new CheckBox();
            this.label1 = new Label();
            this.btnPreview = new SimpleButton();
            this.btnOK = new SimpleButton();
            this.btnCancle = new SimpleButton();
            this.lblShowInfo = new Label();
            this.chooseSalerView1 = new ChooseSalerView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvPrintInfo
            // 
            this.dgvPrintInfo.AllowUserToAddRows = false;
            this.dgvPrintInfo.AllowUserToResizeRows = false;
            this.dgvPrintInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvPrintInfo.BackgroundColor = SystemColors.Window;
            this.dgvPrintInfo.BorderStyle = BorderStyle.Fixed3D;
            this.dgvPrintInfo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrintInfo.Columns.AddRange(new DataGridViewColumn[]
            {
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
                this.isLogisticsPrinted
            });
            this.dgvPrintInfo.Location = new Point(10, 30);
            this.dgvPrintInfo.MultiSelect = false;
            this.dgvPrintInfo.Name = "dgvPrintInfo";
            this.dgvPrintInfo.ReadOnly = true;
            this.dgvPrintInfo.RowHeadersVisible = false;
            this.dgvPrintInfo.RowTemplate.Height = 23;
            this.dgvPrintInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintInfo.Size = new Size(914, 189);
            this.dgvPrintInfo.TabIndex = 0;
            // 
            // sort
            // 
            this.sort.HeaderText = "序号";
            this.sort.Name = "sort";
            this.sort.ReadOnly = true;
            this.sort.Resizable = DataGridViewTriState.False;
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
            this.Sys.Resizable = DataGridViewTriState.False;
            this.Sys.Width = 37;
            // 
            // shop
            // 
            this.shop.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Resizable = DataGridViewTriState.False;
            this.shop.SortMode = DataGridViewColumnSortMode.NotSortable;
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
            this.productName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.productName.HeaderText = "商品名称";
            this.productName.Name = "productName";
            this.productName.ReadOnly = true;
            // 
            // buyerNick
            // 
            this.buyerNick.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.buyerNick.HeaderText = "买家昵称";
            this.buyerNick.Name = "buyerNick";
            this.buyerNick.ReadOnly = true;
            this.buyerNick.Resizable = DataGridViewTriState.False;
            this.buyerNick.Width = 80;
            // 
            // logisticsPrinter
            // 
            this.logisticsPrinter.HeaderText = "打印机";
            this.logisticsPrinter.Name = "logisticsPrinter";
            this.logisticsPrinter.ReadOnly = true;
            this.logisticsPrinter.Resizable = DataGridViewTriState.False;
            this.logisticsPrinter.Width = 80;
            // 
            // logisticsPrintTmpName
            // 
            this.logisticsPrintTmpName.HeaderText = "快递模板";
            this.logisticsPrintTmpName.Name = "logisticsPrintTmpName";
            this.logisticsPrintTmpName.ReadOnly = true;
            this.logisticsPrintTmpName.Resizable = DataGridViewTriState.False;
            this.logisticsPrintTmpName.Width = 80;
            // 
            // logisticsNo
            // 
            this.logisticsNo.HeaderText = "运单号";
            this.logisticsNo.Name = "logisticsNo";
            this.logisticsNo.ReadOnly = true;
            this.logisticsNo.Resizable = DataGridViewTriState.False;
            this.logisticsNo.Width = 80;
            // 
            // isLogisticsPrinted
            // 
            this.isLogisticsPrinted.HeaderText = "订单打印状态";
            this.isLogisticsPrinted.Name = "isLogisticsPrinted";
            this.isLogisticsPrinted.ReadOnly = true;
            this.isLogisticsPrinted.Resizable = DataGridViewTriState.False;
            this.isLogisticsPrinted.Width = 104;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.chooseSalerView1);
            this.groupBox1.Controls.Add(this.ViewShip);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.chkMergePrint);
            this.groupBox1.Location = new Point(10, 256);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(914, 294);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // ViewShip
            // 
            this.ViewShip.CurrentShipTemplate = null;
            this.ViewShip.Location = new Point(2, 79);
            this.ViewShip.Name = "ViewShip";
            this.ViewShip.Size = new Size(846, 183);
            this.ViewShip.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.DarkViolet;
            this.label3.Location = new Point(248, 270);
            this.label3.Name = "label3";
            this.label3.Size = new Size(555, 14);
            this.label3.TabIndex = 9;
            this.label3.Text = "当卖家昵称、收货人、收货人地址、运单号完全一致时,可以合并打印。合并后,两个订单的运单号将一致";
            // 
            // chkMergePrint
            // 
            this.chkMergePrint.AutoSize = true;
            this.chkMergePrint.Checked = true;
            this.chkMergePrint.CheckState = CheckState.Checked;
            this.chkMergePrint.Location = new Point(88, 268);
            this.chkMergePrint.Name = "chkMergePrint";
            this.chkMergePrint.Size = new Size(156, 18);
            this.chkMergePrint.TabIndex = 8;
            this.chkMergePrint.Text = "合并打印(合并后共一单)";
            this.chkMergePrint.UseVisualStyleBackColor = true;
            this.chkMergePrint.CheckedChanged += new EventHandler(this.chkMergePrint_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(22, 239);
            this.label1.Name = "label1";
            this.label1.Size = new Size(31, 14);
            this.label1.TabIndex = 3;
            this.label1.Text = "设置";
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnPreview.Location = new Point(614, 560);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new Size(91, 28);
            this.btnPreview.TabIndex = 4;
            this.btnPreview.Text = "预览结果";
            this.btnPreview.Click += new EventHandler(this.btnPreview_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(723, 560);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(91, 28);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancle.Location = new Point(833, 560);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new Size(91, 28);
            this.btnCancle.TabIndex = 4;
            this.btnCancle.Text = "取消";
            this.btnCancle.Click += new EventHandler(this.btnCancle_Click);
            // 
            // lblShowInfo
            // 
            this.lblShowInfo.AutoSize = true;
            this.lblShowInfo.ForeColor = Color.DarkViolet;
            this.lblShowInfo.Location = new Point(9, 8);
            this.lblShowInfo.Margin = new Padding(0);
            this.lblShowInfo.Name = "lblShowInfo";
            this.lblShowInfo.Size = new Size(0, 14);
            this.lblShowInfo.TabIndex = 5;
            // 
            // chooseSalerView1
            // 
            this.chooseSalerView1.Location = new Point(36, 15);
            this.chooseSalerView1.Name = "chooseSalerView1";
            this.chooseSalerView1.Presenter = null;
            this.chooseSalerView1.Size = new Size(716, 67);
            this.chooseSalerView1.TabIndex = 12;
            // 
            // BatchEditPrintInfoView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(934, 597);
            this.Controls.Add(this.lblShowInfo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dgvPrintInfo);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnPreview);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchEditPrintInfoView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "批量设置打印信息";
            this.Load += new EventHandler(this.BatchEditPrintInfoView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        /// <summary>
        /// Must be set before the form loads, because the Load handler and BindView call into it at
        /// once.
        /// </summary>
        public IBatchEditPrintInfoPresenter Presenter { get; set; }

        /// <summary>
        /// Exposes the embedded sender-choice control through its base type, so a caller can wire
        /// it up without the concrete view type.
        /// </summary>
        public XtraUserControl ChooseSalerView1
        {
            get
            {
                return chooseSalerView1;
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch, one row per order. Cells are addressed by column Name,
        /// so renaming a designer column breaks these lookups.
        /// </summary>
        public void BindView(IList<Bill_order> billOrdersList, Dictionary<int, string> dicInfo)
        {
            dgvPrintInfo.Rows.Clear();
            _billOrdersList = billOrdersList;
            _dicInfo = dicInfo;
            // A null or empty order list, or a null or empty info map, leaves the grid cleared but
            // the fields still replaced, and the merge caption is not refreshed.
            if (billOrdersList == null || billOrdersList.Count <= 0)
                return;
            if (dicInfo == null || dicInfo.Count <= 0)
                return;
            foreach (var order in billOrdersList)
            {
                var index = dgvPrintInfo.Rows.Add();
                var dgr = dgvPrintInfo.Rows[index];
                dgr.Cells["Id"].Value = order.Id;
                dgr.Cells["sort"].Value = "";
                // The shop comes back from the presenter, and its Sysid selects the platform icon
                // for the image column.
                var shop = Presenter.GetSysShop(order.Shopid);
                dgr.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                dgr.Cells["shop"].Value = shop.Name;


                dgr.Cells["orderCode"].Value = order.Ordercode;
                // Each order's Id must be a key in dicInfo; a missing key makes the indexer throw
                // KeyNotFoundException partway through the fill.
                dgr.Cells["productName"].Value = dicInfo[order.Id];
                dgr.Cells["buyerNick"].Value = order.Buyernick;
                dgr.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                dgr.Cells["logisticsPrintTmpName"].Value = order.Logisticsprinttmpname;
                dgr.Cells["logisticsNo"].Value = order.Logisticsno;
                // Any nonzero Islogisticsprinted value shows as printed; only 0 shows as not
                // printed.
                dgr.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
            }
            // The sort cells were set to empty strings above and are numbered only after all rows
            // exist.
            SortGridRowHeaderIndex(dgvPrintInfo);
            // Calls the handler directly so the merge or split count caption matches the new list;
            // this also writes the checkbox state back to user config.
            chkMergePrint_CheckedChanged(this,EventArgs.Empty);
        }

        /// <summary>
        /// Writes 1-based display numbers into the sort column, skipping hidden rows. With three
        /// rows and the second hidden, rows one and three get "1" and "2".
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            var iDisplayIndex = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (var i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = iDisplayIndex.ToString();

                        iDisplayIndex++;
                    }
                }
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            Preview();
        }

        /// <summary>
        /// Confirms the batch. The branches that complete set DialogResult.OK and close the form;
        /// an early return leaves the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The text from Check is searched for markers, not shown directly, in this branch.
            var sWarning = Presenter.Check();

            if (sWarning.IndexOf("电子面单") >= 0)
            {
                // A missing sender blocks printing before any presenter print call.
                if (sWarning.IndexOf("请选择发货人") >= 0)
                {
                    MessageBox.Show("请选择发货人","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    return;
                }
                var sEmailName = string.Empty;
                // When a network-account marker is present, the first of four courier markers that
                // matches sets the name. If none of them match, the name stays empty when passed
                // on.
                if (sWarning.IndexOf("网点账号") >= 0)
                {
                    if (sWarning.IndexOf("圆通网点账号") >= 0)
                        sEmailName = "圆通";
                    else if (sWarning.IndexOf("中通网点账号") >= 0)
                    {
                        sEmailName = "中通";
                    }
                    else if (sWarning.IndexOf("申通网点账号") >= 0)
                    {
                        sEmailName = "申通";
                    }
                    else if (sWarning.IndexOf("韵达网点账号") >= 0)
                    {
                        sEmailName = "韵达";
                    }
                    
                    // Unlike Preview, which passes true, the fifth argument here is false.
                    Presenter.LogisticsPrintedViewDzmd(sEmailName,_billOrdersList, chkMergePrint.Checked, false,false,false);
                }
                else
                {
                    // These two flags come only from substrings of the check text and are passed
                    // straight to LogisticsPrintedDzmd.
                    var blShunfeng = false;
                    if (sWarning.IndexOf("顺丰") >= 0)
                    {
                        blShunfeng = true;
                    }
                    var blCaiNiao = false;
                    if (sWarning.IndexOf("CaiNiaoPrint") >= 0)
                    {
                        blCaiNiao = true;
                    }
                    if (blCaiNiao)
                    {
                       // Config value defaults to "true" when unset; only the exact string "true"
                       // selects the CheckIsExit path, and any other value falls through to the
                       // COM-registration check.
                       var useYunCaiNiao=Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig","CaiNiaoPrint","UseYunCaiNiao","true");
                       if (useYunCaiNiao=="true")
                       {
                           // If the presenter reports false, the user is offered an install page
                           // and the method returns without printing or closing.
                           bool isExit = Presenter.CheckIsExit();
                           if (!isExit)
                           {
                               DialogResult result = XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel);
                               if (result == DialogResult.OK)
                               {
                                   Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(@"https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                               }
                               return;
                           }
                           else
                           {
                               Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, blShunfeng, blCaiNiao,
                                false, false, false,
                                5); 
                           }
                       }
                       else
                       {
                           // Looks for the registration of one COM class under the CLSID registry
                           // path; if it is not registered, the user is prompted and the method
                           // returns.
                           var spath = "CLSID\\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\\InprocServer32";
                           var blRegister = ComRegisterState.GetComRegisterState(spath);
                           if (!blRegister)
                           {
                               DialogResult result = XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？", "提示", MessageBoxButtons.OKCancel);
                               if (result == DialogResult.OK)
                               {
                                   Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(@"http://www.taobao.com/market/cainiao/eleprint.php");
                               }
                               return;
                           }
                           else
                           {
                               Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, blShunfeng, blCaiNiao,
                                false, false, false,
                                5); 
                           }
                       }
                    }
                    else
                    {
                        // Every LogisticsPrintedDzmd call in this method passes false as the fifth
                        // argument, while Preview passes true in the same position, and all pass 5
                        // as the last argument.
                        Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, blShunfeng, blCaiNiao,
                                false, false, false,
                                5);
                    }
                }
             
            }
            else
            {
                // GetOrder shows its own message and returns null on any failure, so a return here
                // leaves the dialog open with no save.
                var billList = GetOrder();
                if (billList == null || billList.Count < 1)
                    return;

                // Updates the bills, then saves the print settings; the dialog closes only after
                // both calls.
                Presenter.OnUpdateBill(_billOrdersList);
                Presenter.SavePrintSet();
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Runs the same check and routing as the OK button but stays open, then rebinds the grid
        /// to show the results.
        /// </summary>
        private void Preview()
        {
            var sWarning = Presenter.Check();

            if (sWarning.IndexOf("电子面单") >= 0)
            {
                if (sWarning.IndexOf("请选择发货人") >= 0)
                {
                    MessageBox.Show("请选择发货人","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    return;
                }
                var sEmailName = string.Empty;
                if (sWarning.IndexOf("网点账号") >= 0)
                {
                    if (sWarning.IndexOf("圆通网点账号") >= 0)
                        sEmailName = "圆通";
                    else if (sWarning.IndexOf("中通网点账号") >= 0)
                    {
                        sEmailName = "中通";
                    }
                    else if (sWarning.IndexOf("申通网点账号") >= 0)
                    {
                        sEmailName = "申通";
                    }
                    else if (sWarning.IndexOf("韵达网点账号") >= 0)
                    {
                        sEmailName = "韵达";
                    }
                    // The fifth argument is true here and false in the OK path; the other
                    // arguments match.
                    Presenter.LogisticsPrintedViewDzmd(sEmailName, _billOrdersList, chkMergePrint.Checked, false, true, false);
                }
                else
                {
                    var blShunfeng = false;
                    if (sWarning.IndexOf("顺丰") >= 0)
                    {
                        blShunfeng = true;
                    }
                    var blCaiNiao = false;
                    if (sWarning.IndexOf("CaiNiaoPrint") >= 0)
                    {
                        blCaiNiao = true;
                    }
                    if (blCaiNiao)
                    {
                        var useYunCaiNiao = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", 
                            "CaiNiaoPrint", "UseYunCaiNiao", "true");

                        if (useYunCaiNiao=="true")
                        {
                            bool isExit = Presenter.CheckIsExit();
                            if (!isExit)
                            {
                                DialogResult result = XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel);
                                if (result == DialogResult.OK)
                                {
                                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(@"https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                                }
                            }
                            else
                            {
                                // The fifth argument is true on every LogisticsPrintedDzmd call in
                                // this method.
                                Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, blShunfeng, blCaiNiao,
                                true, false, false,
                                5); 
                            }
                        }
                        else
                        {
                            var spath = "CLSID\\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\\InprocServer32";
                            var blRegister = ComRegisterState.GetComRegisterState(spath);
                            if (!blRegister)
                            {
                                DialogResult result = XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？", "提示", MessageBoxButtons.OKCancel);
                                if (result == DialogResult.OK)
                                {
                                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(@"http://www.taobao.com/market/cainiao/eleprint.php");
                                }
                            }
                            else
                            {
                                Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, blShunfeng, blCaiNiao,
                                true, false, false,
                                5); 
                            }
                        }
                      
                    }
                    else
                    {
                        Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, blShunfeng, blCaiNiao,
                                true, false, false,
                                5);
                    }

                }
               
               // Rebinds with the stored list and map, so any values the presenter wrote into
               // those orders show in the grid.
               BindView(_billOrdersList, _dicInfo);
                
            }
            else
            {
                var billList = GetOrder();
                if (billList == null || billList.Count < 1)
                    return;

                // Shows the flattened list from GetOrder; the dialog then keeps that list as
                // _billOrdersList.
                BindView(billList, _dicInfo);
            }
        }

        /// <summary>
        /// Validates, creates waybill numbers through the presenter, and flattens the result.
        /// Returns null after showing a message, or silently when no groups come back.
        /// </summary>
        private List<Bill_order> GetOrder()
        {
            // Precondition: BindView has run, so _billOrdersList is set. An empty list shows a
            // no-data message.
            if (_billOrdersList.Count < 1)
            {
                XtraMessageBox.Show("无修改数据", "操作提示");
                return null;
            }

            // In this path any non-empty check text blocks the operation, and the user sees it
            // verbatim.
            var swarning = Presenter.Check();
            if (!string.IsNullOrEmpty(swarning))
            {
                XtraMessageBox.Show(swarning, "操作提示");
                return null;
            }
            string sMsg = "";
            // The merge flag is passed in, so the presenter decides how orders are grouped under
            // each key. A non-empty out message aborts the whole operation.
            var dicBillorderList = Presenter.AutoCreateLogisticNo(_billOrdersList, chkMergePrint.Checked, out sMsg);
            if (!string.IsNullOrEmpty(sMsg))
            {
                XtraMessageBox.Show(sMsg, "操作提示");
                return null;
            }
            if (dicBillorderList == null || dicBillorderList.Count < 1)
                return null;
            var billList = new List<Bill_order>();
            // Flattens the groups in the dictionary's enumeration order. A bill that appears in
            // two groups is added twice.
            foreach (var sOrder in dicBillorderList.Keys)
            {
                foreach (var bill in dicBillorderList[sOrder])
                {
                    billList.Add(bill);
                }
            }

            return billList;
        }

        /// <summary>
        /// Closes without setting DialogResult.
        /// </summary>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Restores the saved merge choice. Only a stored value that converts to 1 checks the box;
        /// anything else, including the "0" default, clears it.
        /// </summary>
        private void BatchEditPrintInfoView_Load(object sender, EventArgs e)
        {
            var iChecked =
                Renrafen.CommonUtil.DataConvert.ToInt(Presenter.GetUserConfig("AppConfig", "HasCheckMerge", "HasCheck",
                    "0"));
            // Checked raises CheckedChanged only when the value actually changes. Because the
            // designer starts it checked, a saved 0 triggers the handler here and a saved 1 does
            // not.
            if (iChecked == 1)
            {
                chkMergePrint.Checked = true;
            }
            else
            {
                chkMergePrint.Checked = false;
            }
        }

        /// <summary>
        /// Refreshes the caption with the presenter's total print count for the current merge mode,
        /// then saves the mode back to user config.
        /// </summary>
        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            // The count comes from the presenter for the stored list, so with merge on it reflects
            // grouped prints rather than the row count.
            var iCount= Presenter.GetTotalPrintCount(_billOrdersList, chkMergePrint.Checked);

            if (chkMergePrint.Checked)
            {
                chkMergePrint.Text = "合并打印(合并后共" + iCount + ")单";
            }
                
            else
            {
                chkMergePrint.Text = "拆分打印(拆分后共" + iCount + ")单";
            }

            // Saves "1" or "0", the values the Load handler reads back.
            if (chkMergePrint.Checked)
                Presenter.SaveUserConfig("AppConfig", "HasCheckMerge", "HasCheck", "1");
            else
                Presenter.SaveUserConfig("AppConfig", "HasCheckMerge", "HasCheck", "0");
        }

      
        /// <summary>
        /// Reports that no orders qualified for editing.
        /// </summary>
        public void ShowTips()
        {
            XtraMessageBox.Show("只有待付款、待发货的订单才能修改订单打印信息\r\n由于没有符合条件的数据，因此不予显示!","重要提示");
        }

        /// <summary>
        /// Returns Yes to edit every order or No to edit only unprinted ones, as the prompt text
        /// describes; the caller decides what each answer means.
        /// </summary>
        public DialogResult ShowChoose()
        {
           return XtraMessageBox.Show(
                "当前修改的订单中，存在已打印订单，修改打印信息后，将改变原来的快递公司、运单号等信息。\n您确定要修改全部吗？选择[是]修改全部订单，选择[否]仅修改未打印订单", "操作提示",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        /// <summary>
        /// Sets the info label only for a positive count. Zero or a negative count leaves the
        /// label's earlier text unchanged.
        /// </summary>
        public void Show(int count)
        {
            if (count>0)
            {
                lblShowInfo.Text = "只有待付款、待发货的订单才能修改订单打印信息。有 " + count + " 条订单不符合条件将不予显示";
            }
          
        }


    }
}
