namespace jalrero.SoldaFen.View
{
    partial class OrderListView
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.splitContainerForAll = new System.Windows.Forms.SplitContainer();
            this.dgvOrderList = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbDownload = new System.Windows.Forms.ToolStripButton();
            this.tsdBatchEdit = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsPrintInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSellerRemark = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSellerInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSetLogisticsPrinted = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbSetLogisticsNotPrinted = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbSetDeliveryPrinted = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbSetDeliveryNotPrinted = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBatchDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsdPrintLogistics = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsdPrintDelivery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintBillOfLoading = new System.Windows.Forms.ToolStripMenuItem();
            this.tsdPrintTogher = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbBatchSendGoods = new System.Windows.Forms.ToolStripButton();
            this.toolStripSplitBtDelete = new System.Windows.Forms.ToolStripDropDownButton();
            this.删除订单ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDeleteOrders = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.tsdSysSetting = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsPrintSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsManageLogistics = new System.Windows.Forms.ToolStripMenuItem();
            this.tsManagerDelivery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCanDzmdManage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsManagerSender = new System.Windows.Forms.ToolStripMenuItem();
            this.tsProductShortName = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDefaultProvince = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsColumnVisableSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSetDzmdAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintedLogisticsNo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSetDGVBackColor = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemUniteSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSetSFAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.tsWaybillCount = new System.Windows.Forms.ToolStripMenuItem();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.cmbSorting = new System.Windows.Forms.ComboBox();
            this.cmbOrderState = new System.Windows.Forms.ComboBox();
            this.btnHighSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.txtSearchCondition = new DevExpress.XtraEditors.TextEdit();
            this.cmbPrintState = new System.Windows.Forms.ComboBox();
            this.cmbOrderTime = new System.Windows.Forms.ComboBox();
            this.cmbSearchCondition = new System.Windows.Forms.ComboBox();
            this.cmbUnite = new System.Windows.Forms.ComboBox();
            this.cmbShop = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            this.btSortSetting = new DevExpress.XtraEditors.SimpleButton();
            this.TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabBaseInfo = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainerForBaseInfo = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.txtSplitCode = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cmbExpressCompany = new System.Windows.Forms.ComboBox();
            this.txtStreetAddress = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnSettingCity = new DevExpress.XtraEditors.SimpleButton();
            this.txtCity = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtPayTotalPrice = new DevExpress.XtraEditors.TextEdit();
            this.txtOrderCode = new DevExpress.XtraEditors.TextEdit();
            this.lblBuyerMessage = new DevExpress.XtraEditors.LabelControl();
            this.txtOrderTime = new DevExpress.XtraEditors.TextEdit();
            this.lblShippingCompany = new DevExpress.XtraEditors.LabelControl();
            this.lblPayTotalPrice = new DevExpress.XtraEditors.LabelControl();
            this.lblFXPhone = new DevExpress.XtraEditors.LabelControl();
            this.txtBuyerMessage = new DevExpress.XtraEditors.TextEdit();
            this.lblOrderTime = new DevExpress.XtraEditors.LabelControl();
            this.txtFXPhone = new DevExpress.XtraEditors.TextEdit();
            this.txtPostFee = new DevExpress.XtraEditors.TextEdit();
            this.lblBuyerNick = new DevExpress.XtraEditors.LabelControl();
            this.lblTotalPrice = new DevExpress.XtraEditors.LabelControl();
            this.lblPostFee = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalPrice = new DevExpress.XtraEditors.TextEdit();
            this.txtReceiver = new DevExpress.XtraEditors.TextEdit();
            this.lblOrderCode = new DevExpress.XtraEditors.LabelControl();
            this.lblShppingCode = new DevExpress.XtraEditors.LabelControl();
            this.txtlogisticsNo = new DevExpress.XtraEditors.TextEdit();
            this.dgvOrderProduct = new System.Windows.Forms.DataGridView();
            this.lblImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShopId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOnlineKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SkuId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bill_orderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProductName = new System.Windows.Forms.DataGridViewLinkColumn();
            this.contextMenuOrderProduct = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsCopyProductName = new System.Windows.Forms.ToolStripMenuItem();
            this.colProductShortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSellProp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProductCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNums = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPreferential = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotalPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DetailUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRedownloadOrder = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.contextMenuOrder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsPrintLogistics = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintDelivery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintTogher = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsDeliveryNotPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBatchEditPrintInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBatchEditSellerRemark = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBatchSenderInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSetLogisticsPrinted = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSetLogisticsNotPrinted = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSetDeliveryPrinted = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDeliveryNotPrints = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBatchSendGoods = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSmsSend = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsCancelWaybillCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCancelMailNo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintSplitLogistics = new System.Windows.Forms.ToolStripMenuItem();
            this.tsGetNewWaybillCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCreateGYLOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsReverseSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsClearSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.txMenuCopyOrderCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCopylogisticsNo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsLogisticsNoFollow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsReDownloadOrder = new System.Windows.Forms.ToolStripMenuItem();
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
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            this.splitContainerForAll.Panel1.SuspendLayout();
            this.splitContainerForAll.Panel2.SuspendLayout();
            this.splitContainerForAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderList)).BeginInit();
            this.panel1.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.panelSearch.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchCondition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).BeginInit();
            this.TabControl.SuspendLayout();
            this.tabBaseInfo.SuspendLayout();
            this.splitContainerForBaseInfo.Panel1.SuspendLayout();
            this.splitContainerForBaseInfo.Panel2.SuspendLayout();
            this.splitContainerForBaseInfo.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSplitCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStreetAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayTotalPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuyerMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFXPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPostFee.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReceiver.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtlogisticsNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderProduct)).BeginInit();
            this.contextMenuOrderProduct.SuspendLayout();
            this.contextMenuOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PaintStyleName = "OfficeXP";
            // 
            // splitContainerForAll
            // 
            this.splitContainerForAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerForAll.IsSplitterFixed = true;
            this.splitContainerForAll.Location = new System.Drawing.Point(0, 0);
            this.splitContainerForAll.Name = "splitContainerForAll";
            this.splitContainerForAll.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerForAll.Panel1
            // 
            this.splitContainerForAll.Panel1.Controls.Add(this.dgvOrderList);
            this.splitContainerForAll.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainerForAll.Panel2
            // 
            this.splitContainerForAll.Panel2.Controls.Add(this.TabControl);
            this.splitContainerForAll.Panel2.Controls.Add(this.btnRedownloadOrder);
            this.splitContainerForAll.Panel2.Controls.Add(this.btnSave);
            this.splitContainerForAll.Size = new System.Drawing.Size(965, 556);
            this.splitContainerForAll.SplitterDistance = 301;
            this.splitContainerForAll.TabIndex = 1;
            this.splitContainerForAll.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainerForAll_Paint);
            // 
            // dgvOrderList
            // 
            this.dgvOrderList.AllowUserToAddRows = false;
            this.dgvOrderList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.dgvOrderList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvOrderList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.dgvOrderList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvOrderList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvOrderList.CheckBoxColumnVisible = true;
            this.dgvOrderList.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOrderList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvOrderList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvOrderList.DispalyTotalInfo = true;
            this.dgvOrderList.Location = new System.Drawing.Point(3, 74);
            this.dgvOrderList.Margin = new System.Windows.Forms.Padding(2);
            this.dgvOrderList.MinimumSize = new System.Drawing.Size(298, 122);
            this.dgvOrderList.Name = "dgvOrderList";
            this.dgvOrderList.ReadOnly = true;
            this.dgvOrderList.RowHeadersWidth = 50;
            this.dgvOrderList.RowTemplate.Height = 18;
            this.dgvOrderList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOrderList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrderList.Size = new System.Drawing.Size(958, 225);
            this.dgvOrderList.TabIndex = 42;
            this.dgvOrderList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvOrderList_MouseDown);
            this.dgvOrderList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOrderList_CellMouseDown_1);
            this.dgvOrderList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvOrderList_ColumnWidthChanged);
            this.dgvOrderList.SelectionChanged += new System.EventHandler(this.dgvOrderList_SelectionChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.tsMain);
            this.panel1.Controls.Add(this.panelSearch);
            this.panel1.Location = new System.Drawing.Point(0, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(965, 68);
            this.panel1.TabIndex = 41;
            // 
            // tsMain
            // 
            this.tsMain.AutoSize = false;
            this.tsMain.Dock = System.Windows.Forms.DockStyle.None;
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbDownload,
            this.tsdBatchEdit,
            this.toolStripSeparator3,
            this.tsdPrintLogistics,
            this.toolStripDropDownButton1,
            this.tsdPrintTogher,
            this.toolStripSeparator4,
            this.tsbBatchSendGoods,
            this.toolStripSplitBtDelete,
            this.toolStripSeparator12,
            this.tsdSysSetting});
            this.tsMain.Location = new System.Drawing.Point(1, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsMain.Size = new System.Drawing.Size(569, 66);
            this.tsMain.TabIndex = 39;
            this.tsMain.Text = "toolStrip1";
            // 
            // tsbDownload
            // 
            this.tsbDownload.AutoSize = false;
            this.tsbDownload.AutoToolTip = false;
            this.tsbDownload.Image = global::jalrero.SoldaFen.View.Properties.Resources.downlow;
            this.tsbDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDownload.Name = "tsbDownload";
            this.tsbDownload.Size = new System.Drawing.Size(80, 65);
            this.tsbDownload.Text = "下载订单";
            this.tsbDownload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbDownload.ToolTipText = "将网店中的商品、订单等数据下载到本系统中，以便管理";
            this.tsbDownload.Click += new System.EventHandler(this.tsbDownload_Click);
            // 
            // tsdBatchEdit
            // 
            this.tsdBatchEdit.AutoSize = false;
            this.tsdBatchEdit.AutoToolTip = false;
            this.tsdBatchEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tsdBatchEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPrintInfo,
            this.tsSellerRemark,
            this.tsSellerInfo,
            this.toolStripSeparator8,
            this.tsbSetLogisticsPrinted,
            this.tsbSetLogisticsNotPrinted,
            this.tsbSetDeliveryPrinted,
            this.tsbSetDeliveryNotPrinted,
            this.tsBatchDelete});
            this.tsdBatchEdit.Image = global::jalrero.SoldaFen.View.Properties.Resources.edit;
            this.tsdBatchEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdBatchEdit.Name = "tsdBatchEdit";
            this.tsdBatchEdit.Size = new System.Drawing.Size(65, 65);
            this.tsdBatchEdit.Text = "批量修改";
            this.tsdBatchEdit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsdBatchEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tsPrintInfo
            // 
            this.tsPrintInfo.Name = "tsPrintInfo";
            this.tsPrintInfo.Size = new System.Drawing.Size(172, 22);
            this.tsPrintInfo.Text = "打印信息";
            this.tsPrintInfo.Click += new System.EventHandler(this.tsPrintInfo_Click);
            // 
            // tsSellerRemark
            // 
            this.tsSellerRemark.Name = "tsSellerRemark";
            this.tsSellerRemark.Size = new System.Drawing.Size(172, 22);
            this.tsSellerRemark.Text = "卖家备注";
            this.tsSellerRemark.Click += new System.EventHandler(this.tsSellerRemark_Click);
            // 
            // tsSellerInfo
            // 
            this.tsSellerInfo.Name = "tsSellerInfo";
            this.tsSellerInfo.Size = new System.Drawing.Size(172, 22);
            this.tsSellerInfo.Text = "发货人信息";
            this.tsSellerInfo.Click += new System.EventHandler(this.tsSellerInfo_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(169, 6);
            // 
            // tsbSetLogisticsPrinted
            // 
            this.tsbSetLogisticsPrinted.Name = "tsbSetLogisticsPrinted";
            this.tsbSetLogisticsPrinted.Size = new System.Drawing.Size(172, 22);
            this.tsbSetLogisticsPrinted.Text = "设置快递单已打印";
            this.tsbSetLogisticsPrinted.Click += new System.EventHandler(this.tsbSetLogisticsPrinted_Click);
            // 
            // tsbSetLogisticsNotPrinted
            // 
            this.tsbSetLogisticsNotPrinted.Name = "tsbSetLogisticsNotPrinted";
            this.tsbSetLogisticsNotPrinted.Size = new System.Drawing.Size(172, 22);
            this.tsbSetLogisticsNotPrinted.Text = "设置快递单未打印";
            this.tsbSetLogisticsNotPrinted.Click += new System.EventHandler(this.tsbSetLogisticsNotPrinted_Click);
            // 
            // tsbSetDeliveryPrinted
            // 
            this.tsbSetDeliveryPrinted.Name = "tsbSetDeliveryPrinted";
            this.tsbSetDeliveryPrinted.Size = new System.Drawing.Size(172, 22);
            this.tsbSetDeliveryPrinted.Text = "设置发货单已打印";
            this.tsbSetDeliveryPrinted.Click += new System.EventHandler(this.tsbSetDeliveryPrinted_Click);
            // 
            // tsbSetDeliveryNotPrinted
            // 
            this.tsbSetDeliveryNotPrinted.Name = "tsbSetDeliveryNotPrinted";
            this.tsbSetDeliveryNotPrinted.Size = new System.Drawing.Size(172, 22);
            this.tsbSetDeliveryNotPrinted.Text = "设置发货单未打印";
            this.tsbSetDeliveryNotPrinted.Click += new System.EventHandler(this.tsbSetDeliveryNotPrinted_Click);
            // 
            // tsBatchDelete
            // 
            this.tsBatchDelete.Name = "tsBatchDelete";
            this.tsBatchDelete.Size = new System.Drawing.Size(172, 22);
            this.tsBatchDelete.Text = "批量删除";
            this.tsBatchDelete.Visible = false;
            this.tsBatchDelete.Click += new System.EventHandler(this.tsBatchDelete_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 66);
            // 
            // tsdPrintLogistics
            // 
            this.tsdPrintLogistics.AutoSize = false;
            this.tsdPrintLogistics.AutoToolTip = false;
            this.tsdPrintLogistics.Image = global::jalrero.SoldaFen.View.Properties.Resources.print;
            this.tsdPrintLogistics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdPrintLogistics.Name = "tsdPrintLogistics";
            this.tsdPrintLogistics.Size = new System.Drawing.Size(70, 65);
            this.tsdPrintLogistics.Text = "打印快递单";
            this.tsdPrintLogistics.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsdPrintLogistics.Click += new System.EventHandler(this.tsdPrintLogistics_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.AutoSize = false;
            this.toolStripDropDownButton1.AutoToolTip = false;
            this.toolStripDropDownButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsdPrintDelivery,
            this.tsPrintBillOfLoading});
            this.toolStripDropDownButton1.Image = global::jalrero.SoldaFen.View.Properties.Resources.delivery;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(80, 65);
            this.toolStripDropDownButton1.Text = "打印发货单";
            this.toolStripDropDownButton1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripDropDownButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tsdPrintDelivery
            // 
            this.tsdPrintDelivery.Name = "tsdPrintDelivery";
            this.tsdPrintDelivery.Size = new System.Drawing.Size(152, 22);
            this.tsdPrintDelivery.Text = "打印发货单";
            this.tsdPrintDelivery.Click += new System.EventHandler(this.tsdPrintDelivery_Click);
            // 
            // tsPrintBillOfLoading
            // 
            this.tsPrintBillOfLoading.Name = "tsPrintBillOfLoading";
            this.tsPrintBillOfLoading.Size = new System.Drawing.Size(152, 22);
            this.tsPrintBillOfLoading.Text = "打印提货单";
            this.tsPrintBillOfLoading.Click += new System.EventHandler(this.tsPrintBillOfLoading_Click);
            // 
            // tsdPrintTogher
            // 
            this.tsdPrintTogher.AutoSize = false;
            this.tsdPrintTogher.AutoToolTip = false;
            this.tsdPrintTogher.Image = global::jalrero.SoldaFen.View.Properties.Resources.togther;
            this.tsdPrintTogher.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdPrintTogher.Name = "tsdPrintTogher";
            this.tsdPrintTogher.Size = new System.Drawing.Size(52, 65);
            this.tsdPrintTogher.Text = "套   打";
            this.tsdPrintTogher.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsdPrintTogher.Click += new System.EventHandler(this.tsdPrintTogher_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 66);
            // 
            // tsbBatchSendGoods
            // 
            this.tsbBatchSendGoods.AutoSize = false;
            this.tsbBatchSendGoods.AutoToolTip = false;
            this.tsbBatchSendGoods.Image = global::jalrero.SoldaFen.View.Properties.Resources.send;
            this.tsbBatchSendGoods.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBatchSendGoods.Name = "tsbBatchSendGoods";
            this.tsbBatchSendGoods.Size = new System.Drawing.Size(63, 65);
            this.tsbBatchSendGoods.Text = "批量发货";
            this.tsbBatchSendGoods.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbBatchSendGoods.ToolTipText = "可以对待发货的订单进行批量/扫描发货";
            this.tsbBatchSendGoods.Click += new System.EventHandler(this.tsbBatchSendGoods_Click);
            // 
            // toolStripSplitBtDelete
            // 
            this.toolStripSplitBtDelete.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除订单ToolStripMenuItem,
            this.ToolStripMenuItemDeleteOrders});
            this.toolStripSplitBtDelete.Image = global::jalrero.SoldaFen.View.Properties.Resources.delete;
            this.toolStripSplitBtDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitBtDelete.Name = "toolStripSplitBtDelete";
            this.toolStripSplitBtDelete.Size = new System.Drawing.Size(69, 63);
            this.toolStripSplitBtDelete.Text = "删除订单";
            this.toolStripSplitBtDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripSplitBtDelete.Click += new System.EventHandler(this.toolStripSplitBtDelete_Click);
            // 
            // 删除订单ToolStripMenuItem
            // 
            this.删除订单ToolStripMenuItem.Name = "删除订单ToolStripMenuItem";
            this.删除订单ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.删除订单ToolStripMenuItem.Text = "删除订单";
            this.删除订单ToolStripMenuItem.Click += new System.EventHandler(this.toolStripSplitBtDelete_ButtonClick);
            // 
            // ToolStripMenuItemDeleteOrders
            // 
            this.ToolStripMenuItemDeleteOrders.Name = "ToolStripMenuItemDeleteOrders";
            this.ToolStripMenuItemDeleteOrders.Size = new System.Drawing.Size(148, 22);
            this.ToolStripMenuItemDeleteOrders.Text = "删除历史订单";
            this.ToolStripMenuItemDeleteOrders.Click += new System.EventHandler(this.ToolStripMenuItemDeleteOrders_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 66);
            // 
            // tsdSysSetting
            // 
            this.tsdSysSetting.AutoSize = false;
            this.tsdSysSetting.AutoToolTip = false;
            this.tsdSysSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPrintSetting,
            this.toolStripSeparator6,
            this.tsManageLogistics,
            this.tsManagerDelivery,
            this.tsCanDzmdManage,
            this.tsManagerSender,
            this.tsProductShortName,
            this.tsDefaultProvince,
            this.toolStripSeparator7,
            this.tsColumnVisableSetting,
            this.tsSetDzmdAccount,
            this.tsPrintedLogisticsNo,
            this.tsSetDGVBackColor,
            this.ToolStripMenuItemUniteSetting,
            this.tsSetSFAccount,
            this.tsWaybillCount});
            this.tsdSysSetting.Image = global::jalrero.SoldaFen.View.Properties.Resources.setting;
            this.tsdSysSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdSysSetting.Name = "tsdSysSetting";
            this.tsdSysSetting.Size = new System.Drawing.Size(75, 65);
            this.tsdSysSetting.Text = "系统设置";
            this.tsdSysSetting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tsPrintSetting
            // 
            this.tsPrintSetting.Name = "tsPrintSetting";
            this.tsPrintSetting.Size = new System.Drawing.Size(196, 22);
            this.tsPrintSetting.Text = "打印设置";
            this.tsPrintSetting.Click += new System.EventHandler(this.tsPrintSetting_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(193, 6);
            // 
            // tsManageLogistics
            // 
            this.tsManageLogistics.Name = "tsManageLogistics";
            this.tsManageLogistics.Size = new System.Drawing.Size(196, 22);
            this.tsManageLogistics.Text = "快递单模板管理";
            this.tsManageLogistics.Click += new System.EventHandler(this.tsManageLogistics_Click);
            // 
            // tsManagerDelivery
            // 
            this.tsManagerDelivery.Name = "tsManagerDelivery";
            this.tsManagerDelivery.Size = new System.Drawing.Size(196, 22);
            this.tsManagerDelivery.Text = "发/提货单模板管理";
            this.tsManagerDelivery.Click += new System.EventHandler(this.tsManagerDelivery_Click);
            // 
            // tsCanDzmdManage
            // 
            this.tsCanDzmdManage.Name = "tsCanDzmdManage";
            this.tsCanDzmdManage.Size = new System.Drawing.Size(196, 22);
            this.tsCanDzmdManage.Text = "可用面单数管理";
            this.tsCanDzmdManage.Click += new System.EventHandler(this.tsCanDzmdManage_Click);
            // 
            // tsManagerSender
            // 
            this.tsManagerSender.Name = "tsManagerSender";
            this.tsManagerSender.Size = new System.Drawing.Size(196, 22);
            this.tsManagerSender.Text = "发货人管理";
            this.tsManagerSender.Click += new System.EventHandler(this.tsManagerSender_Click);
            // 
            // tsProductShortName
            // 
            this.tsProductShortName.Name = "tsProductShortName";
            this.tsProductShortName.Size = new System.Drawing.Size(196, 22);
            this.tsProductShortName.Text = "商品简称库";
            this.tsProductShortName.Click += new System.EventHandler(this.tsProductShortName_Click);
            // 
            // tsDefaultProvince
            // 
            this.tsDefaultProvince.Name = "tsDefaultProvince";
            this.tsDefaultProvince.Size = new System.Drawing.Size(196, 22);
            this.tsDefaultProvince.Text = "按省份默认快递";
            this.tsDefaultProvince.Click += new System.EventHandler(this.tsDefaultProvince_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(193, 6);
            // 
            // tsColumnVisableSetting
            // 
            this.tsColumnVisableSetting.Name = "tsColumnVisableSetting";
            this.tsColumnVisableSetting.Size = new System.Drawing.Size(196, 22);
            this.tsColumnVisableSetting.Text = "列表显示设置";
            this.tsColumnVisableSetting.Click += new System.EventHandler(this.tsColumnVisableSetting_Click);
            // 
            // tsSetDzmdAccount
            // 
            this.tsSetDzmdAccount.Name = "tsSetDzmdAccount";
            this.tsSetDzmdAccount.Size = new System.Drawing.Size(196, 22);
            this.tsSetDzmdAccount.Text = "电子面单网点账号设置";
            this.tsSetDzmdAccount.Click += new System.EventHandler(this.tsSetDzmdAccount_Click);
            // 
            // tsPrintedLogisticsNo
            // 
            this.tsPrintedLogisticsNo.Name = "tsPrintedLogisticsNo";
            this.tsPrintedLogisticsNo.Size = new System.Drawing.Size(196, 22);
            this.tsPrintedLogisticsNo.Text = "已拆单面单号查询";
            this.tsPrintedLogisticsNo.Click += new System.EventHandler(this.tsPrintedLogisticsNo_Click);
            // 
            // tsSetDGVBackColor
            // 
            this.tsSetDGVBackColor.Name = "tsSetDGVBackColor";
            this.tsSetDGVBackColor.Size = new System.Drawing.Size(196, 22);
            this.tsSetDGVBackColor.Text = "列表背景色标识设置";
            this.tsSetDGVBackColor.Click += new System.EventHandler(this.tsSetDGVBackColor_Click);
            // 
            // ToolStripMenuItemUniteSetting
            // 
            this.ToolStripMenuItemUniteSetting.Name = "ToolStripMenuItemUniteSetting";
            this.ToolStripMenuItemUniteSetting.Size = new System.Drawing.Size(196, 22);
            this.ToolStripMenuItemUniteSetting.Text = "合并功能设置";
            this.ToolStripMenuItemUniteSetting.Click += new System.EventHandler(this.ToolStripMenuItemUniteSetting_Click);
            // 
            // tsSetSFAccount
            // 
            this.tsSetSFAccount.Name = "tsSetSFAccount";
            this.tsSetSFAccount.Size = new System.Drawing.Size(196, 22);
            this.tsSetSFAccount.Text = "顺丰月结账号设置";
            this.tsSetSFAccount.Click += new System.EventHandler(this.tsSetSFAccount_Click);
            // 
            // tsWaybillCount
            // 
            this.tsWaybillCount.Name = "tsWaybillCount";
            this.tsWaybillCount.Size = new System.Drawing.Size(196, 22);
            this.tsWaybillCount.Text = "单号使用统计";
            this.tsWaybillCount.Click += new System.EventHandler(this.tsWaybillCount_Click);
            // 
            // panelSearch
            // 
            this.panelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSearch.Controls.Add(this.tableLayoutPanel3);
            this.panelSearch.Location = new System.Drawing.Point(573, 1);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(391, 65);
            this.panelSearch.TabIndex = 40;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 10;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.67F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.67F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.33F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.33F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 77F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 101F));
            this.tableLayoutPanel3.Controls.Add(this.simpleButton1, 8, 1);
            this.tableLayoutPanel3.Controls.Add(this.cmbSorting, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.cmbOrderState, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnHighSearch, 8, 1);
            this.tableLayoutPanel3.Controls.Add(this.btnSearch, 7, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtSearchCondition, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.cmbPrintState, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.cmbOrderTime, 5, 0);
            this.tableLayoutPanel3.Controls.Add(this.cmbSearchCondition, 5, 1);
            this.tableLayoutPanel3.Controls.Add(this.cmbUnite, 4, 1);
            this.tableLayoutPanel3.Controls.Add(this.cmbShop, 8, 0);
            this.tableLayoutPanel3.Controls.Add(this.btSortSetting, 7, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(391, 65);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton1.Location = new System.Drawing.Point(214, 37);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(71, 23);
            this.simpleButton1.TabIndex = 47;
            this.simpleButton1.Text = "漏单查询";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // cmbSorting
            // 
            this.cmbSorting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSorting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSorting.DropDownWidth = 145;
            this.cmbSorting.FormattingEnabled = true;
            this.cmbSorting.Location = new System.Drawing.Point(97, 6);
            this.cmbSorting.Name = "cmbSorting";
            this.cmbSorting.Size = new System.Drawing.Size(28, 20);
            this.cmbSorting.TabIndex = 43;
            this.cmbSorting.SelectedIndexChanged += new System.EventHandler(this.cmbSorting_SelectedIndexChanged);
            // 
            // cmbOrderState
            // 
            this.cmbOrderState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbOrderState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrderState.FormattingEnabled = true;
            this.cmbOrderState.Location = new System.Drawing.Point(3, 6);
            this.cmbOrderState.Name = "cmbOrderState";
            this.cmbOrderState.Size = new System.Drawing.Size(39, 20);
            this.cmbOrderState.TabIndex = 33;
            // 
            // btnHighSearch
            // 
            this.btnHighSearch.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnHighSearch.Location = new System.Drawing.Point(291, 37);
            this.btnHighSearch.Name = "btnHighSearch";
            this.btnHighSearch.Size = new System.Drawing.Size(73, 23);
            this.btnHighSearch.TabIndex = 36;
            this.btnHighSearch.Text = "高级查询";
            this.btnHighSearch.Click += new System.EventHandler(this.btnHighSearch_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSearch.Location = new System.Drawing.Point(169, 37);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(39, 23);
            this.btnSearch.TabIndex = 35;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtSearchCondition
            // 
            this.txtSearchCondition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.SetColumnSpan(this.txtSearchCondition, 4);
            this.txtSearchCondition.EditValue = "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割";
            this.txtSearchCondition.Location = new System.Drawing.Point(3, 38);
            this.txtSearchCondition.Name = "txtSearchCondition";
            this.txtSearchCondition.Properties.NullText = "订单编号/商品名称/商家编码/收货人";
            this.txtSearchCondition.Size = new System.Drawing.Size(88, 21);
            this.txtSearchCondition.TabIndex = 37;
            this.txtSearchCondition.ToolTip = "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割";
            this.txtSearchCondition.MouseEnter += new System.EventHandler(this.txtSearchCondition_MouseEnter);
            this.txtSearchCondition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchCondition_KeyDown);
            // 
            // cmbPrintState
            // 
            this.cmbPrintState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPrintState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintState.FormattingEnabled = true;
            this.cmbPrintState.Location = new System.Drawing.Point(50, 6);
            this.cmbPrintState.Name = "cmbPrintState";
            this.cmbPrintState.Size = new System.Drawing.Size(39, 20);
            this.cmbPrintState.TabIndex = 34;
            // 
            // cmbOrderTime
            // 
            this.cmbOrderTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbOrderTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrderTime.FormattingEnabled = true;
            this.cmbOrderTime.Items.AddRange(new object[] {
            "待发货订单"});
            this.cmbOrderTime.Location = new System.Drawing.Point(131, 6);
            this.cmbOrderTime.Name = "cmbOrderTime";
            this.cmbOrderTime.Size = new System.Drawing.Size(28, 20);
            this.cmbOrderTime.TabIndex = 41;
            // 
            // cmbSearchCondition
            // 
            this.cmbSearchCondition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSearchCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSearchCondition.DropDownWidth = 135;
            this.cmbSearchCondition.FormattingEnabled = true;
            this.cmbSearchCondition.Location = new System.Drawing.Point(131, 38);
            this.cmbSearchCondition.MaxDropDownItems = 20;
            this.cmbSearchCondition.Name = "cmbSearchCondition";
            this.cmbSearchCondition.Size = new System.Drawing.Size(28, 20);
            this.cmbSearchCondition.TabIndex = 45;
            // 
            // cmbUnite
            // 
            this.cmbUnite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbUnite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnite.DropDownWidth = 135;
            this.cmbUnite.FormattingEnabled = true;
            this.cmbUnite.Location = new System.Drawing.Point(97, 38);
            this.cmbUnite.MaxDropDownItems = 20;
            this.cmbUnite.Name = "cmbUnite";
            this.cmbUnite.Size = new System.Drawing.Size(28, 20);
            this.cmbUnite.TabIndex = 46;
            // 
            // cmbShop
            // 
            this.cmbShop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.SetColumnSpan(this.cmbShop, 2);
            this.cmbShop.DataSource = null;
            this.cmbShop.DisplayMember = "Name";
            this.cmbShop.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShop.FormattingEnabled = true;
            this.cmbShop.Location = new System.Drawing.Point(214, 5);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new System.Drawing.Size(174, 22);
            this.cmbShop.TabIndex = 32;
            this.cmbShop.ValueMember = "Value";
            // 
            // btSortSetting
            // 
            this.btSortSetting.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btSortSetting.Location = new System.Drawing.Point(169, 4);
            this.btSortSetting.Name = "btSortSetting";
            this.btSortSetting.Size = new System.Drawing.Size(39, 23);
            this.btSortSetting.TabIndex = 48;
            this.btSortSetting.Text = "排序";
            this.btSortSetting.ToolTip = "多条件排序设置";
            this.btSortSetting.Click += new System.EventHandler(this.btSortSetting_Click);
            // 
            // TabControl
            // 
            this.TabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabControl.Location = new System.Drawing.Point(3, 3);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedTabPage = this.tabBaseInfo;
            this.TabControl.Size = new System.Drawing.Size(958, 222);
            this.TabControl.TabIndex = 39;
            this.TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabBaseInfo});
            this.TabControl.Text = "5";
            this.TabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.TabControl_SelectedPageChanged);
            // 
            // tabBaseInfo
            // 
            this.tabBaseInfo.Controls.Add(this.splitContainerForBaseInfo);
            this.tabBaseInfo.Name = "tabBaseInfo";
            this.tabBaseInfo.Size = new System.Drawing.Size(949, 190);
            this.tabBaseInfo.Text = "基本信息";
            // 
            // splitContainerForBaseInfo
            // 
            this.splitContainerForBaseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerForBaseInfo.Location = new System.Drawing.Point(0, 0);
            this.splitContainerForBaseInfo.Name = "splitContainerForBaseInfo";
            this.splitContainerForBaseInfo.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerForBaseInfo.Panel1
            // 
            this.splitContainerForBaseInfo.Panel1.Controls.Add(this.tableLayoutPanel2);
            // 
            // splitContainerForBaseInfo.Panel2
            // 
            this.splitContainerForBaseInfo.Panel2.Controls.Add(this.dgvOrderProduct);
            this.splitContainerForBaseInfo.Size = new System.Drawing.Size(949, 190);
            this.splitContainerForBaseInfo.SplitterDistance = 77;
            this.splitContainerForBaseInfo.SplitterWidth = 1;
            this.splitContainerForBaseInfo.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 10;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 31.87064F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.43416F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.423825F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.837211F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.43416F));
            this.tableLayoutPanel2.Controls.Add(this.txtSplitCode, 8, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelControl3, 7, 2);
            this.tableLayoutPanel2.Controls.Add(this.cmbExpressCompany, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtStreetAddress, 6, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelControl2, 5, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnSettingCity, 4, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtCity, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelControl1, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtPayTotalPrice, 7, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtOrderCode, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblBuyerMessage, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtOrderTime, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblShippingCompany, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblPayTotalPrice, 6, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblFXPhone, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtBuyerMessage, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblOrderTime, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtFXPhone, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtPostFee, 9, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblBuyerNick, 8, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblTotalPrice, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblPostFee, 8, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtTotalPrice, 5, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtReceiver, 9, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblOrderCode, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblShppingCode, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtlogisticsNo, 3, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(949, 77);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // txtSplitCode
            // 
            this.txtSplitCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSplitCode.Location = new System.Drawing.Point(800, 53);
            this.txtSplitCode.Name = "txtSplitCode";
            this.txtSplitCode.Properties.MaxLength = 255;
            this.txtSplitCode.Size = new System.Drawing.Size(146, 21);
            this.txtSplitCode.TabIndex = 66;
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControl3.Location = new System.Drawing.Point(746, 56);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(48, 14);
            this.labelControl3.TabIndex = 65;
            this.labelControl3.Text = "已拆单号";
            // 
            // cmbExpressCompany
            // 
            this.cmbExpressCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbExpressCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExpressCompany.FormattingEnabled = true;
            this.cmbExpressCompany.Items.AddRange(new object[] {
            "待发货订单"});
            this.cmbExpressCompany.Location = new System.Drawing.Point(68, 28);
            this.cmbExpressCompany.Name = "cmbExpressCompany";
            this.cmbExpressCompany.Size = new System.Drawing.Size(189, 20);
            this.cmbExpressCompany.TabIndex = 64;
            // 
            // txtStreetAddress
            // 
            this.txtStreetAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.SetColumnSpan(this.txtStreetAddress, 2);
            this.txtStreetAddress.Location = new System.Drawing.Point(600, 53);
            this.txtStreetAddress.Name = "txtStreetAddress";
            this.txtStreetAddress.Properties.MaxLength = 255;
            this.txtStreetAddress.Size = new System.Drawing.Size(109, 21);
            this.txtStreetAddress.TabIndex = 48;
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControl2.Location = new System.Drawing.Point(546, 56);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 14);
            this.labelControl2.TabIndex = 45;
            this.labelControl2.Text = "街道地址";
            // 
            // btnSettingCity
            // 
            this.btnSettingCity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSettingCity.Location = new System.Drawing.Point(478, 53);
            this.btnSettingCity.Name = "btnSettingCity";
            this.btnSettingCity.Size = new System.Drawing.Size(43, 21);
            this.btnSettingCity.TabIndex = 41;
            this.btnSettingCity.Text = "设置";
            this.btnSettingCity.Click += new System.EventHandler(this.btnSettingCity_Click_1);
            // 
            // txtCity
            // 
            this.txtCity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCity.Location = new System.Drawing.Point(328, 53);
            this.txtCity.Name = "txtCity";
            this.txtCity.Properties.ReadOnly = true;
            this.txtCity.Size = new System.Drawing.Size(144, 21);
            this.txtCity.TabIndex = 40;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControl1.Location = new System.Drawing.Point(274, 56);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 39;
            this.labelControl1.Text = "所在城市";
            // 
            // txtPayTotalPrice
            // 
            this.txtPayTotalPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPayTotalPrice.Location = new System.Drawing.Point(655, 28);
            this.txtPayTotalPrice.Name = "txtPayTotalPrice";
            this.txtPayTotalPrice.Properties.ReadOnly = true;
            this.txtPayTotalPrice.Size = new System.Drawing.Size(54, 21);
            this.txtPayTotalPrice.TabIndex = 27;
            // 
            // txtOrderCode
            // 
            this.txtOrderCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrderCode.Location = new System.Drawing.Point(328, 3);
            this.txtOrderCode.Name = "txtOrderCode";
            this.txtOrderCode.Properties.ReadOnly = true;
            this.txtOrderCode.Size = new System.Drawing.Size(144, 21);
            this.txtOrderCode.TabIndex = 19;
            // 
            // lblBuyerMessage
            // 
            this.lblBuyerMessage.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblBuyerMessage.Location = new System.Drawing.Point(14, 5);
            this.lblBuyerMessage.Name = "lblBuyerMessage";
            this.lblBuyerMessage.Size = new System.Drawing.Size(48, 14);
            this.lblBuyerMessage.TabIndex = 4;
            this.lblBuyerMessage.Text = "订单备注";
            // 
            // txtOrderTime
            // 
            this.txtOrderTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrderTime.Location = new System.Drawing.Point(68, 53);
            this.txtOrderTime.Name = "txtOrderTime";
            this.txtOrderTime.Properties.ReadOnly = true;
            this.txtOrderTime.Size = new System.Drawing.Size(189, 21);
            this.txtOrderTime.TabIndex = 25;
            // 
            // lblShippingCompany
            // 
            this.lblShippingCompany.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblShippingCompany.Location = new System.Drawing.Point(14, 30);
            this.lblShippingCompany.Name = "lblShippingCompany";
            this.lblShippingCompany.Size = new System.Drawing.Size(48, 14);
            this.lblShippingCompany.TabIndex = 5;
            this.lblShippingCompany.Text = "快递公司";
            // 
            // lblPayTotalPrice
            // 
            this.lblPayTotalPrice.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPayTotalPrice.Location = new System.Drawing.Point(601, 30);
            this.lblPayTotalPrice.Name = "lblPayTotalPrice";
            this.lblPayTotalPrice.Size = new System.Drawing.Size(48, 14);
            this.lblPayTotalPrice.TabIndex = 24;
            this.lblPayTotalPrice.Text = "实付总价";
            // 
            // lblFXPhone
            // 
            this.lblFXPhone.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFXPhone.Location = new System.Drawing.Point(501, 5);
            this.lblFXPhone.Name = "lblFXPhone";
            this.lblFXPhone.Size = new System.Drawing.Size(36, 14);
            this.lblFXPhone.TabIndex = 6;
            this.lblFXPhone.Text = "手机号";
            // 
            // txtBuyerMessage
            // 
            this.txtBuyerMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBuyerMessage.Location = new System.Drawing.Point(68, 3);
            this.txtBuyerMessage.Name = "txtBuyerMessage";
            this.txtBuyerMessage.Properties.ReadOnly = true;
            this.txtBuyerMessage.Size = new System.Drawing.Size(189, 21);
            this.txtBuyerMessage.TabIndex = 7;
            // 
            // lblOrderTime
            // 
            this.lblOrderTime.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblOrderTime.Location = new System.Drawing.Point(14, 56);
            this.lblOrderTime.Name = "lblOrderTime";
            this.lblOrderTime.Size = new System.Drawing.Size(48, 14);
            this.lblOrderTime.TabIndex = 22;
            this.lblOrderTime.Text = "下单时间";
            // 
            // txtFXPhone
            // 
            this.txtFXPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.SetColumnSpan(this.txtFXPhone, 3);
            this.txtFXPhone.Location = new System.Drawing.Point(543, 3);
            this.txtFXPhone.Name = "txtFXPhone";
            this.txtFXPhone.Properties.ReadOnly = true;
            this.txtFXPhone.Size = new System.Drawing.Size(166, 21);
            this.txtFXPhone.TabIndex = 9;
            // 
            // txtPostFee
            // 
            this.txtPostFee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPostFee.Location = new System.Drawing.Point(800, 28);
            this.txtPostFee.Name = "txtPostFee";
            this.txtPostFee.Properties.ReadOnly = true;
            this.txtPostFee.Size = new System.Drawing.Size(146, 21);
            this.txtPostFee.TabIndex = 21;
            // 
            // lblBuyerNick
            // 
            this.lblBuyerNick.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblBuyerNick.Location = new System.Drawing.Point(758, 5);
            this.lblBuyerNick.Name = "lblBuyerNick";
            this.lblBuyerNick.Size = new System.Drawing.Size(36, 14);
            this.lblBuyerNick.TabIndex = 10;
            this.lblBuyerNick.Text = "收件人";
            // 
            // lblTotalPrice
            // 
            this.lblTotalPrice.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblTotalPrice.Location = new System.Drawing.Point(489, 30);
            this.lblTotalPrice.Name = "lblTotalPrice";
            this.lblTotalPrice.Size = new System.Drawing.Size(48, 14);
            this.lblTotalPrice.TabIndex = 12;
            this.lblTotalPrice.Text = "商品总价";
            // 
            // lblPostFee
            // 
            this.lblPostFee.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPostFee.Location = new System.Drawing.Point(770, 30);
            this.lblPostFee.Name = "lblPostFee";
            this.lblPostFee.Size = new System.Drawing.Size(24, 14);
            this.lblPostFee.TabIndex = 18;
            this.lblPostFee.Text = "运费";
            // 
            // txtTotalPrice
            // 
            this.txtTotalPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotalPrice.Location = new System.Drawing.Point(543, 28);
            this.txtTotalPrice.Name = "txtTotalPrice";
            this.txtTotalPrice.Properties.ReadOnly = true;
            this.txtTotalPrice.Size = new System.Drawing.Size(51, 21);
            this.txtTotalPrice.TabIndex = 15;
            // 
            // txtReceiver
            // 
            this.txtReceiver.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReceiver.Location = new System.Drawing.Point(800, 3);
            this.txtReceiver.Name = "txtReceiver";
            this.txtReceiver.Properties.ReadOnly = true;
            this.txtReceiver.Size = new System.Drawing.Size(146, 21);
            this.txtReceiver.TabIndex = 13;
            // 
            // lblOrderCode
            // 
            this.lblOrderCode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblOrderCode.Location = new System.Drawing.Point(274, 5);
            this.lblOrderCode.Name = "lblOrderCode";
            this.lblOrderCode.Size = new System.Drawing.Size(48, 14);
            this.lblOrderCode.TabIndex = 16;
            this.lblOrderCode.Text = "订单编号";
            // 
            // lblShppingCode
            // 
            this.lblShppingCode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblShppingCode.Location = new System.Drawing.Point(286, 30);
            this.lblShppingCode.Name = "lblShppingCode";
            this.lblShppingCode.Size = new System.Drawing.Size(36, 14);
            this.lblShppingCode.TabIndex = 37;
            this.lblShppingCode.Text = "运单号";
            // 
            // txtlogisticsNo
            // 
            this.txtlogisticsNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtlogisticsNo.Location = new System.Drawing.Point(328, 28);
            this.txtlogisticsNo.Name = "txtlogisticsNo";
            this.txtlogisticsNo.Properties.ReadOnly = true;
            this.txtlogisticsNo.Size = new System.Drawing.Size(144, 21);
            this.txtlogisticsNo.TabIndex = 38;
            // 
            // dgvOrderProduct
            // 
            this.dgvOrderProduct.AllowUserToAddRows = false;
            this.dgvOrderProduct.AllowUserToDeleteRows = false;
            this.dgvOrderProduct.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvOrderProduct.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvOrderProduct.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrderProduct.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.lblImage,
            this.colId,
            this.colShopId,
            this.colOnlineKey,
            this.SkuId,
            this.bill_orderId,
            this.colProductName,
            this.colProductShortName,
            this.colSellProp,
            this.colProductCode,
            this.colPrice,
            this.colNums,
            this.colPreferential,
            this.colTotalPrice,
            this.DetailUrl});
            this.dgvOrderProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOrderProduct.Location = new System.Drawing.Point(0, 0);
            this.dgvOrderProduct.Name = "dgvOrderProduct";
            this.dgvOrderProduct.RowHeadersVisible = false;
            this.dgvOrderProduct.RowTemplate.Height = 23;
            this.dgvOrderProduct.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvOrderProduct.Size = new System.Drawing.Size(949, 112);
            this.dgvOrderProduct.TabIndex = 0;
            this.dgvOrderProduct.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOrderProduct_CellMouseDown);
            this.dgvOrderProduct.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOrderProduct_CellEndEdit);
            // 
            // lblImage
            // 
            this.lblImage.Frozen = true;
            this.lblImage.HeaderText = "商品图片";
            this.lblImage.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.lblImage.MinimumWidth = 70;
            this.lblImage.Name = "lblImage";
            this.lblImage.Width = 70;
            // 
            // colId
            // 
            this.colId.HeaderText = "id";
            this.colId.Name = "colId";
            this.colId.Visible = false;
            // 
            // colShopId
            // 
            this.colShopId.HeaderText = "ShopId";
            this.colShopId.Name = "colShopId";
            this.colShopId.Visible = false;
            // 
            // colOnlineKey
            // 
            this.colOnlineKey.HeaderText = "商品OnlineKey";
            this.colOnlineKey.Name = "colOnlineKey";
            this.colOnlineKey.Visible = false;
            // 
            // SkuId
            // 
            this.SkuId.HeaderText = "SkuId";
            this.SkuId.Name = "SkuId";
            this.SkuId.Visible = false;
            // 
            // bill_orderId
            // 
            this.bill_orderId.HeaderText = "bill_orderId";
            this.bill_orderId.Name = "bill_orderId";
            this.bill_orderId.Visible = false;
            // 
            // colProductName
            // 
            this.colProductName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colProductName.ContextMenuStrip = this.contextMenuOrderProduct;
            this.colProductName.HeaderText = "商品名称";
            this.colProductName.MinimumWidth = 150;
            this.colProductName.Name = "colProductName";
            this.colProductName.ReadOnly = true;
            this.colProductName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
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
            this.tsCopyProductName.Click += new System.EventHandler(this.tsCopyProductName_Click);
            // 
            // colProductShortName
            // 
            this.colProductShortName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.colProductShortName.DefaultCellStyle = dataGridViewCellStyle3;
            this.colProductShortName.HeaderText = "商品简称(双击可编辑)";
            this.colProductShortName.MaxInputLength = 100;
            this.colProductShortName.MinimumWidth = 150;
            this.colProductShortName.Name = "colProductShortName";
            this.colProductShortName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colProductShortName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colSellProp
            // 
            this.colSellProp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colSellProp.HeaderText = "销售属性";
            this.colSellProp.MinimumWidth = 150;
            this.colSellProp.Name = "colSellProp";
            this.colSellProp.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colSellProp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colProductCode
            // 
            this.colProductCode.HeaderText = "商家编码";
            this.colProductCode.Name = "colProductCode";
            this.colProductCode.ReadOnly = true;
            this.colProductCode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colProductCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colPrice
            // 
            this.colPrice.HeaderText = "单价";
            this.colPrice.MinimumWidth = 60;
            this.colPrice.Name = "colPrice";
            this.colPrice.ReadOnly = true;
            this.colPrice.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPrice.Width = 60;
            // 
            // colNums
            // 
            this.colNums.HeaderText = "数量";
            this.colNums.MinimumWidth = 60;
            this.colNums.Name = "colNums";
            this.colNums.ReadOnly = true;
            this.colNums.Width = 60;
            // 
            // colPreferential
            // 
            this.colPreferential.HeaderText = "优惠";
            this.colPreferential.MinimumWidth = 60;
            this.colPreferential.Name = "colPreferential";
            this.colPreferential.ReadOnly = true;
            this.colPreferential.Width = 60;
            // 
            // colTotalPrice
            // 
            this.colTotalPrice.HeaderText = "总价";
            this.colTotalPrice.MinimumWidth = 60;
            this.colTotalPrice.Name = "colTotalPrice";
            this.colTotalPrice.ReadOnly = true;
            this.colTotalPrice.Width = 60;
            // 
            // DetailUrl
            // 
            this.DetailUrl.HeaderText = "商品地址";
            this.DetailUrl.Name = "DetailUrl";
            this.DetailUrl.Visible = false;
            // 
            // btnRedownloadOrder
            // 
            this.btnRedownloadOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRedownloadOrder.Enabled = false;
            this.btnRedownloadOrder.Location = new System.Drawing.Point(855, 224);
            this.btnRedownloadOrder.Name = "btnRedownloadOrder";
            this.btnRedownloadOrder.Size = new System.Drawing.Size(106, 23);
            this.btnRedownloadOrder.TabIndex = 38;
            this.btnRedownloadOrder.Text = "重新下载该订单";
            this.btnRedownloadOrder.Click += new System.EventHandler(this.btnRedownloadOrder_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(796, 224);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(53, 23);
            this.btnSave.TabIndex = 37;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // contextMenuOrder
            // 
            this.contextMenuOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPrintLogistics,
            this.tsPrintDelivery,
            this.tsPrintTogher,
            this.toolStripSeparator1,
            this.tsDeliveryNotPrint,
            this.tsBatchSendGoods,
            this.toolStripSmsSend,
            this.tsbExport,
            this.toolStripSeparator5,
            this.tsCancelWaybillCode,
            this.tsCancelMailNo,
            this.tsPrintSplitLogistics,
            this.tsGetNewWaybillCode,
            this.tsCreateGYLOrder,
            this.toolStripSeparator10,
            this.tsSelectAll,
            this.tsReverseSelect,
            this.tsClearSelect,
            this.toolStripSeparator2,
            this.txMenuCopyOrderCode,
            this.tsCopylogisticsNo,
            this.tsLogisticsNoFollow,
            this.tsReDownloadOrder,
            this.toolStripSeparator9,
            this.tsDeleteOrder,
            this.tsAbandonOrder,
            this.tsRecoveryOrder});
            this.contextMenuOrder.Name = "contextMenuOrder";
            this.contextMenuOrder.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuOrder.Size = new System.Drawing.Size(221, 518);
            // 
            // tsPrintLogistics
            // 
            this.tsPrintLogistics.Name = "tsPrintLogistics";
            this.tsPrintLogistics.Size = new System.Drawing.Size(220, 22);
            this.tsPrintLogistics.Text = "打印快递单";
            this.tsPrintLogistics.Click += new System.EventHandler(this.tsPrintLogistics_Click_1);
            // 
            // tsPrintDelivery
            // 
            this.tsPrintDelivery.Name = "tsPrintDelivery";
            this.tsPrintDelivery.Size = new System.Drawing.Size(220, 22);
            this.tsPrintDelivery.Text = "打印发货单";
            this.tsPrintDelivery.Click += new System.EventHandler(this.tsPrintDelivery_Click_1);
            // 
            // tsPrintTogher
            // 
            this.tsPrintTogher.Name = "tsPrintTogher";
            this.tsPrintTogher.Size = new System.Drawing.Size(220, 22);
            this.tsPrintTogher.Text = "套打";
            this.tsPrintTogher.Click += new System.EventHandler(this.tsPrintTogher_Click_1);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(217, 6);
            // 
            // tsDeliveryNotPrint
            // 
            this.tsDeliveryNotPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBatchEditPrintInfo,
            this.tsBatchEditSellerRemark,
            this.tsBatchSenderInfo,
            this.toolStripSeparator11,
            this.tsSetLogisticsPrinted,
            this.tsSetLogisticsNotPrinted,
            this.tsSetDeliveryPrinted,
            this.tsDeliveryNotPrints});
            this.tsDeliveryNotPrint.Name = "tsDeliveryNotPrint";
            this.tsDeliveryNotPrint.Size = new System.Drawing.Size(220, 22);
            this.tsDeliveryNotPrint.Text = "批量修改";
            // 
            // tsBatchEditPrintInfo
            // 
            this.tsBatchEditPrintInfo.Name = "tsBatchEditPrintInfo";
            this.tsBatchEditPrintInfo.Size = new System.Drawing.Size(172, 22);
            this.tsBatchEditPrintInfo.Text = "打印信息";
            this.tsBatchEditPrintInfo.Click += new System.EventHandler(this.tsBatchEditPrintInfo_Click_1);
            // 
            // tsBatchEditSellerRemark
            // 
            this.tsBatchEditSellerRemark.Name = "tsBatchEditSellerRemark";
            this.tsBatchEditSellerRemark.Size = new System.Drawing.Size(172, 22);
            this.tsBatchEditSellerRemark.Text = "卖家备注";
            this.tsBatchEditSellerRemark.Click += new System.EventHandler(this.tsBatchEditSellerRemark_Click_1);
            // 
            // tsBatchSenderInfo
            // 
            this.tsBatchSenderInfo.Name = "tsBatchSenderInfo";
            this.tsBatchSenderInfo.Size = new System.Drawing.Size(172, 22);
            this.tsBatchSenderInfo.Text = "发货人信息";
            this.tsBatchSenderInfo.Click += new System.EventHandler(this.tsBatchSenderInfo_Click_1);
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
            this.tsSetLogisticsPrinted.Click += new System.EventHandler(this.tsSetLogisticsPrinted_Click_1);
            // 
            // tsSetLogisticsNotPrinted
            // 
            this.tsSetLogisticsNotPrinted.Name = "tsSetLogisticsNotPrinted";
            this.tsSetLogisticsNotPrinted.Size = new System.Drawing.Size(172, 22);
            this.tsSetLogisticsNotPrinted.Text = "设置快递单未打印";
            this.tsSetLogisticsNotPrinted.Click += new System.EventHandler(this.tsSetLogisticsNotPrinted_Click_1);
            // 
            // tsSetDeliveryPrinted
            // 
            this.tsSetDeliveryPrinted.Name = "tsSetDeliveryPrinted";
            this.tsSetDeliveryPrinted.Size = new System.Drawing.Size(172, 22);
            this.tsSetDeliveryPrinted.Text = "设置发货单已打印";
            this.tsSetDeliveryPrinted.Click += new System.EventHandler(this.tsSetDeliveryPrinted_Click_1);
            // 
            // tsDeliveryNotPrints
            // 
            this.tsDeliveryNotPrints.Name = "tsDeliveryNotPrints";
            this.tsDeliveryNotPrints.Size = new System.Drawing.Size(172, 22);
            this.tsDeliveryNotPrints.Text = "设置发货单未打印";
            this.tsDeliveryNotPrints.Click += new System.EventHandler(this.tsDeliveryNotPrints_Click);
            // 
            // tsBatchSendGoods
            // 
            this.tsBatchSendGoods.Name = "tsBatchSendGoods";
            this.tsBatchSendGoods.Size = new System.Drawing.Size(220, 22);
            this.tsBatchSendGoods.Text = "批量发货";
            this.tsBatchSendGoods.Click += new System.EventHandler(this.tsBatchSendGoods_Click_1);
            // 
            // toolStripSmsSend
            // 
            this.toolStripSmsSend.Name = "toolStripSmsSend";
            this.toolStripSmsSend.Size = new System.Drawing.Size(220, 22);
            this.toolStripSmsSend.Text = "批量发货提醒";
            this.toolStripSmsSend.Click += new System.EventHandler(this.toolStripSmsSend_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(220, 22);
            this.tsbExport.Text = "导出订单";
            this.tsbExport.Click += new System.EventHandler(this.tsbExport_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(217, 6);
            // 
            // tsCancelWaybillCode
            // 
            this.tsCancelWaybillCode.Name = "tsCancelWaybillCode";
            this.tsCancelWaybillCode.Size = new System.Drawing.Size(220, 22);
            this.tsCancelWaybillCode.Text = "回收运单号";
            this.tsCancelWaybillCode.Click += new System.EventHandler(this.tsCancelWaybillCode_Click);
            // 
            // tsCancelMailNo
            // 
            this.tsCancelMailNo.Name = "tsCancelMailNo";
            this.tsCancelMailNo.Size = new System.Drawing.Size(220, 22);
            this.tsCancelMailNo.Text = "回收网点运单号";
            this.tsCancelMailNo.Click += new System.EventHandler(this.tsCancelMailNo_Click);
            // 
            // tsPrintSplitLogistics
            // 
            this.tsPrintSplitLogistics.Name = "tsPrintSplitLogistics";
            this.tsPrintSplitLogistics.Size = new System.Drawing.Size(220, 22);
            this.tsPrintSplitLogistics.Text = "打印多个运单号（拆单）";
            this.tsPrintSplitLogistics.Click += new System.EventHandler(this.tsPrintSplitLogistics_Click);
            // 
            // tsGetNewWaybillCode
            // 
            this.tsGetNewWaybillCode.Name = "tsGetNewWaybillCode";
            this.tsGetNewWaybillCode.Size = new System.Drawing.Size(220, 22);
            this.tsGetNewWaybillCode.Text = "获取新的运单号（换货单）";
            this.tsGetNewWaybillCode.Click += new System.EventHandler(this.tsGetNewWaybillCode_Click);
            // 
            // tsCreateGYLOrder
            // 
            this.tsCreateGYLOrder.Name = "tsCreateGYLOrder";
            this.tsCreateGYLOrder.Size = new System.Drawing.Size(220, 22);
            this.tsCreateGYLOrder.Text = "创建百世供应链订单";
            this.tsCreateGYLOrder.Click += new System.EventHandler(this.tsCreateGYLOrder_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(217, 6);
            // 
            // tsSelectAll
            // 
            this.tsSelectAll.Name = "tsSelectAll";
            this.tsSelectAll.Size = new System.Drawing.Size(220, 22);
            this.tsSelectAll.Text = "全选";
            this.tsSelectAll.Click += new System.EventHandler(this.tsSelectAll_Click);
            // 
            // tsReverseSelect
            // 
            this.tsReverseSelect.Name = "tsReverseSelect";
            this.tsReverseSelect.Size = new System.Drawing.Size(220, 22);
            this.tsReverseSelect.Text = "反选";
            this.tsReverseSelect.Click += new System.EventHandler(this.tsReverseSelect_Click);
            // 
            // tsClearSelect
            // 
            this.tsClearSelect.Name = "tsClearSelect";
            this.tsClearSelect.Size = new System.Drawing.Size(220, 22);
            this.tsClearSelect.Text = "全不选";
            this.tsClearSelect.Click += new System.EventHandler(this.tsClearSelect_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(217, 6);
            // 
            // txMenuCopyOrderCode
            // 
            this.txMenuCopyOrderCode.Name = "txMenuCopyOrderCode";
            this.txMenuCopyOrderCode.Size = new System.Drawing.Size(220, 22);
            this.txMenuCopyOrderCode.Text = "复制订单编号";
            this.txMenuCopyOrderCode.Click += new System.EventHandler(this.txMenuCopyOrderCode_Click);
            // 
            // tsCopylogisticsNo
            // 
            this.tsCopylogisticsNo.Name = "tsCopylogisticsNo";
            this.tsCopylogisticsNo.Size = new System.Drawing.Size(220, 22);
            this.tsCopylogisticsNo.Text = "复制运单号";
            this.tsCopylogisticsNo.Click += new System.EventHandler(this.tsCopylogisticsNo_Click);
            // 
            // tsLogisticsNoFollow
            // 
            this.tsLogisticsNoFollow.Name = "tsLogisticsNoFollow";
            this.tsLogisticsNoFollow.Size = new System.Drawing.Size(220, 22);
            this.tsLogisticsNoFollow.Text = "运单跟踪";
            this.tsLogisticsNoFollow.Click += new System.EventHandler(this.tsLogisticsNoFollow_Click);
            // 
            // tsReDownloadOrder
            // 
            this.tsReDownloadOrder.Name = "tsReDownloadOrder";
            this.tsReDownloadOrder.Size = new System.Drawing.Size(220, 22);
            this.tsReDownloadOrder.Text = "重新下载选中订单";
            this.tsReDownloadOrder.Click += new System.EventHandler(this.tsReDownloadOrder_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(217, 6);
            // 
            // tsDeleteOrder
            // 
            this.tsDeleteOrder.Name = "tsDeleteOrder";
            this.tsDeleteOrder.Size = new System.Drawing.Size(220, 22);
            this.tsDeleteOrder.Text = "删除订单";
            this.tsDeleteOrder.Click += new System.EventHandler(this.tsDeleteOrder_Click);
            // 
            // tsAbandonOrder
            // 
            this.tsAbandonOrder.Name = "tsAbandonOrder";
            this.tsAbandonOrder.Size = new System.Drawing.Size(220, 22);
            this.tsAbandonOrder.Text = "作废订单";
            this.tsAbandonOrder.Click += new System.EventHandler(this.tsAbandonOrder_Click_1);
            // 
            // tsRecoveryOrder
            // 
            this.tsRecoveryOrder.Name = "tsRecoveryOrder";
            this.tsRecoveryOrder.Size = new System.Drawing.Size(220, 22);
            this.tsRecoveryOrder.Text = "恢复订单";
            this.tsRecoveryOrder.Click += new System.EventHandler(this.tsRecoveryOrder_Click_1);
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
            // OrderListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerForAll);
            this.Name = "OrderListView";
            this.Size = new System.Drawing.Size(965, 556);
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            this.splitContainerForAll.Panel1.ResumeLayout(false);
            this.splitContainerForAll.Panel2.ResumeLayout(false);
            this.splitContainerForAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.panelSearch.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchCondition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.tabBaseInfo.ResumeLayout(false);
            this.splitContainerForBaseInfo.Panel1.ResumeLayout(false);
            this.splitContainerForBaseInfo.Panel2.ResumeLayout(false);
            this.splitContainerForBaseInfo.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSplitCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStreetAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayTotalPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuyerMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFXPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPostFee.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReceiver.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtlogisticsNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderProduct)).EndInit();
            this.contextMenuOrderProduct.ResumeLayout(false);
            this.contextMenuOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
