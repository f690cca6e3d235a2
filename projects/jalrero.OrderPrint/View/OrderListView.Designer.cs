namespace jalrero.OrderPrint.View
{
    partial class OrderListView
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.splitContainerForAll = new System.Windows.Forms.SplitContainer();
            this.lblSelectCount = new System.Windows.Forms.Label();
            this.btnResetPageSize = new DevExpress.XtraEditors.SimpleButton();
            this.txtPage = new DevExpress.XtraEditors.TextEdit();
            this.lblPageMessage = new DevExpress.XtraEditors.LabelControl();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnturn = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrev = new DevExpress.XtraEditors.SimpleButton();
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
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbBatchSendGoods = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsPageBatchSendGoods = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPageScanCodeSendGoods = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbBatchEovalute = new System.Windows.Forms.ToolStripButton();
            this.toolStripSplitBtDelete = new System.Windows.Forms.ToolStripSplitButton();
            this.删除订单ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemOrderDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsdPrintShare = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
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
            this.tsRemoteAreaSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tstipSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsShipSorting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSetDzmdAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintedLogisticsNo = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemUniteSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExpressTransferSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSetSFAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.tsWaybillCount = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSetJDCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsKdnServiceSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintLog = new System.Windows.Forms.ToolStripMenuItem();
            this.tsdeliveryMaping = new System.Windows.Forms.ToolStripMenuItem();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSearchMissedOrder = new DevExpress.XtraEditors.SimpleButton();
            this.btnHighSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.txtSearchCondition = new DevExpress.XtraEditors.TextEdit();
            this.cmbShop = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            this.btSortSetting = new DevExpress.XtraEditors.SimpleButton();
            this.cmbDistrictScreening = new jalrero.OrderCommon.Common.PublicControl.UcCustomizeComboBox(this.components);
            this.cmbOrderState = new jalrero.OrderCommon.Common.PublicControl.UcCustomizeComboBox(this.components);
            this.cmbship = new jalrero.OrderCommon.Common.PublicControl.UcCustomizeComboBox(this.components);
            this.cmbPrintState = new jalrero.OrderCommon.Common.PublicControl.UcCustomizeComboBox(this.components);
            this.cmbSorting = new jalrero.OrderCommon.Common.PublicControl.UcCustomizeComboBox(this.components);
            this.cmbOrderTime = new jalrero.OrderCommon.Common.PublicControl.UcCustomizeComboBox(this.components);
            this.cmbUnite = new jalrero.OrderCommon.Common.PublicControl.UcCustomizeComboBox(this.components);
            this.cmbSearchCondition = new jalrero.OrderCommon.Common.PublicControl.UcCustomizeComboBox(this.components);
            this.TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabBaseInfo = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainerForBaseInfo = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pbIM = new System.Windows.Forms.PictureBox();
            this.txtPayTotalPrice = new DevExpress.XtraEditors.TextEdit();
            this.txtOrderCode = new DevExpress.XtraEditors.TextEdit();
            this.cmbEvolateImage = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            this.txtPaypalAccount = new DevExpress.XtraEditors.TextEdit();
            this.lblBuyerMessage = new DevExpress.XtraEditors.LabelControl();
            this.txtOrderTime = new DevExpress.XtraEditors.TextEdit();
            this.lblSellerRemark = new DevExpress.XtraEditors.LabelControl();
            this.lblPayTotalPrice = new DevExpress.XtraEditors.LabelControl();
            this.lblEmail = new DevExpress.XtraEditors.LabelControl();
            this.lblPaypalTadeAccount = new DevExpress.XtraEditors.LabelControl();
            this.txtBuyerMessage = new DevExpress.XtraEditors.TextEdit();
            this.lblOrderTime = new DevExpress.XtraEditors.LabelControl();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.txtPostFee = new DevExpress.XtraEditors.TextEdit();
            this.lblBuyerNick = new DevExpress.XtraEditors.LabelControl();
            this.lblTotalPrice = new DevExpress.XtraEditors.LabelControl();
            this.lblPostFee = new DevExpress.XtraEditors.LabelControl();
            this.lblPayType = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalPrice = new DevExpress.XtraEditors.TextEdit();
            this.txtBuyerNick = new DevExpress.XtraEditors.TextEdit();
            this.txtPayType = new DevExpress.XtraEditors.TextEdit();
            this.lblPaypal = new DevExpress.XtraEditors.LabelControl();
            this.lblOrderCode = new DevExpress.XtraEditors.LabelControl();
            this.txtPaypal = new DevExpress.XtraEditors.TextEdit();
            this.txtSellerRemark = new DevExpress.XtraEditors.MemoEdit();
            this.dgvOrderProduct = new System.Windows.Forms.DataGridView();
            this.lblImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShopId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOnlineKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.skuonlinekey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bill_orderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProductName = new System.Windows.Forms.DataGridViewLinkColumn();
            this.contextMenuOrderProduct = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsCopyProductName = new System.Windows.Forms.ToolStripMenuItem();
            this.colProductShortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSellProp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProductCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNums = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPreferential = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotalPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRefoundState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabExpressInfo = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbRecoDeliveryCps = new System.Windows.Forms.ComboBox();
            this.lblRecoDeliveryCps = new DevExpress.XtraEditors.LabelControl();
            this.txtSplitCode = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cmbExpressCompany = new System.Windows.Forms.ComboBox();
            this.lblCustomerThird = new DevExpress.XtraEditors.LabelControl();
            this.lblExpressCompany = new DevExpress.XtraEditors.LabelControl();
            this.txtInvoiceType = new DevExpress.XtraEditors.TextEdit();
            this.lblCustomerSecond = new DevExpress.XtraEditors.LabelControl();
            this.btnSettingCity = new DevExpress.XtraEditors.SimpleButton();
            this.lblInvoiceType = new DevExpress.XtraEditors.LabelControl();
            this.lblCustomerFirst = new DevExpress.XtraEditors.LabelControl();
            this.lblReceiver = new DevExpress.XtraEditors.LabelControl();
            this.txtInvoiceHead = new DevExpress.XtraEditors.TextEdit();
            this.txtPhone = new DevExpress.XtraEditors.TextEdit();
            this.lblInvoiceHead = new DevExpress.XtraEditors.LabelControl();
            this.lblPhone = new DevExpress.XtraEditors.LabelControl();
            this.txtCompany = new DevExpress.XtraEditors.TextEdit();
            this.lblLogisticsNo = new DevExpress.XtraEditors.LabelControl();
            this.txtCellPhone = new DevExpress.XtraEditors.TextEdit();
            this.lblCompany = new DevExpress.XtraEditors.LabelControl();
            this.txtReceiver = new DevExpress.XtraEditors.TextEdit();
            this.lblCellPhone = new DevExpress.XtraEditors.LabelControl();
            this.txtZipCode = new DevExpress.XtraEditors.TextEdit();
            this.lblStreeAddress = new DevExpress.XtraEditors.LabelControl();
            this.txtStreetAddress = new DevExpress.XtraEditors.TextEdit();
            this.lblZipCode = new DevExpress.XtraEditors.LabelControl();
            this.lblCity = new DevExpress.XtraEditors.LabelControl();
            this.txtCity = new DevExpress.XtraEditors.TextEdit();
            this.txtRegisterNo = new DevExpress.XtraEditors.TextEdit();
            this.txtCustomerSecond = new DevExpress.XtraEditors.TextEdit();
            this.txtlogisticsNo = new DevExpress.XtraEditors.TextEdit();
            this.btnFollowLogistic = new System.Windows.Forms.Button();
            this.btnShowPhone = new System.Windows.Forms.Button();
            this.btnShowMobile = new System.Windows.Forms.Button();
            this.btnShowName = new System.Windows.Forms.Button();
            this.btnShowAdress = new System.Windows.Forms.Button();
            this.txtCustomerThird = new DevExpress.XtraEditors.TextEdit();
            this.btnSearchOutlets = new System.Windows.Forms.Button();
            this.tabExpressQuery = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnGotoPageSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.txtLogististNumber = new DevExpress.XtraEditors.TextEdit();
            this.lblLogisticNumber = new System.Windows.Forms.Label();
            this.txtSendGoodsTime = new DevExpress.XtraEditors.TextEdit();
            this.lblSendGoodsTime = new System.Windows.Forms.Label();
            this.txtExpressCompanyName = new DevExpress.XtraEditors.TextEdit();
            this.lblExpressCompanyName = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.dgvPackageFollowing = new System.Windows.Forms.DataGridView();
            this.colOperation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOperationAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRedownloadOrder = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.contextMenuOrder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsPrintLogistics = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintRefundLogistics = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintSendLogistics = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintRefundSendLogistics = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintDelivery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintTogher = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintBottomSheet = new System.Windows.Forms.ToolStripMenuItem();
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
            this.tsBatchSendGoods = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBatchRefundSendGoods = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSmsSend = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripmUpdateLogi = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBatchEovalute = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.tsCancelWaybillCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCancelMailNo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintSplitLogistics = new System.Windows.Forms.ToolStripMenuItem();
            this.tsGetJDNewCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsGetNewWaybillCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCreateGYLOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsReverseSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsClearSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuSelectOrderForOnePerson = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.txMenuCopyOrderCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCopylogisticsNo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDownloadOrderInvoice = new System.Windows.Forms.ToolStripMenuItem();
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
            ((System.ComponentModel.ISupportInitialize)(this.txtPage.Properties)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.pbIM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayTotalPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaypalAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuyerMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPostFee.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuyerNick.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaypal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSellerRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderProduct)).BeginInit();
            this.contextMenuOrderProduct.SuspendLayout();
            this.tabExpressInfo.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSplitCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInvoiceType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInvoiceHead.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCellPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReceiver.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZipCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStreetAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegisterNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomerSecond.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtlogisticsNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomerThird.Properties)).BeginInit();
            this.tabExpressQuery.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogististNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSendGoodsTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExpressCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPackageFollowing)).BeginInit();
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
            this.splitContainerForAll.Panel1.Controls.Add(this.lblSelectCount);
            this.splitContainerForAll.Panel1.Controls.Add(this.btnResetPageSize);
            this.splitContainerForAll.Panel1.Controls.Add(this.txtPage);
            this.splitContainerForAll.Panel1.Controls.Add(this.lblPageMessage);
            this.splitContainerForAll.Panel1.Controls.Add(this.btnNext);
            this.splitContainerForAll.Panel1.Controls.Add(this.btnturn);
            this.splitContainerForAll.Panel1.Controls.Add(this.btnPrev);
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
            // lblSelectCount
            // 
            this.lblSelectCount.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblSelectCount.AutoSize = true;
            this.lblSelectCount.ForeColor = System.Drawing.Color.Blue;
            this.lblSelectCount.Location = new System.Drawing.Point(860, 280);
            this.lblSelectCount.Name = "lblSelectCount";
            this.lblSelectCount.Size = new System.Drawing.Size(98, 14);
            this.lblSelectCount.TabIndex = 75;
            this.lblSelectCount.Text = "当前选中0条订单";
            // 
            // btnResetPageSize
            // 
            this.btnResetPageSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnResetPageSize.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.btnResetPageSize.Appearance.Options.UseForeColor = true;
            this.btnResetPageSize.Location = new System.Drawing.Point(209, 275);
            this.btnResetPageSize.Name = "btnResetPageSize";
            this.btnResetPageSize.Size = new System.Drawing.Size(111, 23);
            this.btnResetPageSize.TabIndex = 74;
            this.btnResetPageSize.Text = "重置每页显示数量";
            this.btnResetPageSize.Click += new System.EventHandler(this.btnResetPageSize_Click);
            // 
            // txtPage
            // 
            this.txtPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtPage.Location = new System.Drawing.Point(110, 277);
            this.txtPage.Name = "txtPage";
            this.txtPage.Properties.MaxLength = 255;
            this.txtPage.Size = new System.Drawing.Size(48, 21);
            this.txtPage.TabIndex = 73;
            this.txtPage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPage_KeyPress);
            // 
            // lblPageMessage
            // 
            this.lblPageMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPageMessage.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblPageMessage.Appearance.Options.UseForeColor = true;
            this.lblPageMessage.Location = new System.Drawing.Point(326, 280);
            this.lblPageMessage.Name = "lblPageMessage";
            this.lblPageMessage.Size = new System.Drawing.Size(232, 14);
            this.lblPageMessage.TabIndex = 72;
            this.lblPageMessage.Text = "共0页,当前第0页,每页0条订单,总共0条订单";
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNext.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.btnNext.Appearance.Options.UseForeColor = true;
            this.btnNext.Location = new System.Drawing.Point(56, 276);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(48, 23);
            this.btnNext.TabIndex = 71;
            this.btnNext.Text = "下一页";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnturn
            // 
            this.btnturn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnturn.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.btnturn.Appearance.Options.UseForeColor = true;
            this.btnturn.Location = new System.Drawing.Point(164, 276);
            this.btnturn.Name = "btnturn";
            this.btnturn.Size = new System.Drawing.Size(39, 23);
            this.btnturn.TabIndex = 70;
            this.btnturn.Text = "跳转";
            this.btnturn.Click += new System.EventHandler(this.btnturn_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrev.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.btnPrev.Appearance.Options.UseForeColor = true;
            this.btnPrev.Location = new System.Drawing.Point(2, 276);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(48, 23);
            this.btnPrev.TabIndex = 69;
            this.btnPrev.Text = "上一页";
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // dgvOrderList
            // 
            this.dgvOrderList.AllowUserToAddRows = false;
            this.dgvOrderList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Info;
            this.dgvOrderList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvOrderList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvOrderList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvOrderList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvOrderList.CheckBoxColumnVisible = true;
            this.dgvOrderList.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOrderList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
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
            this.dgvOrderList.Size = new System.Drawing.Size(958, 201);
            this.dgvOrderList.TabIndex = 42;
            this.dgvOrderList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOrderList_CellMouseDown_1);
            this.dgvOrderList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvOrderList_ColumnWidthChanged);
            this.dgvOrderList.SelectionChanged += new System.EventHandler(this.dgvOrderList_SelectionChanged);
            this.dgvOrderList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvOrderList_MouseDown);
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
            // 
            // tsMain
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
            this.toolStripSeparator16,
            this.tsbBatchSendGoods,
            this.tsbBatchEovalute,
            this.toolStripSplitBtDelete,
            this.toolStripSeparator4,
            this.tsdPrintShare,
            this.toolStripSeparator5,
            this.tsdSysSetting});
            this.tsMain.Location = new System.Drawing.Point(1, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsMain.Size = new System.Drawing.Size(635, 66);
            this.tsMain.TabIndex = 39;
            this.tsMain.Text = "toolStrip1";
            // 
            // tsbDownload
            // 
            this.tsbDownload.AutoSize = false;
            this.tsbDownload.AutoToolTip = false;
            this.tsbDownload.Image = global::jalrero.OrderPrint.View.Properties.Resources.downlow;
            this.tsbDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDownload.Name = "tsbDownload";
            this.tsbDownload.Size = new System.Drawing.Size(60, 65);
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
            this.tsdBatchEdit.Image = global::jalrero.OrderPrint.View.Properties.Resources.edit;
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
            this.tsdPrintLogistics.Image = global::jalrero.OrderPrint.View.Properties.Resources.print;
            this.tsdPrintLogistics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdPrintLogistics.Name = "tsdPrintLogistics";
            this.tsdPrintLogistics.Size = new System.Drawing.Size(72, 63);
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
            this.toolStripDropDownButton1.Image = global::jalrero.OrderPrint.View.Properties.Resources.delivery;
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
            this.tsdPrintDelivery.Size = new System.Drawing.Size(136, 22);
            this.tsdPrintDelivery.Text = "打印发货单";
            this.tsdPrintDelivery.Click += new System.EventHandler(this.tsdPrintDelivery_Click);
            // 
            // tsPrintBillOfLoading
            // 
            this.tsPrintBillOfLoading.Name = "tsPrintBillOfLoading";
            this.tsPrintBillOfLoading.Size = new System.Drawing.Size(136, 22);
            this.tsPrintBillOfLoading.Text = "打印提货单";
            this.tsPrintBillOfLoading.Click += new System.EventHandler(this.tsPrintBillOfLoading_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(6, 66);
            // 
            // tsbBatchSendGoods
            // 
            this.tsbBatchSendGoods.AutoSize = false;
            this.tsbBatchSendGoods.AutoToolTip = false;
            this.tsbBatchSendGoods.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPageBatchSendGoods,
            this.tsPageScanCodeSendGoods});
            this.tsbBatchSendGoods.Image = global::jalrero.OrderPrint.View.Properties.Resources.send;
            this.tsbBatchSendGoods.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBatchSendGoods.Name = "tsbBatchSendGoods";
            this.tsbBatchSendGoods.Size = new System.Drawing.Size(70, 65);
            this.tsbBatchSendGoods.Text = "批量发货";
            this.tsbBatchSendGoods.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbBatchSendGoods.ToolTipText = "可以对待发货的订单进行批量/扫描发货";
            // 
            // tsPageBatchSendGoods
            // 
            this.tsPageBatchSendGoods.Image = global::jalrero.OrderPrint.View.Properties.Resources.批量发货;
            this.tsPageBatchSendGoods.Name = "tsPageBatchSendGoods";
            this.tsPageBatchSendGoods.Size = new System.Drawing.Size(156, 54);
            this.tsPageBatchSendGoods.Text = "批量发货";
            this.tsPageBatchSendGoods.Click += new System.EventHandler(this.tsPageBatchSendGoods_Click);
            // 
            // tsPageScanCodeSendGoods
            // 
            this.tsPageScanCodeSendGoods.Image = global::jalrero.OrderPrint.View.Properties.Resources.扫码发货;
            this.tsPageScanCodeSendGoods.Name = "tsPageScanCodeSendGoods";
            this.tsPageScanCodeSendGoods.Size = new System.Drawing.Size(156, 54);
            this.tsPageScanCodeSendGoods.Text = "扫码发货";
            this.tsPageScanCodeSendGoods.Click += new System.EventHandler(this.tsPageScanCodeSendGoods_Click);
            // 
            // tsbBatchEovalute
            // 
            this.tsbBatchEovalute.AutoSize = false;
            this.tsbBatchEovalute.AutoToolTip = false;
            this.tsbBatchEovalute.Image = global::jalrero.OrderPrint.View.Properties.Resources.eovalute;
            this.tsbBatchEovalute.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBatchEovalute.Name = "tsbBatchEovalute";
            this.tsbBatchEovalute.Size = new System.Drawing.Size(60, 65);
            this.tsbBatchEovalute.Text = "批量评价";
            this.tsbBatchEovalute.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbBatchEovalute.ToolTipText = "可以对交易成功的订单进行批量评价";
            this.tsbBatchEovalute.Click += new System.EventHandler(this.tsbBatchEovalute_Click);
            // 
            // toolStripSplitBtDelete
            this.toolStripSplitBtDelete.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除订单ToolStripMenuItem,
            this.ToolStripMenuItemOrderDelete});
            this.toolStripSplitBtDelete.Image = global::jalrero.OrderPrint.View.Properties.Resources.delete;
            this.toolStripSplitBtDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitBtDelete.Name = "toolStripSplitBtDelete";
            this.toolStripSplitBtDelete.Size = new System.Drawing.Size(72, 63);
            this.toolStripSplitBtDelete.Text = "删除订单";
            this.toolStripSplitBtDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripSplitBtDelete.Click += new System.EventHandler(this.toolStripSplitBtDelete_Click);
            // 
            // 删除订单ToolStripMenuItem
            this.删除订单ToolStripMenuItem.Name = "删除订单ToolStripMenuItem";
            this.删除订单ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.删除订单ToolStripMenuItem.Text = "删除订单";
            this.删除订单ToolStripMenuItem.Click += new System.EventHandler(this.toolStripSplitBtDelete_ButtonClick);
            //
            // ToolStripMenuItemOrderDelete
            this.ToolStripMenuItemOrderDelete.Name = "ToolStripMenuItemOrderDelete";
            this.ToolStripMenuItemOrderDelete.Size = new System.Drawing.Size(148, 22);
            this.ToolStripMenuItemOrderDelete.Text = "删除历史订单";
            this.ToolStripMenuItemOrderDelete.Click += new System.EventHandler(this.ToolStripMenuItemOrderDelete_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 66);
            // 
            // tsdPrintShare
            this.tsdPrintShare.Image = global::jalrero.OrderPrint.View.Properties.Resources.分享new;
            this.tsdPrintShare.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdPrintShare.Name = "tsdPrintShare";
            this.tsdPrintShare.Size = new System.Drawing.Size(60, 63);
            this.tsdPrintShare.Text = "面单分享";
            this.tsdPrintShare.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsdPrintShare.Click += new System.EventHandler(this.tsdPrintShare_Click);

            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 66);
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
            this.tsRemoteAreaSet,
            this.tstipSet,
            this.tsShipSorting,
            this.tsSetDzmdAccount,
            this.tsPrintedLogisticsNo,
            this.ToolStripMenuItemUniteSetting,
            this.tsExpressTransferSet,
            this.tsSetSFAccount,
            this.tsWaybillCount,
            this.tsSetJDCode,
            this.tsKdnServiceSet,
            this.tsPrintLog,
            this.tsdeliveryMaping});
            this.tsdSysSetting.Image = global::jalrero.OrderPrint.View.Properties.Resources.setting;
            this.tsdSysSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdSysSetting.Name = "tsdSysSetting";
            this.tsdSysSetting.Size = new System.Drawing.Size(70, 65);
            this.tsdSysSetting.Text = "系统设置";
            this.tsdSysSetting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsdSysSetting.ToolTipText = "可以设置打印相关信息\r\n\r\n" +
                                             "可以管理快递单/发货单/提货单/发货人/商品简称库等相关信息\r\n\r\n" +
                                             "可以对列表的列显示和位置进行设置，列表单击表头可以按照该列进行排序\r\n";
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
            // tsRemoteAreaSet
            // 
            this.tsRemoteAreaSet.Name = "tsRemoteAreaSet";
            this.tsRemoteAreaSet.Size = new System.Drawing.Size(196, 22);
            this.tsRemoteAreaSet.Text = "偏远地区设置";
            this.tsRemoteAreaSet.Click += new System.EventHandler(this.tsRemoteAreaSet_Click);
            // 
            // tstipSet
            // 
            this.tstipSet.Name = "tstipSet";
            this.tstipSet.Size = new System.Drawing.Size(196, 22);
            this.tstipSet.Text = "弹窗提示设置";
            this.tstipSet.Click += new System.EventHandler(this.tstipSet_Click);
            // 
            // tsShipSorting
            // 
            this.tsShipSorting.Name = "tsShipSorting";
            this.tsShipSorting.Size = new System.Drawing.Size(196, 22);
            this.tsShipSorting.Text = "快递分拣策略";
            this.tsShipSorting.Click += new System.EventHandler(this.tsShipSorting_Click);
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
            // ToolStripMenuItemUniteSetting
            // 
            this.ToolStripMenuItemUniteSetting.Name = "ToolStripMenuItemUniteSetting";
            this.ToolStripMenuItemUniteSetting.Size = new System.Drawing.Size(196, 22);
            this.ToolStripMenuItemUniteSetting.Text = "合并功能设置";
            this.ToolStripMenuItemUniteSetting.Visible = false;
            this.ToolStripMenuItemUniteSetting.Click += new System.EventHandler(this.ToolStripMenuItemUniteSetting_Click);
            // tsExpressTransferSet
            // 
            this.tsExpressTransferSet.Name = "tsExpressTransferSet";
            this.tsExpressTransferSet.Size = new System.Drawing.Size(196, 22);
            this.tsExpressTransferSet.Text = "安能快递盲区转件设置";
            this.tsExpressTransferSet.Visible = false;
            this.tsExpressTransferSet.Click += new System.EventHandler(this.tsExpressTransferSet_Click);
            // 
            // tsSetSFAccount
            // 
            this.tsSetSFAccount.Name = "tsSetSFAccount";
            this.tsSetSFAccount.Size = new System.Drawing.Size(196, 22);
            this.tsSetSFAccount.Text = "顺丰月结账号设置";
            this.tsSetSFAccount.Visible = false;
            this.tsSetSFAccount.Click += new System.EventHandler(this.tsSetSFAccount_Click);
            // 
            // tsWaybillCount
            // 
            this.tsWaybillCount.Name = "tsWaybillCount";
            this.tsWaybillCount.Size = new System.Drawing.Size(196, 22);
            this.tsWaybillCount.Text = "单号使用统计";
            this.tsWaybillCount.Click += new System.EventHandler(this.tsWaybillCount_Click);
            // 
            // tsSetJDCode
            // 
            this.tsSetJDCode.Name = "tsSetJDCode";
            this.tsSetJDCode.Size = new System.Drawing.Size(196, 22);
            this.tsSetJDCode.Text = "京东商家编码设置";
            this.tsSetJDCode.Click += new System.EventHandler(this.tsSetJDCode_Click);
            // 
            // tsKdnServiceSet
            // 
            this.tsKdnServiceSet.Name = "tsKdnServiceSet";
            this.tsKdnServiceSet.Size = new System.Drawing.Size(196, 22);
            this.tsKdnServiceSet.Text = "网点服务设置";
            this.tsKdnServiceSet.Click += new System.EventHandler(this.tsKdnServiceSet_Click);
            // 
            // tsPrintLog
            // 
            this.tsPrintLog.Name = "tsPrintLog";
            this.tsPrintLog.Size = new System.Drawing.Size(196, 22);
            this.tsPrintLog.Text = "打印日志";
            this.tsPrintLog.Click += new System.EventHandler(this.tsPrintLog_Click);
            //
            // tsdeliveryMaping
            this.tsdeliveryMaping.Name = "tsdeliveryMaping";
            this.tsdeliveryMaping.Size = new System.Drawing.Size(196, 22);
            this.tsdeliveryMaping.Text = "商家快递编码映射";
            this.tsdeliveryMaping.Click += new System.EventHandler(this.tsdeliveryMaping_Click);
            // 
            // panelSearch
            // 
            this.panelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSearch.Controls.Add(this.tableLayoutPanel3);
            this.panelSearch.Location = new System.Drawing.Point(642, 1);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(323, 65);
            this.panelSearch.TabIndex = 40;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 10;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 77F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 87F));
            this.tableLayoutPanel3.Controls.Add(this.btnSearchMissedOrder, 8, 1);
            this.tableLayoutPanel3.Controls.Add(this.btnHighSearch, 8, 1);
            this.tableLayoutPanel3.Controls.Add(this.btnSearch, 7, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtSearchCondition, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.cmbShop, 8, 0);
            this.tableLayoutPanel3.Controls.Add(this.btSortSetting, 7, 0);
            this.tableLayoutPanel3.Controls.Add(this.cmbDistrictScreening, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.cmbOrderState, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.cmbship, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.cmbPrintState, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.cmbSorting, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.cmbOrderTime, 5, 0);
            this.tableLayoutPanel3.Controls.Add(this.cmbUnite, 4, 1);
            this.tableLayoutPanel3.Controls.Add(this.cmbSearchCondition, 5, 1); 
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.69231F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.30769F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(323, 65);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // btnSearchMissedOrder
            // 
            this.btnSearchMissedOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchMissedOrder.Location = new System.Drawing.Point(162, 36);
            this.btnSearchMissedOrder.Name = "btnSearchMissedOrder";
            this.btnSearchMissedOrder.Size = new System.Drawing.Size(71, 23);
            this.btnSearchMissedOrder.TabIndex = 46;
            this.btnSearchMissedOrder.Text = "漏单查询";
            this.btnSearchMissedOrder.Click += new System.EventHandler(this.btnSearchMissedOrder_Click);
            // 
            // btnHighSearch
            // 
            this.btnHighSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnHighSearch.Location = new System.Drawing.Point(239, 36);
            this.btnHighSearch.Name = "btnHighSearch";
            this.btnHighSearch.Size = new System.Drawing.Size(75, 23);
            this.btnHighSearch.TabIndex = 36;
            this.btnHighSearch.Text = "高级查询";
            this.btnHighSearch.Click += new System.EventHandler(this.btnHighSearch_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(117, 36);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(39, 23);
            this.btnSearch.TabIndex = 35;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtSearchCondition
            // 
            this.txtSearchCondition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.SetColumnSpan(this.txtSearchCondition, 2);
            this.txtSearchCondition.EditValue = "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割";
            this.txtSearchCondition.Location = new System.Drawing.Point(3, 37);
            this.txtSearchCondition.Name = "txtSearchCondition";
            this.txtSearchCondition.Properties.NullText = "订单编号/商品名称/商家编码/收货人";
            this.txtSearchCondition.Size = new System.Drawing.Size(38, 21);
            this.txtSearchCondition.TabIndex = 37;
            this.txtSearchCondition.ToolTip = "订单编号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割";
            this.txtSearchCondition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchCondition_KeyDown);
            this.txtSearchCondition.MouseEnter += new System.EventHandler(this.txtSearchCondition_MouseEnter);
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
            this.cmbShop.Location = new System.Drawing.Point(162, 4);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new System.Drawing.Size(158, 22);
            this.cmbShop.TabIndex = 32;
            this.cmbShop.ValueMember = "Value";
            // 
            // btSortSetting
            // 
            this.btSortSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.btSortSetting.Location = new System.Drawing.Point(117, 4);
            this.btSortSetting.Name = "btSortSetting";
            this.btSortSetting.Size = new System.Drawing.Size(39, 23);
            this.btSortSetting.TabIndex = 47;
            this.btSortSetting.Text = "排序";
            this.btSortSetting.ToolTip = "多条件排序设置";
            this.btSortSetting.Click += new System.EventHandler(this.btSortSetting_Click);
            // 
            // cmbDistrictScreening
            // 
            this.cmbDistrictScreening.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDistrictScreening.CType = Jalrero.OrderCommon.Common.DbEntity.Enum.RedrawStyleTypeEnum.POUP;
            this.cmbDistrictScreening.DataSourceImg = null;
            this.cmbDistrictScreening.DisplayMember = "Name";
            this.cmbDistrictScreening.FormattingEnabled = true;
            this.cmbDistrictScreening.itemListHeight = 0;
            this.cmbDistrictScreening.itemListWidth = 0;
            this.cmbDistrictScreening.Location = new System.Drawing.Point(47, 38);
            this.cmbDistrictScreening.Name = "cmbDistrictScreening";
            this.cmbDistrictScreening.Size = new System.Drawing.Size(16, 20);
            this.cmbDistrictScreening.TabIndex = 49;
            this.cmbDistrictScreening.ValueMember = "Value";
            // 
            // cmbOrderState
            // 
            this.cmbOrderState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbOrderState.CType = default(Jalrero.OrderCommon.Common.DbEntity.Enum.RedrawStyleTypeEnum);
            this.cmbOrderState.DataSourceImg = null;
            this.cmbOrderState.DisplayMember = "Name";
            this.cmbOrderState.FormattingEnabled = true;
            this.cmbOrderState.itemListHeight = 0;
            this.cmbOrderState.itemListWidth = 0;
            this.cmbOrderState.Location = new System.Drawing.Point(3, 5);
            this.cmbOrderState.Name = "cmbOrderState";
            this.cmbOrderState.Size = new System.Drawing.Size(16, 20);
            this.cmbOrderState.TabIndex = 50;
            this.cmbOrderState.ValueMember = "Value";
            // 
            // cmbship
            // 
            this.cmbship.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbship.CType = default(Jalrero.OrderCommon.Common.DbEntity.Enum.RedrawStyleTypeEnum);
            this.cmbship.DataSourceImg = null;
            this.cmbship.DisplayMember = "Name";
            this.cmbship.FormattingEnabled = true;
            this.cmbship.itemListHeight = 0;
            this.cmbship.itemListWidth = 0;
            this.cmbship.Location = new System.Drawing.Point(25, 5);
            this.cmbship.Name = "cmbship";
            this.cmbship.Size = new System.Drawing.Size(16, 20);
            this.cmbship.TabIndex = 51;
            this.cmbship.ValueMember = "Value";
            // 
            // cmbPrintState
            // 
            this.cmbPrintState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPrintState.CType = default(Jalrero.OrderCommon.Common.DbEntity.Enum.RedrawStyleTypeEnum);
            this.cmbPrintState.DataSourceImg = null;
            this.cmbPrintState.DisplayMember = "Name";
            this.cmbPrintState.FormattingEnabled = true;
            this.cmbPrintState.itemListHeight = 0;
            this.cmbPrintState.itemListWidth = 0;
            this.cmbPrintState.Location = new System.Drawing.Point(47, 5);
            this.cmbPrintState.Name = "cmbPrintState";
            this.cmbPrintState.Size = new System.Drawing.Size(16, 20);
            this.cmbPrintState.TabIndex = 52;
            this.cmbPrintState.ValueMember = "Value";
            // 
            // cmbSorting
            // 
            this.cmbSorting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSorting.CType = default(Jalrero.OrderCommon.Common.DbEntity.Enum.RedrawStyleTypeEnum);
            this.cmbSorting.DataSourceImg = null;
            this.cmbSorting.DisplayMember = "Name";
            this.cmbSorting.FormattingEnabled = true;
            this.cmbSorting.itemListHeight = 0;
            this.cmbSorting.itemListWidth = 0;
            this.cmbSorting.Location = new System.Drawing.Point(71, 5);
            this.cmbSorting.Name = "cmbSorting";
            this.cmbSorting.Size = new System.Drawing.Size(16, 20);
            this.cmbSorting.TabIndex = 53;
            this.cmbSorting.ValueMember = "Value";
            // 
            // cmbOrderTime
            // 
            this.cmbOrderTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbOrderTime.CType = default(Jalrero.OrderCommon.Common.DbEntity.Enum.RedrawStyleTypeEnum);
            this.cmbOrderTime.DataSourceImg = null;
            this.cmbOrderTime.DisplayMember = "Name";
            this.cmbOrderTime.FormattingEnabled = true;
            this.cmbOrderTime.itemListHeight = 0;
            this.cmbOrderTime.itemListWidth = 0;
            this.cmbOrderTime.Location = new System.Drawing.Point(93, 5);
            this.cmbOrderTime.Name = "cmbOrderTime";
            this.cmbOrderTime.Size = new System.Drawing.Size(16, 20);
            this.cmbOrderTime.TabIndex = 54;
            this.cmbOrderTime.ValueMember = "Value";
            // 
            // cmbUnite
            // 
            this.cmbUnite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbUnite.CType = default(Jalrero.OrderCommon.Common.DbEntity.Enum.RedrawStyleTypeEnum);
            this.cmbUnite.DataSourceImg = null;
            this.cmbUnite.DisplayMember = "Name";
            this.cmbUnite.FormattingEnabled = true;
            this.cmbUnite.itemListHeight = 0;
            this.cmbUnite.itemListWidth = 0;
            this.cmbUnite.Location = new System.Drawing.Point(71, 38);
            this.cmbUnite.Name = "cmbUnite";
            this.cmbUnite.Size = new System.Drawing.Size(16, 20);
            this.cmbUnite.TabIndex = 55;
            this.cmbUnite.ValueMember = "Value";
            // 
            // cmbSearchCondition
            //
            this.cmbSearchCondition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSearchCondition.CType = default(Jalrero.OrderCommon.Common.DbEntity.Enum.RedrawStyleTypeEnum);
            this.cmbSearchCondition.DataSourceImg = null;
            this.cmbSearchCondition.DisplayMember = "Name";
            this.cmbSearchCondition.FormattingEnabled = true;
            this.cmbSearchCondition.itemListHeight = 0;
            this.cmbSearchCondition.itemListWidth = 0;
            this.cmbSearchCondition.Location = new System.Drawing.Point(93, 38);
            this.cmbSearchCondition.Name = "cmbSearchCondition";
            this.cmbSearchCondition.Size = new System.Drawing.Size(16, 20);
            this.cmbSearchCondition.TabIndex = 56;
            this.cmbSearchCondition.ValueMember = "Value";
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
            this.tabBaseInfo,
            this.tabExpressInfo,
            this.tabExpressQuery});
            this.TabControl.Text = "订单详情";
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
            this.tableLayoutPanel2.ColumnCount = 11;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27.77778F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.2963F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.51852F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.2963F));
            this.tableLayoutPanel2.Controls.Add(this.pbIM, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtPayTotalPrice, 10, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtOrderCode, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.cmbEvolateImage, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtPaypalAccount, 10, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblBuyerMessage, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtOrderTime, 10, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblSellerRemark, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblPayTotalPrice, 9, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblEmail, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblPaypalTadeAccount, 9, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtBuyerMessage, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblOrderTime, 9, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtEmail, 4, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtPostFee, 8, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblBuyerNick, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblTotalPrice, 5, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblPostFee, 7, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblPayType, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtTotalPrice, 6, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtBuyerNick, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtPayType, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblPaypal, 5, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblOrderCode, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtPaypal, 6, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtSellerRemark, 1, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(949, 77);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // pbIM
            // 
            this.pbIM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.SetColumnSpan(this.pbIM, 2);
            this.pbIM.Location = new System.Drawing.Point(636, 3);
            this.pbIM.Name = "pbIM";
            this.pbIM.Size = new System.Drawing.Size(98, 19);
            this.pbIM.TabIndex = 44;
            this.pbIM.TabStop = false;
            this.pbIM.Click += new System.EventHandler(this.pbIM_Click);
            // 
            // txtPayTotalPrice
            // 
            this.txtPayTotalPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPayTotalPrice.Location = new System.Drawing.Point(825, 53);
            this.txtPayTotalPrice.Name = "txtPayTotalPrice";
            this.txtPayTotalPrice.Properties.ReadOnly = true;
            this.txtPayTotalPrice.Size = new System.Drawing.Size(121, 21);
            this.txtPayTotalPrice.TabIndex = 27;
            // 
            // txtOrderCode
            // 
            this.txtOrderCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrderCode.Location = new System.Drawing.Point(340, 3);
            this.txtOrderCode.Name = "txtOrderCode";
            this.txtOrderCode.Properties.ReadOnly = true;
            this.txtOrderCode.Size = new System.Drawing.Size(118, 21);
            this.txtOrderCode.TabIndex = 19;
            // 
            // cmbEvolateImage
            // 
            this.cmbEvolateImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbEvolateImage.DataSource = null;
            this.cmbEvolateImage.DisplayMember = "Name";
            this.cmbEvolateImage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbEvolateImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEvolateImage.FormattingEnabled = true;
            this.cmbEvolateImage.Location = new System.Drawing.Point(229, 28);
            this.cmbEvolateImage.Name = "cmbEvolateImage";
            this.cmbEvolateImage.Size = new System.Drawing.Size(40, 22);
            this.cmbEvolateImage.TabIndex = 33;
            this.cmbEvolateImage.ValueMember = "Value";
            // 
            // txtPaypalAccount
            // 
            this.txtPaypalAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPaypalAccount.Location = new System.Drawing.Point(825, 28);
            this.txtPaypalAccount.Name = "txtPaypalAccount";
            this.txtPaypalAccount.Properties.ReadOnly = true;
            this.txtPaypalAccount.Size = new System.Drawing.Size(121, 21);
            this.txtPaypalAccount.TabIndex = 26;
            // 
            // lblBuyerMessage
            // 
            this.lblBuyerMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblBuyerMessage.Location = new System.Drawing.Point(14, 5);
            this.lblBuyerMessage.Name = "lblBuyerMessage";
            this.lblBuyerMessage.Size = new System.Drawing.Size(48, 14);
            this.lblBuyerMessage.TabIndex = 4;
            this.lblBuyerMessage.Text = "买家留言";
            // 
            // txtOrderTime
            // 
            this.txtOrderTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrderTime.Location = new System.Drawing.Point(825, 3);
            this.txtOrderTime.Name = "txtOrderTime";
            this.txtOrderTime.Properties.ReadOnly = true;
            this.txtOrderTime.Size = new System.Drawing.Size(121, 21);
            this.txtOrderTime.TabIndex = 25;
            // 
            // lblSellerRemark
            // 
            this.lblSellerRemark.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblSellerRemark.Location = new System.Drawing.Point(14, 30);
            this.lblSellerRemark.Name = "lblSellerRemark";
            this.lblSellerRemark.Size = new System.Drawing.Size(48, 14);
            this.lblSellerRemark.TabIndex = 5;
            this.lblSellerRemark.Text = "卖家备注";
            // 
            // lblPayTotalPrice
            // 
            this.lblPayTotalPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblPayTotalPrice.Location = new System.Drawing.Point(771, 56);
            this.lblPayTotalPrice.Name = "lblPayTotalPrice";
            this.lblPayTotalPrice.Size = new System.Drawing.Size(48, 14);
            this.lblPayTotalPrice.TabIndex = 24;
            this.lblPayTotalPrice.Text = "实付总价";
            // 
            // lblEmail
            // 
            this.lblEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblEmail.Location = new System.Drawing.Point(286, 56);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(48, 14);
            this.lblEmail.TabIndex = 6;
            this.lblEmail.Text = "电子邮件";
            // 
            // lblPaypalTadeAccount
            // 
            this.lblPaypalTadeAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblPaypalTadeAccount.Location = new System.Drawing.Point(747, 30);
            this.lblPaypalTadeAccount.Name = "lblPaypalTadeAccount";
            this.lblPaypalTadeAccount.Size = new System.Drawing.Size(72, 14);
            this.lblPaypalTadeAccount.TabIndex = 23;
            this.lblPaypalTadeAccount.Text = "支付宝交易号";
            // 
            // txtBuyerMessage
            // 
            this.txtBuyerMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.SetColumnSpan(this.txtBuyerMessage, 2);
            this.txtBuyerMessage.Location = new System.Drawing.Point(68, 3);
            this.txtBuyerMessage.Name = "txtBuyerMessage";
            this.txtBuyerMessage.Properties.ReadOnly = true;
            this.txtBuyerMessage.Size = new System.Drawing.Size(201, 21);
            this.txtBuyerMessage.TabIndex = 7;
            // 
            // lblOrderTime
            // 
            this.lblOrderTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblOrderTime.Location = new System.Drawing.Point(771, 5);
            this.lblOrderTime.Name = "lblOrderTime";
            this.lblOrderTime.Size = new System.Drawing.Size(48, 14);
            this.lblOrderTime.TabIndex = 22;
            this.lblOrderTime.Text = "下单时间";
            // 
            // txtEmail
            // 
            this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmail.Location = new System.Drawing.Point(340, 53);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Properties.ReadOnly = true;
            this.txtEmail.Size = new System.Drawing.Size(118, 21);
            this.txtEmail.TabIndex = 9;
            // 
            // txtPostFee
            // 
            this.txtPostFee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPostFee.Location = new System.Drawing.Point(676, 53);
            this.txtPostFee.Name = "txtPostFee";
            this.txtPostFee.Properties.ReadOnly = true;
            this.txtPostFee.Size = new System.Drawing.Size(58, 21);
            this.txtPostFee.TabIndex = 21;
            // 
            // lblBuyerNick
            // 
            this.lblBuyerNick.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblBuyerNick.Location = new System.Drawing.Point(475, 5);
            this.lblBuyerNick.Name = "lblBuyerNick";
            this.lblBuyerNick.Size = new System.Drawing.Size(48, 14);
            this.lblBuyerNick.TabIndex = 10;
            this.lblBuyerNick.Text = "买家昵称";
            // 
            // lblTotalPrice
            // 
            this.lblTotalPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalPrice.Location = new System.Drawing.Point(475, 56);
            this.lblTotalPrice.Name = "lblTotalPrice";
            this.lblTotalPrice.Size = new System.Drawing.Size(48, 14);
            this.lblTotalPrice.TabIndex = 12;
            this.lblTotalPrice.Text = "商品总价";
            // 
            // lblPostFee
            // 
            this.lblPostFee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblPostFee.Location = new System.Drawing.Point(646, 56);
            this.lblPostFee.Name = "lblPostFee";
            this.lblPostFee.Size = new System.Drawing.Size(24, 14);
            this.lblPostFee.TabIndex = 18;
            this.lblPostFee.Text = "运费";
            // 
            // lblPayType
            // 
            this.lblPayType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblPayType.Location = new System.Drawing.Point(286, 30);
            this.lblPayType.Name = "lblPayType";
            this.lblPayType.Size = new System.Drawing.Size(48, 14);
            this.lblPayType.TabIndex = 11;
            this.lblPayType.Text = "付款方式";
            // 
            // txtTotalPrice
            // 
            this.txtTotalPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotalPrice.Location = new System.Drawing.Point(529, 53);
            this.txtTotalPrice.Name = "txtTotalPrice";
            this.txtTotalPrice.Properties.ReadOnly = true;
            this.txtTotalPrice.Size = new System.Drawing.Size(101, 21);
            this.txtTotalPrice.TabIndex = 15;
            // 
            // txtBuyerNick
            // 
            this.txtBuyerNick.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBuyerNick.Location = new System.Drawing.Point(529, 3);
            this.txtBuyerNick.Name = "txtBuyerNick";
            this.txtBuyerNick.Properties.ReadOnly = true;
            this.txtBuyerNick.Size = new System.Drawing.Size(101, 21);
            this.txtBuyerNick.TabIndex = 13;
            // 
            // txtPayType
            // 
            this.txtPayType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPayType.Location = new System.Drawing.Point(340, 28);
            this.txtPayType.Name = "txtPayType";
            this.txtPayType.Properties.ReadOnly = true;
            this.txtPayType.Size = new System.Drawing.Size(118, 21);
            this.txtPayType.TabIndex = 14;
            // 
            // lblPaypal
            // 
            this.lblPaypal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblPaypal.Location = new System.Drawing.Point(464, 30);
            this.lblPaypal.Name = "lblPaypal";
            this.lblPaypal.Size = new System.Drawing.Size(60, 14);
            this.lblPaypal.TabIndex = 17;
            this.lblPaypal.Text = "支付宝账号";
            // 
            // lblOrderCode
            // 
            this.lblOrderCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblOrderCode.Location = new System.Drawing.Point(286, 5);
            this.lblOrderCode.Name = "lblOrderCode";
            this.lblOrderCode.Size = new System.Drawing.Size(48, 14);
            this.lblOrderCode.TabIndex = 16;
            this.lblOrderCode.Text = "订单编号";
            // 
            // txtPaypal
            // 
            this.txtPaypal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.SetColumnSpan(this.txtPaypal, 3);
            this.txtPaypal.Location = new System.Drawing.Point(529, 28);
            this.txtPaypal.Name = "txtPaypal";
            this.txtPaypal.Properties.ReadOnly = true;
            this.txtPaypal.Size = new System.Drawing.Size(205, 21);
            this.txtPaypal.TabIndex = 20;
            // 
            // txtSellerRemark
            // 
            this.txtSellerRemark.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSellerRemark.Location = new System.Drawing.Point(68, 28);
            this.txtSellerRemark.Name = "txtSellerRemark";
            this.txtSellerRemark.Properties.MaxLength = 500;
            this.txtSellerRemark.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tableLayoutPanel2.SetRowSpan(this.txtSellerRemark, 2);
            this.txtSellerRemark.Size = new System.Drawing.Size(155, 46);
            this.txtSellerRemark.TabIndex = 0;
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
            this.skuonlinekey,
            this.bill_orderId,
            this.colProductName,
            this.colProductShortName,
            this.colWeight,
            this.colSellProp,
            this.colProductCode,
            this.colPrice,
            this.colNums,
            this.colPreferential,
            this.colTotalPrice,
            this.colRefoundState,
            this.productState});
            this.dgvOrderProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOrderProduct.Location = new System.Drawing.Point(0, 0);
            this.dgvOrderProduct.Name = "dgvOrderProduct";
            this.dgvOrderProduct.RowHeadersVisible = false;
            this.dgvOrderProduct.RowTemplate.Height = 23;
            this.dgvOrderProduct.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvOrderProduct.Size = new System.Drawing.Size(949, 112);
            this.dgvOrderProduct.TabIndex = 0;
            this.dgvOrderProduct.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOrderProduct_CellContentClick);
            this.dgvOrderProduct.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOrderProduct_CellEndEdit);
            this.dgvOrderProduct.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOrderProduct_CellMouseDown);
            this.dgvOrderProduct.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvOrderProduct_DataError);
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
            // skuonlinekey
            // 
            this.skuonlinekey.HeaderText = "skuonlinekey";
            this.skuonlinekey.Name = "skuonlinekey";
            this.skuonlinekey.Visible = false;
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
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.colProductShortName.DefaultCellStyle = dataGridViewCellStyle2;
            this.colProductShortName.HeaderText = "商品简称(双击可编辑)";
            this.colProductShortName.MaxInputLength = 100;
            this.colProductShortName.MinimumWidth = 150;
            this.colProductShortName.Name = "colProductShortName";
            this.colProductShortName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colProductShortName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colWeight
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.colWeight.DefaultCellStyle = dataGridViewCellStyle3;
            this.colWeight.HeaderText = "重量kg(可编辑)";
            this.colWeight.Name = "colWeight";
            this.colWeight.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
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
            // colRefoundState
            // 
            this.colRefoundState.HeaderText = "退款状态";
            this.colRefoundState.MinimumWidth = 100;
            this.colRefoundState.Name = "colRefoundState";
            this.colRefoundState.ReadOnly = true;
            // 
            // productState
            // 
            this.productState.HeaderText = "交易状态";
            this.productState.Name = "productState";
            // 
            // tabExpressInfo
            // 
            this.tabExpressInfo.Controls.Add(this.tableLayoutPanel1);
            this.tabExpressInfo.Name = "tabExpressInfo";
            this.tabExpressInfo.Size = new System.Drawing.Size(949, 190);
            this.tabExpressInfo.Text = "快递信息";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 12;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27.19082F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.8463F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.24763F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.71525F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 226F));
            this.tableLayoutPanel1.Controls.Add(this.cmbRecoDeliveryCps, 9, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblRecoDeliveryCps, 8, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtSplitCode, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cmbExpressCompany, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCustomerThird, 6, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblExpressCompany, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtInvoiceType, 10, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblCustomerSecond, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnSettingCity, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblInvoiceType, 9, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblCustomerFirst, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblReceiver, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtInvoiceHead, 7, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtPhone, 10, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblInvoiceHead, 6, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblPhone, 9, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtCompany, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblLogisticsNo, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtCellPhone, 10, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCompany, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtReceiver, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCellPhone, 9, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtZipCode, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblStreeAddress, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtStreetAddress, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblZipCode, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblCity, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtCity, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtRegisterNo, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtCustomerSecond, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtlogisticsNo, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnFollowLogistic, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnShowPhone, 11, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnShowMobile, 11, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnShowName, 8, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnShowAdress, 7, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtCustomerThird, 7, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnSearchOutlets, 8, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(949, 190);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cmbRecoDeliveryCps
            // 
            this.cmbRecoDeliveryCps.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbRecoDeliveryCps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRecoDeliveryCps.FormattingEnabled = true;
            this.cmbRecoDeliveryCps.Items.AddRange(new object[] {
            "待发货订单"});
            this.cmbRecoDeliveryCps.Location = new System.Drawing.Point(686, 133);
            this.cmbRecoDeliveryCps.Name = "cmbRecoDeliveryCps";
            this.cmbRecoDeliveryCps.Size = new System.Drawing.Size(32, 20);
            this.cmbRecoDeliveryCps.TabIndex = 74;
            // 
            // lblRecoDeliveryCps
            // 
            this.lblRecoDeliveryCps.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecoDeliveryCps.Location = new System.Drawing.Point(608, 136);
            this.lblRecoDeliveryCps.Name = "lblRecoDeliveryCps";
            this.lblRecoDeliveryCps.Size = new System.Drawing.Size(72, 14);
            this.lblRecoDeliveryCps.TabIndex = 72;
            this.lblRecoDeliveryCps.Text = "推荐配送编码";
            // 
            // txtSplitCode
            // 
            this.txtSplitCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.txtSplitCode, 4);
            this.txtSplitCode.Location = new System.Drawing.Point(83, 167);
            this.txtSplitCode.Name = "txtSplitCode";
            this.txtSplitCode.Properties.MaxLength = 255;
            this.txtSplitCode.Size = new System.Drawing.Size(219, 21);
            this.txtSplitCode.TabIndex = 67;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Location = new System.Drawing.Point(29, 170);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 66;
            this.labelControl1.Text = "已拆单号";
            // 
            // cmbExpressCompany
            // 
            this.cmbExpressCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.cmbExpressCompany, 2);
            this.cmbExpressCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExpressCompany.FormattingEnabled = true;
            this.cmbExpressCompany.Items.AddRange(new object[] {
            "待发货订单"});
            this.cmbExpressCompany.Location = new System.Drawing.Point(83, 10);
            this.cmbExpressCompany.Name = "cmbExpressCompany";
            this.cmbExpressCompany.Size = new System.Drawing.Size(87, 20);
            this.cmbExpressCompany.TabIndex = 63;
            // 
            // lblCustomerThird
            // 
            this.lblCustomerThird.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblCustomerThird.Location = new System.Drawing.Point(399, 136);
            this.lblCustomerThird.Name = "lblCustomer_3";
            this.lblCustomerThird.Size = new System.Drawing.Size(86, 14);
            this.lblCustomerThird.TabIndex = 61;
            this.lblCustomerThird.Text = "收件人自定义_3";
            // 
            // lblExpressCompany
            // 
            this.lblExpressCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblExpressCompany.Location = new System.Drawing.Point(29, 13);
            this.lblExpressCompany.Name = "lblExpressCompany";
            this.lblExpressCompany.Size = new System.Drawing.Size(48, 14);
            this.lblExpressCompany.TabIndex = 35;
            this.lblExpressCompany.Text = "快递公司";
            // 
            // txtInvoiceType
            // 
            this.txtInvoiceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInvoiceType.Location = new System.Drawing.Point(686, 92);
            this.txtInvoiceType.Name = "txtInvoiceType";
            this.txtInvoiceType.Properties.MaxLength = 255;
            this.txtInvoiceType.Size = new System.Drawing.Size(32, 21);
            this.txtInvoiceType.TabIndex = 60;
            // 
            // lblCustomerSecond
            // 
            this.lblCustomerSecond.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblCustomerSecond.Location = new System.Drawing.Point(183, 136);
            this.lblCustomerSecond.Name = "lblCustomer_2";
            this.lblCustomerSecond.Size = new System.Drawing.Size(86, 14);
            this.lblCustomerSecond.TabIndex = 46;
            this.lblCustomerSecond.Text = "收件人自定义_2";
            // 
            // btnSettingCity
            // 
            this.btnSettingCity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnSettingCity.Location = new System.Drawing.Point(126, 50);
            this.btnSettingCity.Name = "btnSettingCity";
            this.btnSettingCity.Size = new System.Drawing.Size(43, 23);
            this.btnSettingCity.TabIndex = 40;
            this.btnSettingCity.Text = "设置";
            this.btnSettingCity.Click += new System.EventHandler(this.btnSettingCity_Click);
            // 
            // lblInvoiceType
            // 
            this.lblInvoiceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblInvoiceType.Location = new System.Drawing.Point(632, 95);
            this.lblInvoiceType.Name = "lblInvoiceType";
            this.lblInvoiceType.Size = new System.Drawing.Size(48, 14);
            this.lblInvoiceType.TabIndex = 59;
            this.lblInvoiceType.Text = "发票分类";
            // 
            // lblCustomerFirst
            // 
            this.lblCustomerFirst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblCustomerFirst.Location = new System.Drawing.Point(29, 136);
            this.lblCustomerFirst.Name = "lblCustomer_1";
            this.lblCustomerFirst.Size = new System.Drawing.Size(48, 14);
            this.lblCustomerFirst.TabIndex = 38;
            this.lblCustomerFirst.Text = "买家税号";
            // 
            // lblReceiver
            // 
            this.lblReceiver.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblReceiver.Location = new System.Drawing.Point(449, 13);
            this.lblReceiver.Name = "lblReceiver";
            this.lblReceiver.Size = new System.Drawing.Size(36, 14);
            this.lblReceiver.TabIndex = 51;
            this.lblReceiver.Text = "收货人";
            // 
            // txtInvoiceHead
            // 
            this.txtInvoiceHead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInvoiceHead.Location = new System.Drawing.Point(491, 92);
            this.txtInvoiceHead.Name = "txtInvoiceHead";
            this.txtInvoiceHead.Properties.MaxLength = 255;
            this.txtInvoiceHead.Size = new System.Drawing.Size(39, 21);
            this.txtInvoiceHead.TabIndex = 54;
            // 
            // txtPhone
            // 
            this.txtPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPhone.Location = new System.Drawing.Point(686, 51);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Properties.MaxLength = 255;
            this.txtPhone.Size = new System.Drawing.Size(32, 21);
            this.txtPhone.TabIndex = 58;
            // 
            // lblInvoiceHead
            // 
            this.lblInvoiceHead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblInvoiceHead.Location = new System.Drawing.Point(437, 95);
            this.lblInvoiceHead.Name = "lblInvoiceHead";
            this.lblInvoiceHead.Size = new System.Drawing.Size(48, 14);
            this.lblInvoiceHead.TabIndex = 53;
            this.lblInvoiceHead.Text = "发票抬头";
            // 
            // lblPhone
            // 
            this.lblPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblPhone.Location = new System.Drawing.Point(632, 54);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(48, 14);
            this.lblPhone.TabIndex = 57;
            this.lblPhone.Text = "固定电话";
            // 
            // txtCompany
            // 
            this.txtCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.txtCompany, 2);
            this.txtCompany.Location = new System.Drawing.Point(275, 92);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Properties.MaxLength = 255;
            this.txtCompany.Size = new System.Drawing.Size(115, 21);
            this.txtCompany.TabIndex = 48;
            // 
            // lblLogisticsNo
            // 
            this.lblLogisticsNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblLogisticsNo.Location = new System.Drawing.Point(233, 13);
            this.lblLogisticsNo.Name = "lblLogisticsNo";
            this.lblLogisticsNo.Size = new System.Drawing.Size(36, 14);
            this.lblLogisticsNo.TabIndex = 43;
            this.lblLogisticsNo.Text = "运单号";
            // 
            // txtCellPhone
            // 
            this.txtCellPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCellPhone.Location = new System.Drawing.Point(686, 10);
            this.txtCellPhone.Name = "txtCellPhone";
            this.txtCellPhone.Properties.MaxLength = 255;
            this.txtCellPhone.Size = new System.Drawing.Size(32, 21);
            this.txtCellPhone.TabIndex = 56;
            // 
            // lblCompany
            // 
            this.lblCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblCompany.Location = new System.Drawing.Point(221, 95);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(48, 14);
            this.lblCompany.TabIndex = 45;
            this.lblCompany.Text = "所在单位";
            // 
            // txtReceiver
            // 
            this.txtReceiver.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReceiver.Location = new System.Drawing.Point(491, 10);
            this.txtReceiver.Name = "txtReceiver";
            this.txtReceiver.Properties.MaxLength = 255;
            this.txtReceiver.Size = new System.Drawing.Size(39, 21);
            this.txtReceiver.TabIndex = 52;
            // 
            // lblCellPhone
            // 
            this.lblCellPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblCellPhone.Location = new System.Drawing.Point(644, 13);
            this.lblCellPhone.Name = "lblCellPhone";
            this.lblCellPhone.Size = new System.Drawing.Size(36, 14);
            this.lblCellPhone.TabIndex = 55;
            this.lblCellPhone.Text = "手机号";
            // 
            // txtZipCode
            // 
            this.txtZipCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.txtZipCode, 2);
            this.txtZipCode.Location = new System.Drawing.Point(83, 92);
            this.txtZipCode.Name = "txtZipCode";
            this.txtZipCode.Properties.MaxLength = 255;
            this.txtZipCode.Size = new System.Drawing.Size(87, 21);
            this.txtZipCode.TabIndex = 41;
            // 
            // lblStreeAddress
            // 
            this.lblStreeAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblStreeAddress.Location = new System.Drawing.Point(221, 54);
            this.lblStreeAddress.Name = "lblStreeAddress";
            this.lblStreeAddress.Size = new System.Drawing.Size(48, 14);
            this.lblStreeAddress.TabIndex = 44;
            this.lblStreeAddress.Text = "街道地址";
            // 
            // txtStreetAddress
            // 
            this.txtStreetAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.txtStreetAddress, 3);
            this.txtStreetAddress.Location = new System.Drawing.Point(275, 51);
            this.txtStreetAddress.Name = "txtStreetAddress";
            this.txtStreetAddress.Properties.MaxLength = 255;
            this.txtStreetAddress.Size = new System.Drawing.Size(210, 21);
            this.txtStreetAddress.TabIndex = 47;
            // 
            // lblZipCode
            // 
            this.lblZipCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblZipCode.Location = new System.Drawing.Point(29, 95);
            this.lblZipCode.Name = "lblZipCode";
            this.lblZipCode.Size = new System.Drawing.Size(48, 14);
            this.lblZipCode.TabIndex = 37;
            this.lblZipCode.Text = "邮政编码";
            // 
            // lblCity
            // 
            this.lblCity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblCity.Location = new System.Drawing.Point(29, 54);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(48, 14);
            this.lblCity.TabIndex = 36;
            this.lblCity.Text = "所在城市";
            // 
            // txtCity
            // 
            this.txtCity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCity.Location = new System.Drawing.Point(83, 51);
            this.txtCity.Name = "txtCity";
            this.txtCity.Properties.ReadOnly = true;
            this.txtCity.Size = new System.Drawing.Size(37, 21);
            this.txtCity.TabIndex = 39;
            // 
            // txtRegisterNo
            // 
            this.txtRegisterNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.txtRegisterNo, 2);
            this.txtRegisterNo.Location = new System.Drawing.Point(83, 133);
            this.txtRegisterNo.Name = "txtRegisterNo";
            this.txtRegisterNo.Properties.MaxLength = 255;
            this.txtRegisterNo.Size = new System.Drawing.Size(87, 21);
            this.txtRegisterNo.TabIndex = 42;
            // 
            // txtCustomerSecond
            // 
            this.txtCustomerSecond.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.txtCustomerSecond, 2);
            this.txtCustomerSecond.Location = new System.Drawing.Point(275, 133);
            this.txtCustomerSecond.Name = "txtCustomer_2";
            this.txtCustomerSecond.Properties.MaxLength = 255;
            this.txtCustomerSecond.Size = new System.Drawing.Size(115, 21);
            this.txtCustomerSecond.TabIndex = 49;
            // 
            // txtlogisticsNo
            // 
            this.txtlogisticsNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtlogisticsNo.Location = new System.Drawing.Point(275, 10);
            this.txtlogisticsNo.Name = "txtlogisticsNo";
            this.txtlogisticsNo.Properties.MaxLength = 255;
            this.txtlogisticsNo.Size = new System.Drawing.Size(27, 21);
            this.txtlogisticsNo.TabIndex = 50;
            // 
            // btnFollowLogistic
            // 
            this.btnFollowLogistic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFollowLogistic.Enabled = false;
            this.btnFollowLogistic.Location = new System.Drawing.Point(308, 9);
            this.btnFollowLogistic.Name = "btnFollowLogistic";
            this.btnFollowLogistic.Size = new System.Drawing.Size(82, 23);
            this.btnFollowLogistic.TabIndex = 64;
            this.btnFollowLogistic.Text = "快递查询";
            this.btnFollowLogistic.UseVisualStyleBackColor = true;
            this.btnFollowLogistic.Click += new System.EventHandler(this.btnFollowLogistic_Click);
            // 
            // btnShowPhone
            // 
            this.btnShowPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnShowPhone.Location = new System.Drawing.Point(724, 50);
            this.btnShowPhone.Name = "btnShowPhone";
            this.btnShowPhone.Size = new System.Drawing.Size(75, 23);
            this.btnShowPhone.TabIndex = 68;
            this.btnShowPhone.Text = "展示电话";
            this.btnShowPhone.UseVisualStyleBackColor = true;
            this.btnShowPhone.Visible = false;
            this.btnShowPhone.Click += new System.EventHandler(this.btnShowPhone_Click);
            // 
            // btnShowMobile
            // 
            this.btnShowMobile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnShowMobile.Location = new System.Drawing.Point(724, 9);
            this.btnShowMobile.Name = "btnShowMobile";
            this.btnShowMobile.Size = new System.Drawing.Size(75, 23);
            this.btnShowMobile.TabIndex = 69;
            this.btnShowMobile.Text = "展示电话";
            this.btnShowMobile.UseVisualStyleBackColor = true;
            this.btnShowMobile.Click += new System.EventHandler(this.btnShowMobile_Click);
            // 
            // btnShowName
            // 
            this.btnShowName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnShowName.Location = new System.Drawing.Point(536, 9);
            this.btnShowName.Name = "btnShowName";
            this.btnShowName.Size = new System.Drawing.Size(64, 23);
            this.btnShowName.TabIndex = 70;
            this.btnShowName.Text = "展示姓名";
            this.btnShowName.UseVisualStyleBackColor = true;
            this.btnShowName.Click += new System.EventHandler(this.btnShowName_Click);
            // 
            // btnShowAdress
            // 
            this.btnShowAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.tableLayoutPanel1.SetColumnSpan(this.btnShowAdress, 2);
            this.btnShowAdress.Location = new System.Drawing.Point(491, 50);
            this.btnShowAdress.Name = "btnShowAdress";
            this.btnShowAdress.Size = new System.Drawing.Size(72, 23);
            this.btnShowAdress.TabIndex = 71;
            this.btnShowAdress.Text = "展示地址";
            this.btnShowAdress.UseVisualStyleBackColor = true;
            this.btnShowAdress.Click += new System.EventHandler(this.btnShowAdress_Click);
            // 
            // txtCustomerThird
            // 
            this.txtCustomerThird.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.txtCustomerThird, 2);
            this.txtCustomerThird.Location = new System.Drawing.Point(491, 133);
            this.txtCustomerThird.Name = "txtCustomer_3";
            this.txtCustomerThird.Properties.MaxLength = 255;
            this.txtCustomerThird.Size = new System.Drawing.Size(109, 21);
            this.txtCustomerThird.TabIndex = 62;
            // 
            // btnSearchOutlets
            // 
            this.btnSearchOutlets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnSearchOutlets.Location = new System.Drawing.Point(536, 91);
            this.btnSearchOutlets.Name = "btnSearchOutlets";
            this.btnSearchOutlets.Size = new System.Drawing.Size(64, 23);
            this.btnSearchOutlets.TabIndex = 65;
            this.btnSearchOutlets.Text = "网点查询";
            this.btnSearchOutlets.UseVisualStyleBackColor = true;
            this.btnSearchOutlets.Visible = false;
            this.btnSearchOutlets.Click += new System.EventHandler(this.btnSearchOutlets_Click);
            // 
            // tabExpressQuery
            // 
            this.tabExpressQuery.Controls.Add(this.splitContainer1);
            this.tabExpressQuery.Name = "tabExpressQuery";
            this.tabExpressQuery.Size = new System.Drawing.Size(949, 190);
            this.tabExpressQuery.Text = "快递跟踪";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            //
            this.splitContainer1.Panel1.Controls.Add(this.btnGotoPageSearch);
            this.splitContainer1.Panel1.Controls.Add(this.btnRefresh);
            this.splitContainer1.Panel1.Controls.Add(this.txtLogististNumber);
            this.splitContainer1.Panel1.Controls.Add(this.lblLogisticNumber);
            this.splitContainer1.Panel1.Controls.Add(this.txtSendGoodsTime);
            this.splitContainer1.Panel1.Controls.Add(this.lblSendGoodsTime);
            this.splitContainer1.Panel1.Controls.Add(this.txtExpressCompanyName);
            this.splitContainer1.Panel1.Controls.Add(this.lblExpressCompanyName);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lblMessage);
            this.splitContainer1.Panel2.Controls.Add(this.dgvPackageFollowing);
            this.splitContainer1.Size = new System.Drawing.Size(949, 190);
            this.splitContainer1.SplitterDistance = 310;
            this.splitContainer1.TabIndex = 0;
            // 
            // btnGotoPageSearch
            // 
            this.btnGotoPageSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGotoPageSearch.Enabled = false;
            this.btnGotoPageSearch.Location = new System.Drawing.Point(216, 154);
            this.btnGotoPageSearch.Name = "btnGotoPageSearch";
            this.btnGotoPageSearch.Size = new System.Drawing.Size(85, 23);
            this.btnGotoPageSearch.TabIndex = 39;
            this.btnGotoPageSearch.Text = "去官网查询";
            this.btnGotoPageSearch.Click += new System.EventHandler(this.btnGotoPageSearch_Click);
            //
            // btnRefresh
            //
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Enabled = false;
            this.btnRefresh.Location = new System.Drawing.Point(157, 154);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(53, 23);
            this.btnRefresh.TabIndex = 38;
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            //
            // txtLogististNumber
            //
            this.txtLogististNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLogististNumber.Location = new System.Drawing.Point(95, 59);
            this.txtLogististNumber.Name = "txtLogististNumber";
            this.txtLogististNumber.Properties.ReadOnly = true;
            this.txtLogististNumber.Size = new System.Drawing.Size(206, 21);
            this.txtLogististNumber.TabIndex = 5;
            // 
            // lblLogisticNumber
            // 
            this.lblLogisticNumber.AutoSize = true;
            this.lblLogisticNumber.Location = new System.Drawing.Point(27, 62);
            this.lblLogisticNumber.Name = "lblLogisticNumber";
            this.lblLogisticNumber.Size = new System.Drawing.Size(67, 14);
            this.lblLogisticNumber.TabIndex = 4;
            this.lblLogisticNumber.Text = "快递单号：";
            // 
            // txtSendGoodsTime
            // 
            this.txtSendGoodsTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSendGoodsTime.Location = new System.Drawing.Point(95, 100);
            this.txtSendGoodsTime.Name = "txtSendGoodsTime";
            this.txtSendGoodsTime.Properties.ReadOnly = true;
            this.txtSendGoodsTime.Size = new System.Drawing.Size(206, 21);
            this.txtSendGoodsTime.TabIndex = 3;
            // 
            // lblSendGoodsTime
            // 
            this.lblSendGoodsTime.AutoSize = true;
            this.lblSendGoodsTime.Location = new System.Drawing.Point(27, 103);
            this.lblSendGoodsTime.Name = "lblSendGoodsTime";
            this.lblSendGoodsTime.Size = new System.Drawing.Size(67, 14);
            this.lblSendGoodsTime.TabIndex = 2;
            this.lblSendGoodsTime.Text = "发货时间：";
            // 
            // txtExpressCompanyName
            // 
            this.txtExpressCompanyName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtExpressCompanyName.Location = new System.Drawing.Point(95, 21);
            this.txtExpressCompanyName.Name = "txtExpressCompanyName";
            this.txtExpressCompanyName.Properties.ReadOnly = true;
            this.txtExpressCompanyName.Size = new System.Drawing.Size(206, 21);
            this.txtExpressCompanyName.TabIndex = 1;
            // 
            // lblExpressCompanyName
            // 
            this.lblExpressCompanyName.AutoSize = true;
            this.lblExpressCompanyName.Location = new System.Drawing.Point(3, 24);
            this.lblExpressCompanyName.Name = "lblExpressCompanyName";
            this.lblExpressCompanyName.Size = new System.Drawing.Size(91, 14);
            this.lblExpressCompanyName.TabIndex = 0;
            this.lblExpressCompanyName.Text = "快递公司名称：";
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblMessage.Location = new System.Drawing.Point(3, 5);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(55, 14);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "物流信息";
            // 
            // dgvPackageFollowing
            // 
            this.dgvPackageFollowing.AllowUserToAddRows = false;
            this.dgvPackageFollowing.AllowUserToDeleteRows = false;
            this.dgvPackageFollowing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPackageFollowing.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvPackageFollowing.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPackageFollowing.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPackageFollowing.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colOperation,
            this.colOperationAddress});
            this.dgvPackageFollowing.Location = new System.Drawing.Point(6, 21);
            this.dgvPackageFollowing.MultiSelect = false;
            this.dgvPackageFollowing.Name = "dgvPackageFollowing";
            this.dgvPackageFollowing.ReadOnly = true;
            this.dgvPackageFollowing.RowHeadersVisible = false;
            this.dgvPackageFollowing.RowTemplate.Height = 23;
            this.dgvPackageFollowing.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPackageFollowing.Size = new System.Drawing.Size(626, 166);
            this.dgvPackageFollowing.TabIndex = 0;
            // 
            // colOperation
            // 
            this.colOperation.Frozen = true;
            this.colOperation.HeaderText = "操作时间";
            this.colOperation.Name = "colOperation";
            this.colOperation.ReadOnly = true;
            this.colOperation.Width = 200;
            // 
            // colOperationAddress
            // 
            this.colOperationAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colOperationAddress.HeaderText = "操作地点";
            this.colOperationAddress.Name = "colOperationAddress";
            this.colOperationAddress.ReadOnly = true;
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
            this.tsPrintRefundLogistics,
            this.tsPrintSendLogistics,
            this.tsPrintRefundSendLogistics,
            this.tsPrintDelivery,
            this.tsPrintTogher,
            this.tsPrintBottomSheet,
            this.toolStripSeparator1,
            this.批量修改ToolStripMenuItem,
            this.tsBatchSendGoods,
            this.tsBatchRefundSendGoods,
            this.toolStripSmsSend,
            this.toolStripmUpdateLogi,
            this.tsBatchEovalute,
            this.tsbExport,
            this.toolStripSeparator12,
            this.tsCancelWaybillCode,
            this.tsCancelMailNo,
            this.tsPrintSplitLogistics,
            this.tsGetJDNewCode,
            this.tsGetNewWaybillCode,
            this.tsCreateGYLOrder,
            this.toolStripSeparator10,
            this.tsSelectAll,
            this.tsReverseSelect,
            this.tsClearSelect,
            this.tsMenuSelectOrderForOnePerson,
            this.toolStripSeparator2,
            this.txMenuCopyOrderCode,
            this.tsCopylogisticsNo,
            this.tsDownloadOrderInvoice,
            this.tsReDownloadOrder,
            this.toolStripSeparator9,
            this.tsDeleteOrder,
            this.tsAbandonOrder,
            this.tsRecoveryOrder}); 
            this.contextMenuOrder.Name = "contextMenuOrder";
            this.contextMenuOrder.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuOrder.Size = new System.Drawing.Size(277, 738);
            // 
            // tsPrintLogistics
            // 
            this.tsPrintLogistics.Name = "tsPrintLogistics";
            this.tsPrintLogistics.Size = new System.Drawing.Size(276, 22);
            this.tsPrintLogistics.Text = "打印快递单";
            this.tsPrintLogistics.Click += new System.EventHandler(this.tsPrintLogistics_Click);
            // 
            // tsPrintRefundLogistics
            // 
            this.tsPrintRefundLogistics.Name = "tsPrintRefundLogistics";
            this.tsPrintRefundLogistics.Size = new System.Drawing.Size(276, 22);
            this.tsPrintRefundLogistics.Text = "打印快递单(不过滤售后订单)";
            this.tsPrintRefundLogistics.Click += new System.EventHandler(this.tsPrintRefundLogistics_Click);
            // 
            // tsPrintSendLogistics
            // 
            this.tsPrintSendLogistics.Name = "tsPrintSendLogistics";
            this.tsPrintSendLogistics.Size = new System.Drawing.Size(276, 22);
            this.tsPrintSendLogistics.Text = "打印快递单(不过滤已发货订单)";
            this.tsPrintSendLogistics.Click += new System.EventHandler(this.tsPrintSendLogistics_Click);
            // 
            // tsPrintRefundSendLogistics
            // 
            this.tsPrintRefundSendLogistics.Name = "tsPrintRefundSendLogistics";
            this.tsPrintRefundSendLogistics.Size = new System.Drawing.Size(276, 22);
            this.tsPrintRefundSendLogistics.Text = "打印快递单(不过滤售后和已发货订单)";
            this.tsPrintRefundSendLogistics.Click += new System.EventHandler(this.tsPrintRefundSendLogistics_Click);
            // 
            // tsPrintDelivery
            // 
            this.tsPrintDelivery.Name = "tsPrintDelivery";
            this.tsPrintDelivery.Size = new System.Drawing.Size(276, 22);
            this.tsPrintDelivery.Text = "打印发货单";
            this.tsPrintDelivery.Visible = false;
            this.tsPrintDelivery.Click += new System.EventHandler(this.tsPrintDelivery_Click);
            // 
            // tsPrintTogher
            // 
            this.tsPrintTogher.Name = "tsPrintTogher";
            this.tsPrintTogher.Size = new System.Drawing.Size(276, 22);
            this.tsPrintTogher.Text = "套打";
            this.tsPrintTogher.Click += new System.EventHandler(this.tsPrintTogher_Click);
            // 
            // tsPrintBottomSheet
            // 
            this.tsPrintBottomSheet.Name = "tsPrintBottomSheet";
            this.tsPrintBottomSheet.Size = new System.Drawing.Size(276, 22);
            this.tsPrintBottomSheet.Text = "打印快递底单";
            this.tsPrintBottomSheet.Click += new System.EventHandler(this.tsPrintBottomSheet_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(273, 6);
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
            this.批量修改ToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.批量修改ToolStripMenuItem.Text = "批量修改";
            // 
            // tsBatchEditPrintInfo
            // 
            this.tsBatchEditPrintInfo.Name = "tsBatchEditPrintInfo";
            this.tsBatchEditPrintInfo.Size = new System.Drawing.Size(172, 22);
            this.tsBatchEditPrintInfo.Text = "打印信息";
            this.tsBatchEditPrintInfo.Click += new System.EventHandler(this.tsBatchEditPrintInfo_Click);
            // 
            // tsBatchEditSellerRemark
            // 
            this.tsBatchEditSellerRemark.Name = "tsBatchEditSellerRemark";
            this.tsBatchEditSellerRemark.Size = new System.Drawing.Size(172, 22);
            this.tsBatchEditSellerRemark.Text = "卖家备注";
            this.tsBatchEditSellerRemark.Click += new System.EventHandler(this.tsBatchEditSellerRemark_Click);
            // 
            // tsBatchSenderInfo
            // 
            this.tsBatchSenderInfo.Name = "tsBatchSenderInfo";
            this.tsBatchSenderInfo.Size = new System.Drawing.Size(172, 22);
            this.tsBatchSenderInfo.Text = "发货人信息";
            this.tsBatchSenderInfo.Click += new System.EventHandler(this.tsBatchSenderInfo_Click);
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
            this.tsSetLogisticsPrinted.Click += new System.EventHandler(this.tsSetLogisticsPrinted_Click);
            // 
            // tsSetLogisticsNotPrinted
            // 
            this.tsSetLogisticsNotPrinted.Name = "tsSetLogisticsNotPrinted";
            this.tsSetLogisticsNotPrinted.Size = new System.Drawing.Size(172, 22);
            this.tsSetLogisticsNotPrinted.Text = "设置快递单未打印";
            this.tsSetLogisticsNotPrinted.Click += new System.EventHandler(this.tsSetLogisticsNotPrinted_Click);
            // 
            // tsSetDeliveryPrinted
            // 
            this.tsSetDeliveryPrinted.Name = "tsSetDeliveryPrinted";
            this.tsSetDeliveryPrinted.Size = new System.Drawing.Size(172, 22);
            this.tsSetDeliveryPrinted.Text = "设置发货单已打印";
            this.tsSetDeliveryPrinted.Click += new System.EventHandler(this.tsSetDeliveryPrinted_Click);
            // 
            // tsDeliveryNotPrint
            // 
            this.tsDeliveryNotPrint.Name = "tsDeliveryNotPrint";
            this.tsDeliveryNotPrint.Size = new System.Drawing.Size(172, 22);
            this.tsDeliveryNotPrint.Text = "设置发货单未打印";
            this.tsDeliveryNotPrint.Click += new System.EventHandler(this.tsDeliveryNotPrint_Click);
            // 
            // tsBatchSendGoods
            // 
            this.tsBatchSendGoods.Name = "tsBatchSendGoods";
            this.tsBatchSendGoods.Size = new System.Drawing.Size(276, 22);
            this.tsBatchSendGoods.Text = "批量发货";
            this.tsBatchSendGoods.Click += new System.EventHandler(this.tsBatchSendGoods_Click);
            //
            // tsBatchRefundSendGoods
            //
            this.tsBatchRefundSendGoods.Name = "tsBatchRefundSendGoods";
            this.tsBatchRefundSendGoods.Size = new System.Drawing.Size(276, 22);
            this.tsBatchRefundSendGoods.Text = "批量发货(不过滤退款订单)";
            this.tsBatchRefundSendGoods.Click += new System.EventHandler(this.tsBatchRefundSendGoods_Click);
            // 
            // toolStripSmsSend
            //
            this.toolStripSmsSend.Name = "toolStripSmsSend";
            this.toolStripSmsSend.Size = new System.Drawing.Size(276, 22);
            this.toolStripSmsSend.Text = "批量发货提醒";
            this.toolStripSmsSend.Click += new System.EventHandler(this.toolStripSmsSend_Click);
            // 
            // toolStripmUpdateLogi
            // 
            this.toolStripmUpdateLogi.Name = "toolStripmUpdateLogi";
            this.toolStripmUpdateLogi.Size = new System.Drawing.Size(276, 22);
            this.toolStripmUpdateLogi.Text = "重新发货";
            this.toolStripmUpdateLogi.ToolTipText = "此功能仅对已发货订单有效";
            this.toolStripmUpdateLogi.Click += new System.EventHandler(this.toolStripmUpdateLogi_Click);
            // 
            // tsBatchEovalute
            // 
            this.tsBatchEovalute.Name = "tsBatchEovalute";
            this.tsBatchEovalute.Size = new System.Drawing.Size(276, 22);
            this.tsBatchEovalute.Text = "批量评价";
            this.tsBatchEovalute.Click += new System.EventHandler(this.tsBatchEovalute_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(276, 22);
            this.tsbExport.Text = "导出订单";
            this.tsbExport.Click += new System.EventHandler(this.tsbExport_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(273, 6);
            // 
            // tsCancelWaybillCode
            // 
            this.tsCancelWaybillCode.Name = "tsCancelWaybillCode";
            this.tsCancelWaybillCode.Size = new System.Drawing.Size(276, 22);
            this.tsCancelWaybillCode.Text = "回收菜鸟运单号";
            this.tsCancelWaybillCode.Click += new System.EventHandler(this.tsCancelWaybillCode_Click);
            // 
            // tsCancelMailNo
            //
            this.tsCancelMailNo.Name = "tsCancelMailNo";
            this.tsCancelMailNo.Size = new System.Drawing.Size(276, 22);
            this.tsCancelMailNo.Text = "回收网点运单号";
            this.tsCancelMailNo.Click += new System.EventHandler(this.tsCancelMailNo_Click);
            // 
            // tsPrintSplitLogistics
            // 
            this.tsPrintSplitLogistics.Name = "tsPrintSplitLogistics";
            this.tsPrintSplitLogistics.Size = new System.Drawing.Size(276, 22);
            this.tsPrintSplitLogistics.Text = "打印多个运单号（拆单）";
            this.tsPrintSplitLogistics.Click += new System.EventHandler(this.tsPrintSplitLogistics_Click);
            // 
            // tsGetJDNewCode
            // 
            this.tsGetJDNewCode.Name = "tsGetJDNewCode";
            this.tsGetJDNewCode.Size = new System.Drawing.Size(276, 22);
            this.tsGetJDNewCode.Text = "获取京东快递新的运单号";
            this.tsGetJDNewCode.Click += new System.EventHandler(this.tsGetJDNewCode_Click);
            // 
            // tsGetNewWaybillCode
            // 
            this.tsGetNewWaybillCode.Name = "tsGetNewWaybillCode";
            this.tsGetNewWaybillCode.Size = new System.Drawing.Size(276, 22);
            this.tsGetNewWaybillCode.Text = "获取新的运单号（换货单）";
            this.tsGetNewWaybillCode.Click += new System.EventHandler(this.tsGetNewWaybillCode_Click);
            // 
            // tsCreateGYLOrder
            // 
            this.tsCreateGYLOrder.Name = "tsCreateGYLOrder";
            this.tsCreateGYLOrder.Size = new System.Drawing.Size(276, 22);
            this.tsCreateGYLOrder.Text = "创建百世供应链订单";
            this.tsCreateGYLOrder.Click += new System.EventHandler(this.tsCreateGYLOrder_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(273, 6);
            // 
            // tsSelectAll
            // 
            this.tsSelectAll.Name = "tsSelectAll";
            this.tsSelectAll.Size = new System.Drawing.Size(276, 22);
            this.tsSelectAll.Text = "全选";
            this.tsSelectAll.Click += new System.EventHandler(this.tsSelectAll_Click);
            // 
            // tsReverseSelect
            // 
            this.tsReverseSelect.Name = "tsReverseSelect";
            this.tsReverseSelect.Size = new System.Drawing.Size(276, 22);
            this.tsReverseSelect.Text = "反选";
            this.tsReverseSelect.Click += new System.EventHandler(this.tsReverseSelect_Click);
            // 
            // tsClearSelect
            // 
            this.tsClearSelect.Name = "tsClearSelect";
            this.tsClearSelect.Size = new System.Drawing.Size(276, 22);
            this.tsClearSelect.Text = "全不选";
            this.tsClearSelect.Click += new System.EventHandler(this.tsClearSelect_Click);
            // 
            // tsMenuSelectOrderForOnePerson
            // 
            this.tsMenuSelectOrderForOnePerson.Name = "tsMenuSelectOrderForOnePerson";
            this.tsMenuSelectOrderForOnePerson.Size = new System.Drawing.Size(276, 22);
            this.tsMenuSelectOrderForOnePerson.Text = "选中该买家所有订单";
            this.tsMenuSelectOrderForOnePerson.Click += new System.EventHandler(this.tsMenuSelectOrderForOnePerson_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(273, 6);
            // 
            // txMenuCopyOrderCode
            // 
            this.txMenuCopyOrderCode.Name = "txMenuCopyOrderCode";
            this.txMenuCopyOrderCode.Size = new System.Drawing.Size(276, 22);
            this.txMenuCopyOrderCode.Text = "复制订单编号";
            this.txMenuCopyOrderCode.Click += new System.EventHandler(this.txMenuCopyOrderCode_Click);
            // 
            // tsCopylogisticsNo
            // 
            this.tsCopylogisticsNo.Name = "tsCopylogisticsNo";
            this.tsCopylogisticsNo.Size = new System.Drawing.Size(276, 22);
            this.tsCopylogisticsNo.Text = "复制运单号";
            this.tsCopylogisticsNo.Click += new System.EventHandler(this.tsCopylogisticsNo_Click);
            // 
            // tsDownloadOrderInvoice
            // 
            this.tsDownloadOrderInvoice.Name = "tsDownloadOrderInvoice";
            this.tsDownloadOrderInvoice.Size = new System.Drawing.Size(276, 22);
            this.tsDownloadOrderInvoice.Text = "下载选中订单的发票信息";
            this.tsDownloadOrderInvoice.Click += new System.EventHandler(this.tsDownloadOrderInvoice_Click);
            // 
            // tsReDownloadOrder
            // 
            this.tsReDownloadOrder.Name = "tsReDownloadOrder";
            this.tsReDownloadOrder.Size = new System.Drawing.Size(276, 22);
            this.tsReDownloadOrder.Text = "重新下载选中订单";
            this.tsReDownloadOrder.Click += new System.EventHandler(this.tsReDownloadOrder_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(273, 6);
            // 
            // tsDeleteOrder
            // 
            this.tsDeleteOrder.Name = "tsDeleteOrder";
            this.tsDeleteOrder.Size = new System.Drawing.Size(276, 22);
            this.tsDeleteOrder.Text = "删除订单";
            this.tsDeleteOrder.Click += new System.EventHandler(this.tsDeleteOrder_Click);
            // 
            // tsAbandonOrder
            // 
            this.tsAbandonOrder.Name = "tsAbandonOrder";
            this.tsAbandonOrder.Size = new System.Drawing.Size(276, 22);
            this.tsAbandonOrder.Text = "作废订单";
            this.tsAbandonOrder.Click += new System.EventHandler(this.tsAbandonOrder_Click);
            // 
            // tsRecoveryOrder
            // 
            this.tsRecoveryOrder.Name = "tsRecoveryOrder";
            this.tsRecoveryOrder.Size = new System.Drawing.Size(276, 22);
            this.tsRecoveryOrder.Text = "恢复订单";
            this.tsRecoveryOrder.Click += new System.EventHandler(this.tsRecoveryOrder_Click);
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
            this.tsStockSearch.Text ="库存查询";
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
            this.splitContainerForAll.Panel1.PerformLayout();
            this.splitContainerForAll.Panel2.ResumeLayout(false);
            this.splitContainerForAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPage.Properties)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.pbIM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayTotalPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaypalAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuyerMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPostFee.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuyerNick.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaypal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSellerRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderProduct)).EndInit();
            this.contextMenuOrderProduct.ResumeLayout(false);
            this.tabExpressInfo.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSplitCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInvoiceType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInvoiceHead.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCellPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReceiver.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZipCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStreetAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegisterNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomerSecond.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtlogisticsNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomerThird.Properties)).EndInit();
            this.tabExpressQuery.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtLogististNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSendGoodsTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExpressCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPackageFollowing)).EndInit();
            this.contextMenuOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
