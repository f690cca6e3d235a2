/*
 * Shows a batch of orders in a grid and drives printing of shipping labels, then delivery notes,
 * on one printer, handing all lookups, validation and printing to the object in Presenter.
 * InitView fills the grid and keeps the order list in _billOrderList. Every print, preview and
 * view-switch call passes that list back to the presenter, together with the merge checkbox state.
 * Button enabling sets the order of work: after InitView only the label buttons work, and a
 * finished label print turns them off and turns the delivery-note buttons on. The label handlers
 * search the combined validation message for marker substrings to choose between plain and
 * electronic waybill printing, and RefDataGrid lets the presenter write assigned carriers and
 * waybill numbers back into the rows.
 */
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.Common;
using Renrafen.CommonUtil;
using System.Collections;
using jalrero.AmazonOrderPrint.IPresenter;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.AmazonOrderPrint.View
{
    /// <summary>
    /// 套打快递单和发货单（单台打印机）
    /// </summary>
    public class DeliveryAndLogisticsSinglePrintView : XtraForm
    {
        #region 字段
        /// <summary>
        /// Orders currently shown in the grid; set only by InitView when it gets a non-empty list,
        /// and passed unchanged to every presenter print call.
        /// </summary>
        private IList<Bill_order> _billOrderList;

        #endregion

        /// <summary>
        /// Releases the designer container's components only on an explicit dispose, then lets the
        /// base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkMergePrint = new System.Windows.Forms.CheckBox();
            this.chooseSalerView1 = new jalrero.AmazonOrderPrint.View.ChooseSalerView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.shipTmpAndLogisticNoView1 = new jalrero.AmazonOrderPrint.View.ShipTmpAndLogisticNoView();
            this.btnPrintDeliveryView = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrintDelivery = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.choosePrinterAndTmpView1 = new jalrero.AmazonOrderPrint.View.ChoosePrinterAndTmpView();
            this.btnPrintLogisticsView = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrintLogistics = new DevExpress.XtraEditors.SimpleButton();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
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
            this.isDeliveryPrinted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.chkMergePrint);
            this.groupBox1.Controls.Add(this.chooseSalerView1);
            this.groupBox1.Location = new System.Drawing.Point(10, 198);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(831, 112);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本打印设置";
            this.groupBox1.UseCompatibleTextRendering = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DarkViolet;
            this.label3.Location = new System.Drawing.Point(247, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(519, 14);
            this.label3.TabIndex = 60;
            this.label3.Text = "当收货人、收货人地址、收货人手机完全一致时,可以合并打印。合并后,两个订单的运单号将一致";
            // 
            // chkMergePrint
            // 
            this.chkMergePrint.AutoSize = true;
            this.chkMergePrint.Checked = true;
            this.chkMergePrint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMergePrint.Location = new System.Drawing.Point(90, 83);
            this.chkMergePrint.Name = "chkMergePrint";
            this.chkMergePrint.Size = new System.Drawing.Size(151, 18);
            this.chkMergePrint.TabIndex = 59;
            this.chkMergePrint.Text = "合并打印(合并后共1单)";
            this.chkMergePrint.UseVisualStyleBackColor = true;
            this.chkMergePrint.CheckedChanged += new System.EventHandler(this.chkMergePrint_CheckedChanged);
            // 
            // chooseSalerView1
            // 
            this.chooseSalerView1.Location = new System.Drawing.Point(37, 14);
            this.chooseSalerView1.Name = "chooseSalerView1";
            this.chooseSalerView1.Presenter = null;
            this.chooseSalerView1.Size = new System.Drawing.Size(716, 67);
            this.chooseSalerView1.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.shipTmpAndLogisticNoView1);
            this.groupBox2.Location = new System.Drawing.Point(10, 314);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(831, 210);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "快递单打印设置";
            this.groupBox2.UseCompatibleTextRendering = true;
            // 
            // shipTmpAndLogisticNoView1
            // 
            this.shipTmpAndLogisticNoView1.CurrentShipTemplate = null;
            this.shipTmpAndLogisticNoView1.Location = new System.Drawing.Point(6, 18);
            this.shipTmpAndLogisticNoView1.Name = "shipTmpAndLogisticNoView1";
            this.shipTmpAndLogisticNoView1.Size = new System.Drawing.Size(819, 185);
            this.shipTmpAndLogisticNoView1.TabIndex = 67;
            // 
            // btnPrintDeliveryView
            // 
            this.btnPrintDeliveryView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintDeliveryView.Location = new System.Drawing.Point(561, 624);
            this.btnPrintDeliveryView.Name = "btnPrintDeliveryView";
            this.btnPrintDeliveryView.Size = new System.Drawing.Size(82, 26);
            this.btnPrintDeliveryView.TabIndex = 19;
            this.btnPrintDeliveryView.Text = "发货单预览";
            this.btnPrintDeliveryView.Click += new System.EventHandler(this.btnPrintDeliveryView_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancle.Location = new System.Drawing.Point(756, 624);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(82, 26);
            this.btnCancle.TabIndex = 18;
            this.btnCancle.Text = "取消";
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnPrintDelivery
            // 
            this.btnPrintDelivery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintDelivery.Location = new System.Drawing.Point(660, 624);
            this.btnPrintDelivery.Name = "btnPrintDelivery";
            this.btnPrintDelivery.Size = new System.Drawing.Size(82, 26);
            this.btnPrintDelivery.TabIndex = 17;
            this.btnPrintDelivery.Text = "打印发货单";
            this.btnPrintDelivery.Click += new System.EventHandler(this.btnPrintDelivery_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.choosePrinterAndTmpView1);
            this.groupBox3.Location = new System.Drawing.Point(10, 525);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(831, 91);
            this.groupBox3.TabIndex = 21;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "发货单打印设置";
            this.groupBox3.UseCompatibleTextRendering = true;
            // 
            // choosePrinterAndTmpView1
            // 
            this.choosePrinterAndTmpView1.Location = new System.Drawing.Point(6, 18);
            this.choosePrinterAndTmpView1.Name = "choosePrinterAndTmpView1";
            this.choosePrinterAndTmpView1.Presenter = null;
            this.choosePrinterAndTmpView1.Size = new System.Drawing.Size(690, 70);
            this.choosePrinterAndTmpView1.TabIndex = 0;
            // 
            // btnPrintLogisticsView
            // 
            this.btnPrintLogisticsView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintLogisticsView.Location = new System.Drawing.Point(345, 624);
            this.btnPrintLogisticsView.Name = "btnPrintLogisticsView";
            this.btnPrintLogisticsView.Size = new System.Drawing.Size(82, 26);
            this.btnPrintLogisticsView.TabIndex = 22;
            this.btnPrintLogisticsView.Text = "快递单预览";
            this.btnPrintLogisticsView.Click += new System.EventHandler(this.btnPrintLogisticsView_Click);
            // 
            // btnPrintLogistics
            // 
            this.btnPrintLogistics.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintLogistics.Location = new System.Drawing.Point(453, 624);
            this.btnPrintLogistics.Name = "btnPrintLogistics";
            this.btnPrintLogistics.Size = new System.Drawing.Size(82, 26);
            this.btnPrintLogistics.TabIndex = 23;
            this.btnPrintLogistics.Text = "打印快递单";
            this.btnPrintLogistics.Click += new System.EventHandler(this.btnPrintLogistics_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(10, 632);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(175, 14);
            this.linkLabel1.TabIndex = 24;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "切换到多台打印机同时打印模式";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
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
            this.isLogisticsPrinted,
            this.isDeliveryPrinted});
            this.dgvPrintInfo.Location = new System.Drawing.Point(10, 8);
            this.dgvPrintInfo.MultiSelect = false;
            this.dgvPrintInfo.Name = "dgvPrintInfo";
            this.dgvPrintInfo.ReadOnly = true;
            this.dgvPrintInfo.RowHeadersVisible = false;
            this.dgvPrintInfo.RowTemplate.Height = 23;
            this.dgvPrintInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintInfo.Size = new System.Drawing.Size(831, 186);
            this.dgvPrintInfo.TabIndex = 25;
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
            this.Sys.Width = 45;
            // 
            // shop
            // 
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.shop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.shop.Width = 60;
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
            this.isLogisticsPrinted.HeaderText = "快递单";
            this.isLogisticsPrinted.Name = "isLogisticsPrinted";
            this.isLogisticsPrinted.ReadOnly = true;
            this.isLogisticsPrinted.Width = 75;
            // 
            // isDeliveryPrinted
            // 
            this.isDeliveryPrinted.HeaderText = "发货单";
            this.isDeliveryPrinted.Name = "isDeliveryPrinted";
            this.isDeliveryPrinted.ReadOnly = true;
            this.isDeliveryPrinted.Width = 75;
            // 
            // DeliveryAndLogisticsSinglePrintView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(852, 662);
            this.Controls.Add(this.dgvPrintInfo);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.btnPrintLogistics);
            this.Controls.Add(this.btnPrintLogisticsView);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnPrintDeliveryView);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnPrintDelivery);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeliveryAndLogisticsSinglePrintView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "套打快递单和发货单（单台打印机）";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Designer container; InitializeComponent never assigns it, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private ChooseSalerView chooseSalerView1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkMergePrint;
        private System.Windows.Forms.GroupBox groupBox2;
        private ShipTmpAndLogisticNoView shipTmpAndLogisticNoView1;
        private DevExpress.XtraEditors.SimpleButton btnPrintDeliveryView;
        private DevExpress.XtraEditors.SimpleButton btnCancle;
        private DevExpress.XtraEditors.SimpleButton btnPrintDelivery;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.SimpleButton btnPrintLogisticsView;
        private DevExpress.XtraEditors.SimpleButton btnPrintLogistics;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.DataGridView dgvPrintInfo;
        private ChoosePrinterAndTmpView choosePrinterAndTmpView1;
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
        private System.Windows.Forms.DataGridViewTextBoxColumn isDeliveryPrinted;

        #endregion

        /// <summary>
        /// 构造方法
        /// </summary>
        public DeliveryAndLogisticsSinglePrintView()
        {
            // Must run first, because every later line and handler reads the controls it creates.
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }

        #region 屬性
        /// <summary>
        /// Must be assigned before InitView is called, because filling the grid, the merge count
        /// and every button handler call through it.
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }

        /// <summary>
        /// 初始化view
        /// </summary>
        /// <param name="billOrderList"></param>
        public void InitView(IList<Bill_order> billOrderList)
        {
            // Clearing first makes a repeated call replace the rows rather than append them; with
            // null or empty input the grid stays empty, while _billOrderList and the button states
            // keep their previous values.
            dgvPrintInfo.Rows.Clear();
            if (billOrderList == null || billOrderList.Count <= 0)
            {
                return;
            }
            _billOrderList = billOrderList;
            foreach (Bill_order order in billOrderList)
            {
                // Rows.Add() appends a blank row and returns its index, which is then used to fill
                // that row's cells by column name.
                int index = dgvPrintInfo.Rows.Add();
                DataGridViewRow r = dgvPrintInfo.Rows[index];
                r.Cells["Id"].Value = order.Id;
                // Placeholder only; the real sequence numbers are written by
                // SortGridRowHeaderIndex once all rows exist.
                r.Cells["sort"].Value = "";
                // The shop lookup may return null, in which case the platform image and shop name
                // cells stay empty.
                Sys_shop sy = Presenter.GetShopById(order.Shopid);
                if (sy != null)
                {
                    r.Cells["Sys"].Value = Presenter.GetSysImg(sy.Sysid);
                    r.Cells["shop"].Value = sy.Name;
                }

                r.Cells["orderCode"].Value = order.Ordercode;
                r.Cells["productName"].Value = order.Productname;
                r.Cells["buyerNick"].Value = order.Buyernick;
                r.Cells["logisticsCompanyId"].Value = order.Logisticscompanyid;

                r.Cells["logisticsCompany"].Value = order.Logisticscompany;
                r.Cells["logisticsNo"].Value = order.Logisticsno;

                // Only a flag value of exactly 1 counts as printed; 0 or any other value shows as
                // not printed.
                r.Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 1) ? "已打印" : "未打印";
                r.Cells["isDeliveryPrinted"].Value = (order.Isdeliveryprinted == 1) ? "已打印" : "未打印";

            }
            SortGridRowHeaderIndex(dgvPrintInfo);
            // Resets the workflow for the new list: label print and preview on, delivery-note
            // buttons off until a label print completes.
            btnPrintLogistics.Enabled = true;
            btnPrintLogisticsView.Enabled = true;
            btnPrintDeliveryView.Enabled = false;
            btnPrintDelivery.Enabled = false;
            // Refreshes the checkbox caption with the count for the list just loaded.
            MergerPrintChange();
        }

        #endregion

        #region 方法

        private void MergerPrintChange()
        {
            // The presenter computes how many print jobs the list makes in merge or split mode;
            // for a count of 3 with the box checked, the caption becomes "合并打印(合并后共3单)".
            int count = Presenter.GetTotalPrintCount(_billOrderList, chkMergePrint.Checked);
            if (chkMergePrint.Checked)
            {
                chkMergePrint.Text = "合并打印(合并后共" + count + "单)";
            }
            else
            {
                chkMergePrint.Text = "拆分打印(拆分后共" + count + "单)";
            }

        }
        /// <summary>
        /// 序号自动序号重排列
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbers only visible rows, starting at 1; for three rows with the second hidden, the
            // first gets "1", the second keeps its old value and the third gets "2".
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
        /// 检查快递公司是否发货人输入正确
        /// </summary>
        /// <returns></returns>
        private string CheckLogistics()
        {
            // The two check messages are concatenated, so an empty result means both checks
            // passed; the handlers search this text for fixed substrings, so the presenter's
            // message wording acts as part of the contract.
            string strMsg = string.Empty;

            strMsg += Presenter.CheckSaler();
            strMsg += Presenter.CheckShipTmpAndLogisticNo();

            return strMsg;
        }

        /// <summary>
        /// 检查发货单是否选择相应信息
        /// </summary>
        /// <returns></returns>
        private string CheckDelivery()
        {
            // Same pattern as CheckLogistics but checks the printer and template choice instead of
            // the label template and starting waybill number.
            string strMsg = string.Empty;

            strMsg += Presenter.CheckSaler();
            strMsg += Presenter.CheckPrinterAndTmp();

            return strMsg;
        }

        /// <summary>
        /// Public so other code can show an information dialog through this form.
        /// </summary>
        public void ShowMsg(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Exposes the embedded sub-view outside the form as an XtraUserControl; the two accessors
        /// below do the same for the other embedded sub-views.
        /// </summary>
        public XtraUserControl ShipTmpAndLogisticNoView
        {
            get { return shipTmpAndLogisticNoView1; }
        }
        public XtraUserControl ChooseSalerView1
        {
            get { return chooseSalerView1; }
        }
        public XtraUserControl ChoosePrinterAndTmpView1
        {
            get { return choosePrinterAndTmpView1; }
        }
        #endregion

        #region 事件
        /// <summary>
        /// 打印快递单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintLogistics_Click(object sender, EventArgs e)
        {
            // A missing sender blocks printing outright, before any other marker in the message is
            // considered.
            string checkResult = CheckLogistics();
            if (checkResult.IndexOf("请选择发货人") >= 0)
            {
                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // A starting waybill number that breaks the carrier's rule is only a warning;
            // answering Yes continues with the same message text, which still drives the routing
            // below.
            if (!string.IsNullOrEmpty(checkResult) && checkResult.IndexOf("起始运单号不符合快递公司规则") >= 0)
            {
                checkResult = checkResult + "，您是否要继续打印快递单";
                if (MessageBox.Show(checkResult, "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }

            // Only messages carrying the electronic waybill marker take the branches below;
            // everything else goes to the plain LogisticsPrinted call.
            if (checkResult.IndexOf("电子面单") >= 0)//有电子面单
            {
                // User setting that picks the print routine: the default "ByShop" calls
                // LogisticsPrintedDzmd, and any other stored value calls TMSPrint.
                string tmpPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");

                bool isSf = false;//申通、顺丰不支持多个平台在一起打印，所以要区分出来
                if (checkResult.IndexOf("顺丰") >= 0)
                {
                    isSf = true;
                }
                bool isCaiNiaoPrint = false;//是否是菜鸟电子面单
                // The "CaiNiaoPrint" marker selects the component checks below; without it, the
                // routing setting is applied directly.
                if (checkResult.IndexOf("CaiNiaoPrint") >= 0)
                {
                    isCaiNiaoPrint = true;
                }
                if (isCaiNiaoPrint)//如果是新版菜鸟电子面单 
                {
                    // Defaults to "true" when unset; only that exact string takes the
                    // running-client check, and any other value takes the COM registration check.
                    string useYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
                 
                    if (useYunCaiNiao == "true")//使用云菜鸟电子面单
                    {
                        // If the presenter reports that the print client is not running, the user
                        // is offered an install page and the handler returns, leaving the buttons
                        // unchanged so the print can be retried.
                        bool isRun = Presenter.CheckIsExit();
                        if (!isRun)
                        {
                            DialogResult menuResult = DevExpress.XtraEditors.XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel);
                            if (menuResult == DialogResult.OK)
                            {
                                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                            }
                            return;
                        }
                        else
                        {
                            if (tmpPrintType == "ByShop")//如果按照店铺进行打印
                            {
                                // The fifth argument is false for a real print; the preview
                                // handler passes true in the same position with otherwise
                                // identical arguments.
                                Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isSf, isCaiNiaoPrint, false, true, true, 5);
                            }
                            else
                            {

                                Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isSf, isCaiNiaoPrint, false, true, true, 5);
                            }
                        }
                    }
                    else
                    {
                        // Checks that a COM server is registered under this CLSID registry key; if
                        // not, the user is offered an install page and the handler returns without
                        // printing.
                        string sub1 = @"CLSID\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\InprocServer32";
                        bool comRegisterState = ComRegisterState.GetComRegisterState(sub1);
                        if (!comRegisterState)
                        {
                            DialogResult menuResult = DevExpress.XtraEditors.XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？", "提示", MessageBoxButtons.OKCancel);
                            if (menuResult == DialogResult.OK)
                            {
                                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser("http://www.taobao.com/market/cainiao/eleprint.php");
                            }
                            return;
                        }
                        else
                        {
                            if (tmpPrintType == "ByShop")//如果按照店铺进行打印
                            {
                                Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isSf, isCaiNiaoPrint, false, true, true, 5);
                            }
                            else
                            {

                                Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isSf, isCaiNiaoPrint, false, true, true, 5);
                            }
                        }
                    }
                }
                else
                {
                    if (tmpPrintType == "ByShop")//如果按照店铺进行打印
                    {
                        Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isSf, isCaiNiaoPrint, false, true, true, 5);
                    }
                    else
                    {

                        Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isSf, isCaiNiaoPrint, false, true, true, 5);
                    }
                }

            }
            else//没有电子面单
            {
                // Plain labels, no electronic waybill marker: printed directly with the merge
                // setting.
                Presenter.LogisticsPrinted(_billOrderList, chkMergePrint.Checked);
            }

            // Reached only after a print call was made; it swaps the buttons so labels cannot be
            // printed again from this form and delivery notes become available.
            btnPrintLogistics.Enabled = false;
            btnPrintLogisticsView.Enabled = false;
            btnPrintDelivery.Enabled = true;
            btnPrintDeliveryView.Enabled = true;
        }

        /// <summary>
        /// 快递单预览
        /// </summary>        
        private void btnPrintLogisticsView_Click(object sender, EventArgs e)
        {
            // Runs the same checks and routing as the print handler, but passes the preview flag,
            // and never changes button states, so previewing does not advance the workflow.
            string checkResult = CheckLogistics();
            if (checkResult.IndexOf("请选择发货人") >= 0)
            {
                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!string.IsNullOrEmpty(checkResult) && checkResult.IndexOf("起始运单号不符合快递公司规则") >= 0)
            {
                checkResult = checkResult + "，您是否继续预览快递单";
                if (MessageBox.Show(checkResult, "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }

            if (checkResult.IndexOf("电子面单") >= 0)//有电子面单
            {
                string tmpPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");

                bool isSf = false;//申通、顺丰不支持多个平台在一起打印，所以要区分出来
                if (checkResult.IndexOf("顺丰") >= 0)
                {
                    isSf = true;
                }
                bool isCaiNiaoPrint = false;//是否是菜鸟电子面单
                if (checkResult.IndexOf("CaiNiaoPrint") >= 0)
                {
                    isCaiNiaoPrint = true;
                }

                if (isCaiNiaoPrint)//如果是新版菜鸟电子面单 
                {
                    string useYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");

                    if (useYunCaiNiao == "true")//使用云菜鸟电子面单
                    {
                        // When the client is not running, the handler does nothing further
                        // whichever button the user picks.
                        bool isRun = Presenter.CheckIsExit();
                        if (!isRun)
                        {
                            DialogResult menuResult = DevExpress.XtraEditors.XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel);
                            if (menuResult == DialogResult.OK)
                            {
                                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                                return;
                            }
                        }
                        else
                        {
                            if (tmpPrintType == "ByShop")//如果按照店铺进行打印
                            {
                                // True in the fifth position asks the presenter for a preview
                                // instead of a print.
                                Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isSf, isCaiNiaoPrint, true, true, true, 5);
                            }
                            else
                            {

                                Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isSf, isCaiNiaoPrint, true, true, true, 5);
                            }
                            return;
                        }
                    }
                    else
                    {
                        string sub1 = @"CLSID\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\InprocServer32";
                        // Same COM registration check as in the print handler; both outcomes of
                        // the prompt end the handler without previewing.
                        bool comRegisterState = ComRegisterState.GetComRegisterState(sub1);
                        if (!comRegisterState)
                        {
                            DialogResult menuResult = DevExpress.XtraEditors.XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？", "提示", MessageBoxButtons.OKCancel);
                            if (menuResult == DialogResult.OK)
                            {
                                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser("http://www.taobao.com/market/cainiao/eleprint.php");
                                return;
                            }
                            return;
                        }
                        else
                        {
                            if (tmpPrintType == "ByShop")//如果按照店铺进行打印
                            {
                                Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isSf, isCaiNiaoPrint, true, true, true, 5);
                            }
                            else
                            {

                                Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isSf, isCaiNiaoPrint, true, true, true, 5);
                            }
                            return;
                        }
                    }
                }
                else
                {
                    if (tmpPrintType == "ByShop")//如果按照店铺进行打印
                    {
                        Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isSf, isCaiNiaoPrint, true, true, true, 5);
                    }
                    else
                    {

                        Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isSf, isCaiNiaoPrint, true, true, true, 5);
                    }
                    return;
                }
            }
            else
            {
                // Plain label preview; the third argument is true here.
                Presenter.LogisticsPrintedView(_billOrderList, chkMergePrint.Checked, true);
            }
        }

        /// <summary>
        /// 发货单预览
        /// </summary>       
        private void btnPrintDeliveryView_Click(object sender, EventArgs e)
        {
            // Validates the sender and the printer and template choice; any non-empty message is
            // shown instead of previewing.
            if (string.IsNullOrEmpty(CheckDelivery()))
            {
                Presenter.DeliveryPrintedView(_billOrderList, chkMergePrint.Checked);
            }
            else
            {
                MessageBox.Show(CheckDelivery(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 打印发货单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintDelivery_Click(object sender, EventArgs e)
        {
            // On success the delivery notes are printed and the form closes; on failure the form
            // stays open with the message shown.
            if (string.IsNullOrEmpty(CheckDelivery()))
            {
                Presenter.DeliveryPrinted(_billOrderList, chkMergePrint.Checked);
                this.Close();
            }
            else
            {
                MessageBox.Show(CheckDelivery(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            // Closes without printing anything further; labels already printed stay printed.
            this.Close();
        }



        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form closes first, then the same order list is handed to the presenter to show
            // the other printing mode.
            this.Close();
            Presenter.DeliveryAndLogisticChangeView(_billOrderList);
        }


        /// <summary>
        /// Called by the presenter after waybill numbers are assigned; keys group orders, and only
        /// the orders inside the groups are used here.
        /// </summary>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Compares each row's hidden order Id with every order in every group, so the work
            // grows as rows times orders; unmatched rows keep their values.
            foreach (DataGridViewRow gr in dgvPrintInfo.Rows)
            {
                foreach (string key in dicPrintNoAndOrderList.Keys)
                {
                    foreach (Bill_order order in dicPrintNoAndOrderList[key])
                    {
                        if (Renrafen.CommonUtil.DataConvert.ToInt(gr.Cells["id"].Value) == order.Id)
                        {
                            gr.Cells["logisticsCompany"].Value = order.Logisticscompany;
                            gr.Cells["logisticsNo"].Value = order.Logisticsno;
                            // The matched order is stored on the row; if the same Id appears in
                            // several groups, the last one visited in dictionary order wins.
                            gr.Tag = order;
                        }
                    }
                }
            }

        }



        #endregion

        /// <summary>
        /// Recomputes the job count and caption on every toggle, whether the user or code changes
        /// the check state.
        /// </summary>
        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            MergerPrintChange();
        }

    }
}
