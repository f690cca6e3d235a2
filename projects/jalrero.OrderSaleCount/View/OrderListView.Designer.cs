namespace jalrero.OrderSaleCount.View
{
    partial class OrderListView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderListView));
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.panelSearch = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.endTime = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.cmborderTime = new System.Windows.Forms.ComboBox();
            this.starTime = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSearchCondition = new DevExpress.XtraEditors.TextEdit();
            this.cmbShop = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.toolStripbtScaleStatistics = new System.Windows.Forms.ToolStripButton();
            this.toolStripbtProfit = new System.Windows.Forms.ToolStripButton();
            this.toolStripbtScalesSort = new System.Windows.Forms.ToolStripButton();
            this.toolStripbtAreaStatistics = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripbtExpressFee = new System.Windows.Forms.ToolStripButton();
            this.toolStripbtLogistics = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripbtSetSysytem = new System.Windows.Forms.ToolStripSplitButton();
            this.运费成本设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolProductcorrelAtion = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvOrderList = new System.Windows.Forms.DataGridView();
            this.picScales = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.contextMenuOrderProduct = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsCopyProductName = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuOrder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsPrintLogistics = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintDelivery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintTogher = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.批量修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBatchEditPrintInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBatchEditSellerRemark = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBatchSenderInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSetLogisticsPrinted = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSetLogisticsNotPrinted = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSetDeliveryPrinted = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDeliveryNotPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.tsCancelWaybillCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCancelMailNo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsGetNewWaybillCode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsReverseSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsClearSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuSelectOrderForOnePerson = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.txMenuCopyOrderCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCopylogisticsNo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsDeleteOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAbandonOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsRecoveryOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPruIn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPurOut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSOut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSIn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.tsNewDownloadTask1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsNewUploadTask1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsStockSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsPurchaseIn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPurchaseOut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSaleOut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSaleIn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbLogisticsTmp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmStockDeliveryTmpSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbStocksSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSysSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolbtUpdate = new System.Windows.Forms.ToolStripDropDownButton();
            this.TSMItemUpdateData = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMItemDeleteHistoryData = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            this.panelSearch.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchCondition.Properties)).BeginInit();
            this.tsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScales)).BeginInit();
            this.panel1.SuspendLayout();
            this.contextMenuOrderProduct.SuspendLayout();
            this.contextMenuOrder.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PaintStyleName = "OfficeXP";
            // 
            // panelSearch
            // 
            this.panelSearch.Controls.Add(this.tableLayoutPanel3);
            this.panelSearch.Controls.Add(this.tsMain);
            this.panelSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSearch.Location = new System.Drawing.Point(0, 0);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(963, 66);
            this.panelSearch.TabIndex = 40;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel3.CausesValidation = false;
            this.tableLayoutPanel3.ColumnCount = 9;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.59679F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36.70253F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.40034F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.30034F));
            this.tableLayoutPanel3.Controls.Add(this.btnExport, 7, 1);
            this.tableLayoutPanel3.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.endTime, 7, 0);
            this.tableLayoutPanel3.Controls.Add(this.label1, 5, 0);
            this.tableLayoutPanel3.Controls.Add(this.cmborderTime, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.starTime, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtSearchCondition, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.cmbShop, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.btnSearch, 8, 1);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(575, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.76923F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 49.23077F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(386, 63);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // btnExport
            // 
            this.btnExport.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnExport.Location = new System.Drawing.Point(282, 35);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(46, 23);
            this.btnExport.TabIndex = 54;
            this.btnExport.Text = "导出";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 14);
            this.label3.TabIndex = 49;
            this.label3.Text = "下单时段";
            // 
            // endTime
            // 
            this.endTime.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel3.SetColumnSpan(this.endTime, 2);
            this.endTime.CustomFormat = "yyyy-MM-dd";
            this.endTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.endTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.endTime.Location = new System.Drawing.Point(282, 4);
            this.endTime.Name = "endTime";
            this.endTime.Size = new System.Drawing.Size(101, 22);
            this.endTime.TabIndex = 46;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(252, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 14);
            this.label1.TabIndex = 47;
            this.label1.Text = "至";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmborderTime
            // 
            this.cmborderTime.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmborderTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmborderTime.DropDownWidth = 135;
            this.cmborderTime.FormattingEnabled = true;
            this.cmborderTime.Location = new System.Drawing.Point(67, 5);
            this.cmborderTime.MaxDropDownItems = 20;
            this.cmborderTime.Name = "cmborderTime";
            this.cmborderTime.Size = new System.Drawing.Size(70, 20);
            this.cmborderTime.TabIndex = 43;
            // 
            // starTime
            // 
            this.starTime.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.starTime.CustomFormat = "yyyy-MM-dd";
            this.starTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.starTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.starTime.Location = new System.Drawing.Point(145, 4);
            this.starTime.Name = "starTime";
            this.starTime.Size = new System.Drawing.Size(99, 22);
            this.starTime.TabIndex = 45;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 14);
            this.label2.TabIndex = 51;
            this.label2.Text = "网店平台";
            // 
            // txtSearchCondition
            // 
            this.txtSearchCondition.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtSearchCondition.EditValue = "商品名称/商品编码";
            this.txtSearchCondition.Location = new System.Drawing.Point(145, 36);
            this.txtSearchCondition.Name = "txtSearchCondition";
            this.txtSearchCondition.Properties.NullText = "订单编号/商品名称/商家编码/收货人";
            this.txtSearchCondition.Size = new System.Drawing.Size(99, 21);
            this.txtSearchCondition.TabIndex = 53;
            this.txtSearchCondition.ToolTip = "商品名称/商品编码";
            this.txtSearchCondition.Visible = false;
            this.txtSearchCondition.MouseEnter += new System.EventHandler(this.txtSearchCondition_MouseEnter);
            this.txtSearchCondition.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearchCondition_KeyPress);
            // 
            // cmbShop
            // 
            this.cmbShop.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel3.SetColumnSpan(this.cmbShop, 2);
            this.cmbShop.DataSource = null;
            this.cmbShop.DisplayMember = "Name";
            this.cmbShop.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShop.FormattingEnabled = true;
            this.cmbShop.Location = new System.Drawing.Point(67, 36);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new System.Drawing.Size(72, 22);
            this.cmbShop.TabIndex = 52;
            this.cmbShop.ValueMember = "Value";
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnSearch.Location = new System.Drawing.Point(334, 35);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(49, 23);
            this.btnSearch.TabIndex = 35;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // tsMain
            // 
            this.tsMain.AutoSize = false;
            this.tsMain.Dock = System.Windows.Forms.DockStyle.None;
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripbtScaleStatistics,
            this.toolStripbtProfit,
            this.toolStripbtScalesSort,
            this.toolStripbtAreaStatistics,
            this.toolStripButton1,
            this.toolStripSeparator4,
            this.toolStripbtExpressFee,
            this.toolStripbtLogistics,
            this.toolStripSeparator3,
            this.toolbtUpdate,
            this.toolStripbtSetSysytem});
            this.tsMain.Location = new System.Drawing.Point(0, 2);
            this.tsMain.Name = "tsMain";
            this.tsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsMain.Size = new System.Drawing.Size(572, 66);
            this.tsMain.TabIndex = 39;
            this.tsMain.Text = "toolStrip1";
            // 
            // toolStripbtScaleStatistics
            // 
            this.toolStripbtScaleStatistics.Image = ((System.Drawing.Image)(resources.GetObject("toolStripbtScaleStatistics.Image")));
            this.toolStripbtScaleStatistics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripbtScaleStatistics.Name = "toolStripbtScaleStatistics";
            this.toolStripbtScaleStatistics.Size = new System.Drawing.Size(60, 63);
            this.toolStripbtScaleStatistics.Text = "销售统计";
            this.toolStripbtScaleStatistics.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripbtScaleStatistics.Click += new System.EventHandler(this.toolStripbtScaleStatistics_Click);
            // 
            // toolStripbtProfit
            // 
            this.toolStripbtProfit.Image = ((System.Drawing.Image)(resources.GetObject("toolStripbtProfit.Image")));
            this.toolStripbtProfit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripbtProfit.Name = "toolStripbtProfit";
            this.toolStripbtProfit.Size = new System.Drawing.Size(60, 63);
            this.toolStripbtProfit.Text = "利润统计";
            this.toolStripbtProfit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripbtProfit.Click += new System.EventHandler(this.toolStripbtProfit_Click);
            // 
            // toolStripbtScalesSort
            // 
            this.toolStripbtScalesSort.Image = ((System.Drawing.Image)(resources.GetObject("toolStripbtScalesSort.Image")));
            this.toolStripbtScalesSort.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripbtScalesSort.Name = "toolStripbtScalesSort";
            this.toolStripbtScalesSort.Size = new System.Drawing.Size(60, 63);
            this.toolStripbtScalesSort.Text = "销售排行";
            this.toolStripbtScalesSort.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripbtScalesSort.Click += new System.EventHandler(this.toolStripbtScalesSort_Click);
            // 
            // toolStripbtAreaStatistics
            // 
            this.toolStripbtAreaStatistics.Image = ((System.Drawing.Image)(resources.GetObject("toolStripbtAreaStatistics.Image")));
            this.toolStripbtAreaStatistics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripbtAreaStatistics.Name = "toolStripbtAreaStatistics";
            this.toolStripbtAreaStatistics.Size = new System.Drawing.Size(60, 63);
            this.toolStripbtAreaStatistics.Text = "区域统计";
            this.toolStripbtAreaStatistics.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripbtAreaStatistics.Click += new System.EventHandler(this.toolStripbtAreaStatistics_Click_1);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(60, 63);
            this.toolStripButton1.Text = "付费统计";
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 66);
            // 
            // toolStripbtExpressFee
            // 
            this.toolStripbtExpressFee.Image = ((System.Drawing.Image)(resources.GetObject("toolStripbtExpressFee.Image")));
            this.toolStripbtExpressFee.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripbtExpressFee.Name = "toolStripbtExpressFee";
            this.toolStripbtExpressFee.Size = new System.Drawing.Size(60, 63);
            this.toolStripbtExpressFee.Text = "运费统计";
            this.toolStripbtExpressFee.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripbtExpressFee.Click += new System.EventHandler(this.toolStripbtExpressFee_Click);
            // 
            // toolStripbtLogistics
            // 
            this.toolStripbtLogistics.Image = ((System.Drawing.Image)(resources.GetObject("toolStripbtLogistics.Image")));
            this.toolStripbtLogistics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripbtLogistics.Name = "toolStripbtLogistics";
            this.toolStripbtLogistics.Size = new System.Drawing.Size(60, 63);
            this.toolStripbtLogistics.Text = "快递统计";
            this.toolStripbtLogistics.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripbtLogistics.Click += new System.EventHandler(this.toolStripbtLogistics_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 66);
            // 
            // toolStripbtSetSysytem
            // 
            this.toolStripbtSetSysytem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.运费成本设置ToolStripMenuItem,
            this.toolProductcorrelAtion});
            this.toolStripbtSetSysytem.Image = ((System.Drawing.Image)(resources.GetObject("toolStripbtSetSysytem.Image")));
            this.toolStripbtSetSysytem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripbtSetSysytem.Name = "toolStripbtSetSysytem";
            this.toolStripbtSetSysytem.Size = new System.Drawing.Size(64, 63);
            this.toolStripbtSetSysytem.Text = "设置";
            this.toolStripbtSetSysytem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripbtSetSysytem.ToolTipText = "包含运费设置和关联商品";
            // 
            // 运费成本设置ToolStripMenuItem
            // 
            this.运费成本设置ToolStripMenuItem.Name = "运费成本设置ToolStripMenuItem";
            this.运费成本设置ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.运费成本设置ToolStripMenuItem.Text = "运费成本设置";
            this.运费成本设置ToolStripMenuItem.Click += new System.EventHandler(this.运费成本设置ToolStripMenuItem_Click);
            // 
            // toolProductcorrelAtion
            // 
            this.toolProductcorrelAtion.Name = "toolProductcorrelAtion";
            this.toolProductcorrelAtion.Size = new System.Drawing.Size(148, 22);
            this.toolProductcorrelAtion.Text = "关联商品";
            this.toolProductcorrelAtion.Click += new System.EventHandler(this.toolProductcorrelAtion_Click);
            // 
            // dgvOrderList
            // 
            this.dgvOrderList.AllowUserToAddRows = false;
            this.dgvOrderList.AllowUserToDeleteRows = false;
            this.dgvOrderList.AllowUserToResizeRows = false;
            this.dgvOrderList.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvOrderList.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvOrderList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvOrderList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrderList.Location = new System.Drawing.Point(0, 283);
            this.dgvOrderList.Name = "dgvOrderList";
            this.dgvOrderList.RowHeadersVisible = false;
            this.dgvOrderList.RowTemplate.Height = 23;
            this.dgvOrderList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrderList.Size = new System.Drawing.Size(965, 195);
            this.dgvOrderList.TabIndex = 1;
            this.dgvOrderList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOrderList_CellDoubleClick);
            this.dgvOrderList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOrderList_CellEndEdit);
            // 
            // picScales
            // 
            this.picScales.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.picScales.BackColor = System.Drawing.Color.White;
            this.picScales.Location = new System.Drawing.Point(0, 0);
            this.picScales.Name = "picScales";
            this.picScales.Size = new System.Drawing.Size(965, 280);
            this.picScales.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picScales.TabIndex = 42;
            this.picScales.TabStop = false;
            this.picScales.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picScales_MouseMove);
            this.picScales.SizeChanged += new System.EventHandler(this.picScales_SizeChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panelSearch);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(965, 68);
            this.panel1.TabIndex = 41;
            // 
            // contextMenuOrderProduct
            // 
            this.contextMenuOrderProduct.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsCopyProductName});
            this.contextMenuOrderProduct.Name = "contextMenuOrderProduct";
            this.contextMenuOrderProduct.Size = new System.Drawing.Size(149, 26);
            // 
            // tsCopyProductName
            // 
            this.tsCopyProductName.Name = "tsCopyProductName";
            this.tsCopyProductName.Size = new System.Drawing.Size(148, 22);
            this.tsCopyProductName.Text = "复制商品名称";
            // 
            // contextMenuOrder
            // 
            this.contextMenuOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPrintLogistics,
            this.tsPrintDelivery,
            this.tsPrintTogher,
            this.toolStripSeparator1,
            this.批量修改ToolStripMenuItem,
            this.tsbExport,
            this.toolStripSeparator12,
            this.tsCancelWaybillCode,
            this.tsCancelMailNo,
            this.tsGetNewWaybillCode,
            this.toolStripSeparator10,
            this.tsSelectAll,
            this.tsReverseSelect,
            this.tsClearSelect,
            this.tsMenuSelectOrderForOnePerson,
            this.toolStripSeparator2,
            this.txMenuCopyOrderCode,
            this.tsCopylogisticsNo,
            this.toolStripSeparator9,
            this.tsDeleteOrder,
            this.tsAbandonOrder,
            this.tsRecoveryOrder});
            this.contextMenuOrder.Name = "contextMenuOrder";
            this.contextMenuOrder.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuOrder.Size = new System.Drawing.Size(209, 408);
            // 
            // tsPrintLogistics
            // 
            this.tsPrintLogistics.Name = "tsPrintLogistics";
            this.tsPrintLogistics.Size = new System.Drawing.Size(208, 22);
            this.tsPrintLogistics.Text = "打印快递单";
            // 
            // tsPrintDelivery
            // 
            this.tsPrintDelivery.Name = "tsPrintDelivery";
            this.tsPrintDelivery.Size = new System.Drawing.Size(208, 22);
            this.tsPrintDelivery.Text = "打印发货单";
            this.tsPrintDelivery.Visible = false;
            // 
            // tsPrintTogher
            // 
            this.tsPrintTogher.Name = "tsPrintTogher";
            this.tsPrintTogher.Size = new System.Drawing.Size(208, 22);
            this.tsPrintTogher.Text = "套打";
            this.tsPrintTogher.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(205, 6);
            // 
            // 批量修改ToolStripMenuItem
            // 
            this.批量修改ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBatchEditPrintInfo,
            this.tsBatchEditSellerRemark,
            this.tsBatchSenderInfo,
            this.toolStripSeparator11,
            this.tsSetLogisticsPrinted,
            this.tsSetLogisticsNotPrinted,
            this.tsSetDeliveryPrinted,
            this.tsDeliveryNotPrint});
            this.批量修改ToolStripMenuItem.Name = "批量修改ToolStripMenuItem";
            this.批量修改ToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.批量修改ToolStripMenuItem.Text = "批量修改";
            // 
            // tsBatchEditPrintInfo
            // 
            this.tsBatchEditPrintInfo.Name = "tsBatchEditPrintInfo";
            this.tsBatchEditPrintInfo.Size = new System.Drawing.Size(172, 22);
            this.tsBatchEditPrintInfo.Text = "打印信息";
            // 
            // tsBatchEditSellerRemark
            // 
            this.tsBatchEditSellerRemark.Name = "tsBatchEditSellerRemark";
            this.tsBatchEditSellerRemark.Size = new System.Drawing.Size(172, 22);
            this.tsBatchEditSellerRemark.Text = "卖家备注";
            this.tsBatchEditSellerRemark.Visible = false;
            // 
            // tsBatchSenderInfo
            // 
            this.tsBatchSenderInfo.Name = "tsBatchSenderInfo";
            this.tsBatchSenderInfo.Size = new System.Drawing.Size(172, 22);
            this.tsBatchSenderInfo.Text = "发货人信息";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(169, 6);
            // 
            // tsSetLogisticsPrinted
            // 
            this.tsSetLogisticsPrinted.Name = "tsSetLogisticsPrinted";
            this.tsSetLogisticsPrinted.Size = new System.Drawing.Size(172, 22);
            this.tsSetLogisticsPrinted.Text = "设置快递单已打印";
            // 
            // tsSetLogisticsNotPrinted
            // 
            this.tsSetLogisticsNotPrinted.Name = "tsSetLogisticsNotPrinted";
            this.tsSetLogisticsNotPrinted.Size = new System.Drawing.Size(172, 22);
            this.tsSetLogisticsNotPrinted.Text = "设置快递单未打印";
            // 
            // tsSetDeliveryPrinted
            // 
            this.tsSetDeliveryPrinted.Name = "tsSetDeliveryPrinted";
            this.tsSetDeliveryPrinted.Size = new System.Drawing.Size(172, 22);
            this.tsSetDeliveryPrinted.Text = "设置发货单已打印";
            // 
            // tsDeliveryNotPrint
            // 
            this.tsDeliveryNotPrint.Name = "tsDeliveryNotPrint";
            this.tsDeliveryNotPrint.Size = new System.Drawing.Size(172, 22);
            this.tsDeliveryNotPrint.Text = "设置发货单未打印";
            // 
            // tsbExport
            // 
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(208, 22);
            this.tsbExport.Text = "导出订单";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(205, 6);
            // 
            // tsCancelWaybillCode
            // 
            this.tsCancelWaybillCode.Name = "tsCancelWaybillCode";
            this.tsCancelWaybillCode.Size = new System.Drawing.Size(208, 22);
            this.tsCancelWaybillCode.Text = "取消电子面单号";
            // 
            // tsCancelMailNo
            // 
            this.tsCancelMailNo.Name = "tsCancelMailNo";
            this.tsCancelMailNo.Size = new System.Drawing.Size(208, 22);
            this.tsCancelMailNo.Text = "取消网点账号电子面单号";
            // 
            // tsGetNewWaybillCode
            // 
            this.tsGetNewWaybillCode.Name = "tsGetNewWaybillCode";
            this.tsGetNewWaybillCode.Size = new System.Drawing.Size(208, 22);
            this.tsGetNewWaybillCode.Text = "获取新的电子面单号";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(205, 6);
            // 
            // tsSelectAll
            // 
            this.tsSelectAll.Name = "tsSelectAll";
            this.tsSelectAll.Size = new System.Drawing.Size(208, 22);
            this.tsSelectAll.Text = "全选";
            // 
            // tsReverseSelect
            // 
            this.tsReverseSelect.Name = "tsReverseSelect";
            this.tsReverseSelect.Size = new System.Drawing.Size(208, 22);
            this.tsReverseSelect.Text = "反选";
            // 
            // tsClearSelect
            // 
            this.tsClearSelect.Name = "tsClearSelect";
            this.tsClearSelect.Size = new System.Drawing.Size(208, 22);
            this.tsClearSelect.Text = "全不选";
            // 
            // tsMenuSelectOrderForOnePerson
            // 
            this.tsMenuSelectOrderForOnePerson.Name = "tsMenuSelectOrderForOnePerson";
            this.tsMenuSelectOrderForOnePerson.Size = new System.Drawing.Size(208, 22);
            this.tsMenuSelectOrderForOnePerson.Text = "选中该买家所有订单";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(205, 6);
            // 
            // txMenuCopyOrderCode
            // 
            this.txMenuCopyOrderCode.Name = "txMenuCopyOrderCode";
            this.txMenuCopyOrderCode.Size = new System.Drawing.Size(208, 22);
            this.txMenuCopyOrderCode.Text = "复制订单编号";
            // 
            // tsCopylogisticsNo
            // 
            this.tsCopylogisticsNo.Name = "tsCopylogisticsNo";
            this.tsCopylogisticsNo.Size = new System.Drawing.Size(208, 22);
            this.tsCopylogisticsNo.Text = "复制运单号";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(205, 6);
            // 
            // tsDeleteOrder
            // 
            this.tsDeleteOrder.Name = "tsDeleteOrder";
            this.tsDeleteOrder.Size = new System.Drawing.Size(208, 22);
            this.tsDeleteOrder.Text = "删除订单";
            // 
            // tsAbandonOrder
            // 
            this.tsAbandonOrder.Name = "tsAbandonOrder";
            this.tsAbandonOrder.Size = new System.Drawing.Size(208, 22);
            this.tsAbandonOrder.Text = "作废订单";
            // 
            // tsRecoveryOrder
            // 
            this.tsRecoveryOrder.Name = "tsRecoveryOrder";
            this.tsRecoveryOrder.Size = new System.Drawing.Size(208, 22);
            this.tsRecoveryOrder.Text = "恢复订单";
            // 
            // tsPruIn
            // 
            this.tsPruIn.Name = "tsPruIn";
            this.tsPruIn.Size = new System.Drawing.Size(160, 22);
            this.tsPruIn.Text = "新建采购入库单";
            // 
            // tsPurOut
            // 
            this.tsPurOut.Name = "tsPurOut";
            this.tsPurOut.Size = new System.Drawing.Size(160, 22);
            this.tsPurOut.Text = "新建采购退货单";
            // 
            // tsSOut
            // 
            this.tsSOut.Name = "tsSOut";
            this.tsSOut.Size = new System.Drawing.Size(160, 22);
            this.tsSOut.Text = "新建销售出库单";
            // 
            // tsSIn
            // 
            this.tsSIn.Name = "tsSIn";
            this.tsSIn.Size = new System.Drawing.Size(160, 22);
            this.tsSIn.Text = "新建退货入库单";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(157, 6);
            // 
            // tsNewDownloadTask1
            // 
            this.tsNewDownloadTask1.Name = "tsNewDownloadTask1";
            this.tsNewDownloadTask1.Size = new System.Drawing.Size(160, 22);
            this.tsNewDownloadTask1.Text = "新建下载任务";
            // 
            // tsNewUploadTask1
            // 
            this.tsNewUploadTask1.Name = "tsNewUploadTask1";
            this.tsNewUploadTask1.Size = new System.Drawing.Size(160, 22);
            this.tsNewUploadTask1.Text = "新建上传任务";
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(157, 6);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem13.Text = "新建网店";
            // 
            // tsStockSearch
            // 
            this.tsStockSearch.AutoSize = false;
            this.tsStockSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsStockSearch.Name = "tsStockSearch";
            this.tsStockSearch.Size = new System.Drawing.Size(170, 22);
            this.tsStockSearch.Text = "库存查询";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(121, 6);
            // 
            // tsPurchaseIn
            // 
            this.tsPurchaseIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsPurchaseIn.Name = "tsPurchaseIn";
            this.tsPurchaseIn.Size = new System.Drawing.Size(124, 22);
            this.tsPurchaseIn.Text = "采购入库";
            // 
            // tsPurchaseOut
            // 
            this.tsPurchaseOut.Name = "tsPurchaseOut";
            this.tsPurchaseOut.Size = new System.Drawing.Size(124, 22);
            this.tsPurchaseOut.Text = "采购退货";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(121, 6);
            // 
            // tsSaleOut
            // 
            this.tsSaleOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsSaleOut.Name = "tsSaleOut";
            this.tsSaleOut.Size = new System.Drawing.Size(124, 22);
            this.tsSaleOut.Text = "销售出库";
            // 
            // tsSaleIn
            // 
            this.tsSaleIn.Name = "tsSaleIn";
            this.tsSaleIn.Size = new System.Drawing.Size(124, 22);
            this.tsSaleIn.Text = "销售退货";
            // 
            // tsbLogisticsTmp
            // 
            this.tsbLogisticsTmp.AutoSize = false;
            this.tsbLogisticsTmp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbLogisticsTmp.Name = "tsbLogisticsTmp";
            this.tsbLogisticsTmp.Size = new System.Drawing.Size(170, 22);
            this.tsbLogisticsTmp.Text = "快递单模板设置";
            this.tsbLogisticsTmp.ToolTipText = "个性化设置可供打印的快递单模板";
            // 
            // tsmStockDeliveryTmpSet
            // 
            this.tsmStockDeliveryTmpSet.Name = "tsmStockDeliveryTmpSet";
            this.tsmStockDeliveryTmpSet.Size = new System.Drawing.Size(160, 22);
            this.tsmStockDeliveryTmpSet.Text = "发货单模板设置";
            // 
            // tsbStocksSetting
            // 
            this.tsbStocksSetting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbStocksSetting.Name = "tsbStocksSetting";
            this.tsbStocksSetting.Size = new System.Drawing.Size(160, 22);
            this.tsbStocksSetting.Text = "进销存设置";
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(157, 6);
            // 
            // tsbSysSetting
            // 
            this.tsbSysSetting.Name = "tsbSysSetting";
            this.tsbSysSetting.Size = new System.Drawing.Size(160, 22);
            this.tsbSysSetting.Text = "系统设置";
            this.tsbSysSetting.ToolTipText = "系统设置";
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel2.BackColor = System.Drawing.Color.FromArgb(247, 245, 241);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.picScales);
            this.panel2.Controls.Add(this.dgvOrderList);
            this.panel2.Location = new System.Drawing.Point(0, 74);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(965, 479);
            this.panel2.TabIndex = 43;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(664, 206);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 19);
            this.label4.TabIndex = 43;
            this.label4.Text = "0,0";
            this.label4.Visible = false;
            // 
            // toolbtUpdate
            // 
            this.toolbtUpdate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMItemUpdateData,
            this.TSMItemDeleteHistoryData});
            this.toolbtUpdate.Image = ((System.Drawing.Image)(resources.GetObject("toolbtUpdate.Image")));
            this.toolbtUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtUpdate.Name = "toolbtUpdate";
            this.toolbtUpdate.Size = new System.Drawing.Size(69, 63);
            this.toolbtUpdate.Text = "数据更新";
            this.toolbtUpdate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolbtUpdate.Click += new System.EventHandler(this.toolbtUpdate_Click);
            // 
            // TSMItemUpdateData
            // 
            this.TSMItemUpdateData.Name = "TSMItemUpdateData";
            this.TSMItemUpdateData.Size = new System.Drawing.Size(152, 22);
            this.TSMItemUpdateData.Text = "同步数据";
            this.TSMItemUpdateData.Click += new System.EventHandler(this.TSMItemUpdateData_Click);
            // 
            // TSMItemDeleteHistoryData
            // 
            this.TSMItemDeleteHistoryData.Name = "TSMItemDeleteHistoryData";
            this.TSMItemDeleteHistoryData.Size = new System.Drawing.Size(152, 22);
            this.TSMItemDeleteHistoryData.Text = "删除历史数据";
            this.TSMItemDeleteHistoryData.Click += new System.EventHandler(this.TSMItemDeleteHistoryData_Click);
            // 
            // OrderListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "OrderListView";
            this.Size = new System.Drawing.Size(965, 556);
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            this.panelSearch.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchCondition.Properties)).EndInit();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScales)).EndInit();
            this.panel1.ResumeLayout(false);
            this.contextMenuOrderProduct.ResumeLayout(false);
            this.contextMenuOrder.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private System.Windows.Forms.SplitContainer splitContainerForAll;
        private System.Windows.Forms.ContextMenuStrip contextMenuOrder;
        private System.Windows.Forms.ToolStripMenuItem tsMenuSelectOrderForOnePerson;
        private System.Windows.Forms.ToolStripMenuItem tsbExport;
        private System.Windows.Forms.ToolStripMenuItem txMenuCopyOrderCode;
        private System.Windows.Forms.ToolStripMenuItem tsCopylogisticsNo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsSelectAll;
        private System.Windows.Forms.ToolStripMenuItem tsReverseSelect;
        private System.Windows.Forms.ToolStripMenuItem tsClearSelect;
        private System.Windows.Forms.ToolStripMenuItem tsPruIn;
        private System.Windows.Forms.ToolStripMenuItem tsPurOut;
        private System.Windows.Forms.ToolStripMenuItem tsSOut;
        private System.Windows.Forms.ToolStripMenuItem tsSIn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem tsNewDownloadTask1;
        private System.Windows.Forms.ToolStripMenuItem tsNewUploadTask1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem tsStockSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem tsPurchaseIn;
        private System.Windows.Forms.ToolStripMenuItem tsPurchaseOut;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem tsSaleOut;
        private System.Windows.Forms.ToolStripMenuItem tsSaleIn;
        private System.Windows.Forms.ToolStripMenuItem tsbLogisticsTmp;
        private System.Windows.Forms.ToolStripMenuItem tsmStockDeliveryTmpSet;
        private System.Windows.Forms.ToolStripMenuItem tsbStocksSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem tsbSysSetting;
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip tsMain;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ContextMenuStrip contextMenuOrderProduct;
        private System.Windows.Forms.ToolStripMenuItem tsCopyProductName;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem tsDeleteOrder;
        private System.Windows.Forms.ToolStripMenuItem tsAbandonOrder;
        private System.Windows.Forms.ToolStripMenuItem tsRecoveryOrder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem 批量修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsBatchEditPrintInfo;
        private System.Windows.Forms.ToolStripMenuItem tsBatchEditSellerRemark;
        private System.Windows.Forms.ToolStripMenuItem tsBatchSenderInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsPrintLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsPrintDelivery;
        private System.Windows.Forms.ToolStripMenuItem tsPrintTogher;
        private System.Windows.Forms.ToolStripMenuItem tsSetLogisticsPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsSetLogisticsNotPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsSetDeliveryPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsDeliveryNotPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ComboBox cmborderTime;
        private System.Windows.Forms.ToolStripMenuItem tsCancelWaybillCode;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem tsGetNewWaybillCode;
        private System.Windows.Forms.ToolStripMenuItem tsCancelMailNo;
        private System.Windows.Forms.DateTimePicker starTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker endTime;
        private System.Windows.Forms.ToolStripButton toolStripbtScaleStatistics;
        private System.Windows.Forms.ToolStripButton toolStripbtExpressFee;
        private System.Windows.Forms.ToolStripButton toolStripbtLogistics;
        private System.Windows.Forms.ToolStripButton toolStripbtAreaStatistics;
        private System.Windows.Forms.ToolStripButton toolStripbtProfit;
        private System.Windows.Forms.ToolStripButton toolStripbtScalesSort;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSplitButton toolStripbtSetSysytem;
        private System.Windows.Forms.PictureBox picScales;
        private System.Windows.Forms.DataGridView dgvOrderList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripMenuItem 运费成本设置ToolStripMenuItem;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbShop;
        private DevExpress.XtraEditors.TextEdit txtSearchCondition;
        private System.Windows.Forms.ToolStripMenuItem toolProductcorrelAtion;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private System.Windows.Forms.ToolStripDropDownButton toolbtUpdate;
        private System.Windows.Forms.ToolStripMenuItem TSMItemUpdateData;
        private System.Windows.Forms.ToolStripMenuItem TSMItemDeleteHistoryData;
    }
}
