/*
 * Builds the designer layout of the order list view: a fixed horizontal split whose upper pane
 * holds a top bar (a large-icon tool strip, a grid of print and express buttons, and filter combos
 * with a search box), a check-box order grid, and paging controls, and whose lower pane shows the
 * chosen order's details and its product lines. InitializeComponent creates every control, calls
 * BeginInit or SuspendLayout on the containers and editors, sets their properties, nests them, and
 * only then calls EndInit and ResumeLayout, so layout runs once over the finished tree. All
 * behavior comes from the event handlers wired with += here, which are methods of this same class.
 * Several buttons and menu items share one handler, so changing such a handler changes every entry
 * wired to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using jalrero.Controls;
using DevExpress.Utils.Menu;
using jalrero.Tool;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.DbEntity;
using jalrero.MTOrderPrint.Common;
using jalrero.OrderCommon.Common;
using DevExpress.Skins;
using jalrero.MTOrderPrint.View.StockUi;
using jalrero.MTOrderPrint.IPresenter.ILogisticsTmp;
using jalrero.MTOrderPrint.View.ViewFormFactory;
using System.Drawing.Drawing2D;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using jalrero.MTOrderPrint.DbEntity;
using ImageResource = jalrero.MTOrderPrint.View.Properties.Resources;
using DevExpress.XtraEditors.Controls;

namespace jalrero.MTOrderPrint.View
{
    /// <summary>
    /// 列表视图
    /// </summary>
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region InitializeComponent

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle colWeightCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle colProductShortNameCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            splitContainerForAll = new System.Windows.Forms.SplitContainer();
            lblSelectCount = new System.Windows.Forms.Label();
            btnResetPageSize = new DevExpress.XtraEditors.SimpleButton();
            txtPage = new DevExpress.XtraEditors.TextEdit();
            lblPageMessage = new DevExpress.XtraEditors.LabelControl();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            btnNext = new DevExpress.XtraEditors.SimpleButton();
            btnturn = new DevExpress.XtraEditors.SimpleButton();
            btnPrev = new DevExpress.XtraEditors.SimpleButton();
            dgvOrderList = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            panel1 = new System.Windows.Forms.Panel();
            panel2 = new System.Windows.Forms.Panel();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tsdPrintTogher = new System.Windows.Forms.Button();
            tsdPrintDelivery = new System.Windows.Forms.Button();
            tsPrintBillOfLoading = new System.Windows.Forms.Button();
            btSearchExpress = new System.Windows.Forms.Button();
            btnShipSorting = new System.Windows.Forms.Button();
            btExpressCheck = new System.Windows.Forms.Button();
            tsMain = new System.Windows.Forms.ToolStrip();
            tsbDownload = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            tsdPrintLogistics = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            tsbBatchSendGoods = new System.Windows.Forms.ToolStripButton();
            toolStripSplitBtDelete = new System.Windows.Forms.ToolStripDropDownButton();
            删除订单ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripMenuItemDeleteOrders = new System.Windows.Forms.ToolStripMenuItem();
            ToolsDeleteAndExPort = new System.Windows.Forms.ToolStripMenuItem();
            数据迁移ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            tsdSysSetting = new System.Windows.Forms.ToolStripDropDownButton();
            tsPrintSetting = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            tsManageLogistics = new System.Windows.Forms.ToolStripMenuItem();
            tsManagerDelivery = new System.Windows.Forms.ToolStripMenuItem();
            tsCanDzmdManage = new System.Windows.Forms.ToolStripMenuItem();
            tsManagerSender = new System.Windows.Forms.ToolStripMenuItem();
            tsProductShortName = new System.Windows.Forms.ToolStripMenuItem();
            tsDefaultProvince = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            tsSetDzmdAccount = new System.Windows.Forms.ToolStripMenuItem();
            tsSearchWaybillCodeInfo = new System.Windows.Forms.ToolStripMenuItem();
            tsPrintedLogisticsNo = new System.Windows.Forms.ToolStripMenuItem();
            tsWaybillCount = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMissedOrder = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            tsColumnVisableSetting = new System.Windows.Forms.ToolStripMenuItem();
            tsSetDGVBackColor = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripMenuItemPageSizeSet = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripMenuItemUniteSetting = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripMenuItemBackUp = new System.Windows.Forms.ToolStripMenuItem();
            tsExpressTransferSet = new System.Windows.Forms.ToolStripMenuItem();
            tsSetSFAccount = new System.Windows.Forms.ToolStripMenuItem();
            tsBuyerMessageSet = new System.Windows.Forms.ToolStripMenuItem();
            tsPrintSetTip = new System.Windows.Forms.ToolStripMenuItem();
            tsTMSInfoSet = new System.Windows.Forms.ToolStripMenuItem();
            tsSetJDCode = new System.Windows.Forms.ToolStripMenuItem();
            tsPrintSuperZoneOrder = new System.Windows.Forms.ToolStripMenuItem();
            tsNumsCountTip = new System.Windows.Forms.ToolStripMenuItem();
            tsKdnServiceSet = new System.Windows.Forms.ToolStripMenuItem();
            tsKdnCount = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            tsWaybillShare = new System.Windows.Forms.ToolStripMenuItem();
            panelSearch = new System.Windows.Forms.Panel();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            cmbship = new System.Windows.Forms.ComboBox();
            cmbUnitestate = new System.Windows.Forms.ComboBox();
            cmbSearchCondition = new System.Windows.Forms.ComboBox();
            cmbSorting = new System.Windows.Forms.ComboBox();
            cmbOrderState = new System.Windows.Forms.ComboBox();
            btnHighSearch = new DevExpress.XtraEditors.SimpleButton();
            txtSearchCondition = new DevExpress.XtraEditors.TextEdit();
            cmbPrintState = new System.Windows.Forms.ComboBox();
            cmbOrderTime = new System.Windows.Forms.ComboBox();
            cmbShop = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            btnSearch = new DevExpress.XtraEditors.SimpleButton();
            simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            TabControl = new DevExpress.XtraTab.XtraTabControl();
            tabBaseInfo = new DevExpress.XtraTab.XtraTabPage();
            splitContainerForBaseInfo = new System.Windows.Forms.SplitContainer();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            txtbuyerMessage = new DevExpress.XtraEditors.MemoEdit();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            txtSplitCode = new DevExpress.XtraEditors.TextEdit();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            txtOrderCode = new DevExpress.XtraEditors.TextEdit();
            lblOrderCode = new DevExpress.XtraEditors.LabelControl();
            lblExpressCompany = new DevExpress.XtraEditors.LabelControl();
            txtlogisticsNo = new DevExpress.XtraEditors.TextEdit();
            lblLogisticsNo = new DevExpress.XtraEditors.LabelControl();
            lblStreeAddress = new DevExpress.XtraEditors.LabelControl();
            txtStreetAddress = new DevExpress.XtraEditors.TextEdit();
            txtCellPhone = new DevExpress.XtraEditors.TextEdit();
            lblCellPhone = new DevExpress.XtraEditors.LabelControl();
            lblReceiver = new DevExpress.XtraEditors.LabelControl();
            txtReceiver = new DevExpress.XtraEditors.TextEdit();
            cmbExpressCompany = new System.Windows.Forms.ComboBox();
            lblCity = new DevExpress.XtraEditors.LabelControl();
            btnSettingCity = new DevExpress.XtraEditors.SimpleButton();
            txtCity = new DevExpress.XtraEditors.TextEdit();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            txtPreferential = new DevExpress.XtraEditors.TextEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            txtPostFee = new DevExpress.XtraEditors.TextEdit();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            txtTotalPrice = new DevExpress.XtraEditors.TextEdit();
            lblPayTotalPrice = new DevExpress.XtraEditors.LabelControl();
            txtPayTotalPrice = new DevExpress.XtraEditors.TextEdit();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            txtPayTime = new DevExpress.XtraEditors.TextEdit();
            lblSellerRemark = new DevExpress.XtraEditors.LabelControl();
            txtSellerRemark = new DevExpress.XtraEditors.MemoEdit();
            dgvOrderProduct = new System.Windows.Forms.DataGridView();
            colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colShopId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            bill_orderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            lblImage = new System.Windows.Forms.DataGridViewImageColumn();
            colProductName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colProductShortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colSellProp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colProductCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colNums = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colPreferential = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTotalPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colWeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            contextMenuOrderProduct = new System.Windows.Forms.ContextMenuStrip(components);
            tsCopyProductName = new System.Windows.Forms.ToolStripMenuItem();
            btnRedownloadOrder = new DevExpress.XtraEditors.SimpleButton();
            btnSave = new DevExpress.XtraEditors.SimpleButton();
            contextMenuOrder = new System.Windows.Forms.ContextMenuStrip(components);
            tsPrintLogistics = new System.Windows.Forms.ToolStripMenuItem();
            tsPrintDelivery = new System.Windows.Forms.ToolStripMenuItem();
            tsPrintTogher = new System.Windows.Forms.ToolStripMenuItem();
            tsPrintRefundOrder = new System.Windows.Forms.ToolStripMenuItem();
            tsPrintBottomSheet = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            批量修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            tsBatchEditPrintInfo = new System.Windows.Forms.ToolStripMenuItem();
            tsBatchEditSellerRemark = new System.Windows.Forms.ToolStripMenuItem();
            tsBatchSenderInfo = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            tsSetLogisticsPrinted = new System.Windows.Forms.ToolStripMenuItem();
            tsSetLogisticsNotPrinted = new System.Windows.Forms.ToolStripMenuItem();
            tsSetDeliveryPrinted = new System.Windows.Forms.ToolStripMenuItem();
            tsDeliveryNotPrint = new System.Windows.Forms.ToolStripMenuItem();
            设置订单已发货ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            tsBatchSendGoods = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSendSms = new System.Windows.Forms.ToolStripMenuItem();
            tsBatchEovalute = new System.Windows.Forms.ToolStripMenuItem();
            tsBatchCheckOrderDelivery = new System.Windows.Forms.ToolStripMenuItem();
            tsbExportWaitSendOrder = new System.Windows.Forms.ToolStripMenuItem();
            tsbExport = new System.Windows.Forms.ToolStripMenuItem();
            tsbExportIn = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            tsCancelPddWaybillCode = new System.Windows.Forms.ToolStripMenuItem();
            tsCancelWaybillCode = new System.Windows.Forms.ToolStripMenuItem();
            tsCancelMailNo = new System.Windows.Forms.ToolStripMenuItem();
            tsPrintSplitLogistics = new System.Windows.Forms.ToolStripMenuItem();
            tsGetJDNewCode = new System.Windows.Forms.ToolStripMenuItem();
            tsGetNewWaybillCode = new System.Windows.Forms.ToolStripMenuItem();
            tsCreateGYLOrder = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            tsSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            tsReverseSelect = new System.Windows.Forms.ToolStripMenuItem();
            tsClearSelect = new System.Windows.Forms.ToolStripMenuItem();
            tsSelectOrderBySellerProperty = new System.Windows.Forms.ToolStripMenuItem();
            tsMenuSelectOrderForOnePerson = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            txMenuCopyOrderCode = new System.Windows.Forms.ToolStripMenuItem();
            tsCopyProperty = new System.Windows.Forms.ToolStripMenuItem();
            tsCopylogisticsNo = new System.Windows.Forms.ToolStripMenuItem();
            tsCopyShipcompanyName = new System.Windows.Forms.ToolStripMenuItem();
            tsReDownloadOrder = new System.Windows.Forms.ToolStripMenuItem();
            tsCleanPrintData = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            tsDeleteOrder = new System.Windows.Forms.ToolStripMenuItem();
            tsAbandonOrder = new System.Windows.Forms.ToolStripMenuItem();
            tsRecoveryOrder = new System.Windows.Forms.ToolStripMenuItem();
            tsPruIn = new System.Windows.Forms.ToolStripMenuItem();
            tsPurOut = new System.Windows.Forms.ToolStripMenuItem();
            tsSOut = new System.Windows.Forms.ToolStripMenuItem();
            tsSIn = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            tsNewDownloadTask1 = new System.Windows.Forms.ToolStripMenuItem();
            tsNewUploadTask1 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            tsStockSearch = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            tsPurchaseIn = new System.Windows.Forms.ToolStripMenuItem();
            tsPurchaseOut = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            tsSaleOut = new System.Windows.Forms.ToolStripMenuItem();
            tsSaleIn = new System.Windows.Forms.ToolStripMenuItem();
            tsbLogisticsTmp = new System.Windows.Forms.ToolStripMenuItem();
            tsmStockDeliveryTmpSet = new System.Windows.Forms.ToolStripMenuItem();
            tsbStocksSetting = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            tsbSysSetting = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(barAndDockingController1)).BeginInit();
            splitContainerForAll.Panel1.SuspendLayout();
            splitContainerForAll.Panel2.SuspendLayout();
            splitContainerForAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtPage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgvOrderList)).BeginInit();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tsMain.SuspendLayout();
            panelSearch.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtSearchCondition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(TabControl)).BeginInit();
            TabControl.SuspendLayout();
            tabBaseInfo.SuspendLayout();
            splitContainerForBaseInfo.Panel1.SuspendLayout();
            splitContainerForBaseInfo.Panel2.SuspendLayout();
            splitContainerForBaseInfo.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtbuyerMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSplitCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtOrderCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtlogisticsNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtStreetAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtCellPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtReceiver.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtPreferential.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtPostFee.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtPayTotalPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtPayTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSellerRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgvOrderProduct)).BeginInit();
            contextMenuOrderProduct.SuspendLayout();
            contextMenuOrder.SuspendLayout();
            SuspendLayout();
            // 
            // barAndDockingController1
            // 
            barAndDockingController1.PaintStyleName = "OfficeXP";
            // 
            // splitContainerForAll
            // 
            splitContainerForAll.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerForAll.IsSplitterFixed = true;
            splitContainerForAll.Location = new System.Drawing.Point(0, 0);
            splitContainerForAll.Name = "splitContainerForAll";
            splitContainerForAll.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerForAll.Panel1
            // 
            splitContainerForAll.Panel1.Controls.Add(lblSelectCount);
            splitContainerForAll.Panel1.Controls.Add(btnResetPageSize);
            splitContainerForAll.Panel1.Controls.Add(txtPage);
            splitContainerForAll.Panel1.Controls.Add(lblPageMessage);
            splitContainerForAll.Panel1.Controls.Add(labelControl5);
            splitContainerForAll.Panel1.Controls.Add(btnNext);
            splitContainerForAll.Panel1.Controls.Add(btnturn);
            splitContainerForAll.Panel1.Controls.Add(btnPrev);
            splitContainerForAll.Panel1.Controls.Add(dgvOrderList);
            splitContainerForAll.Panel1.Controls.Add(panel1);
            // 
            // splitContainerForAll.Panel2
            // 
            splitContainerForAll.Panel2.Controls.Add(TabControl);
            splitContainerForAll.Panel2.Controls.Add(btnRedownloadOrder);
            splitContainerForAll.Panel2.Controls.Add(btnSave);
            splitContainerForAll.Size = new System.Drawing.Size(965, 556);
            splitContainerForAll.SplitterDistance = 301;
            splitContainerForAll.TabIndex = 1;
            this.splitContainerForAll.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainerForAll_Paint);
            // 
            // lblSelectCount
            // 
            lblSelectCount.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            lblSelectCount.AutoSize = true;
            lblSelectCount.ForeColor = System.Drawing.Color.Blue;
            lblSelectCount.Location = new System.Drawing.Point(863, 279);
            lblSelectCount.Name = "lblSelectCount";
            lblSelectCount.Size = new System.Drawing.Size(98, 14);
            lblSelectCount.TabIndex = 69;
            lblSelectCount.Text = "当前选中0条订单";
            // 
            // btnResetPageSize
            // 
            btnResetPageSize.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            btnResetPageSize.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            btnResetPageSize.Appearance.Options.UseForeColor = true;
            btnResetPageSize.Location = new System.Drawing.Point(206, 274);
            btnResetPageSize.Name = "btnResetPageSize";
            btnResetPageSize.Size = new System.Drawing.Size(111, 23);
            btnResetPageSize.TabIndex = 68;
            btnResetPageSize.Text = "重置每页显示数量";
            btnResetPageSize.Click += new System.EventHandler(this.btnResetPageSize_Click);
            // 
            // txtPage
            // 
            txtPage.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            txtPage.Location = new System.Drawing.Point(107, 276);
            txtPage.Name = "txtPage";
            txtPage.Properties.MaxLength = 255;
            txtPage.Size = new System.Drawing.Size(48, 21);
            txtPage.TabIndex = 67;
            txtPage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPage_KeyPress);
            // 
            // lblPageMessage
            // 
            lblPageMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            lblPageMessage.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            lblPageMessage.Appearance.Options.UseForeColor = true;
            lblPageMessage.Location = new System.Drawing.Point(323, 279);
            lblPageMessage.Name = "lblPageMessage";
            lblPageMessage.Size = new System.Drawing.Size(232, 14);
            lblPageMessage.TabIndex = 47;
            lblPageMessage.Text = "共0页,当前第0页,每页0条订单,总共0条订单";
            // 
            // labelControl5
            // 
            labelControl5.Anchor = System.Windows.Forms.AnchorStyles.Right;
            labelControl5.Location = new System.Drawing.Point(646, 279);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(0, 14);
            labelControl5.TabIndex = 46;
            // 
            // btnNext
            // 
            btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            btnNext.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            btnNext.Appearance.Options.UseForeColor = true;
            btnNext.Location = new System.Drawing.Point(53, 275);
            btnNext.Name = "btnNext";
            btnNext.Size = new System.Drawing.Size(48, 23);
            btnNext.TabIndex = 45;
            btnNext.Text = "下一页";
            btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnturn
            // 
            btnturn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            btnturn.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            btnturn.Appearance.Options.UseForeColor = true;
            btnturn.Location = new System.Drawing.Point(161, 275);
            btnturn.Name = "btnturn";
            btnturn.Size = new System.Drawing.Size(39, 23);
            btnturn.TabIndex = 44;
            btnturn.Text = "跳转";
            btnturn.Click += new System.EventHandler(this.btnturn_Click);
            // 
            // btnPrev
            // 
            btnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            btnPrev.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            btnPrev.Appearance.Options.UseForeColor = true;
            btnPrev.Location = new System.Drawing.Point(-1, 275);
            btnPrev.Name = "btnPrev";
            btnPrev.Size = new System.Drawing.Size(48, 23);
            btnPrev.TabIndex = 43;
            btnPrev.Text = "上一页";
            btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // dgvOrderList
            // 
            dgvOrderList.AllowUserToAddRows = false;
            dgvOrderList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Info;
            dgvOrderList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            dgvOrderList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            dgvOrderList.BackgroundColor = System.Drawing.SystemColors.Window;
            dgvOrderList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dgvOrderList.CheckBoxColumnVisible = true;
            dgvOrderList.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvOrderList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dgvOrderList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvOrderList.DispalyTotalInfo = true;
            dgvOrderList.Location = new System.Drawing.Point(2, 70);
            dgvOrderList.Margin = new System.Windows.Forms.Padding(2);
            dgvOrderList.MinimumSize = new System.Drawing.Size(298, 122);
            dgvOrderList.Name = "dgvOrderList";
            dgvOrderList.ReadOnly = true;
            dgvOrderList.RowHeadersWidth = 50;
            dgvOrderList.RowTemplate.Height = 18;
            dgvOrderList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            dgvOrderList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvOrderList.Size = new System.Drawing.Size(961, 202);
            dgvOrderList.TabIndex = 42;
            dgvOrderList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvOrderList_MouseDown);
            dgvOrderList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOrderList_CellMouseDown_1);
            dgvOrderList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvOrderList_ColumnWidthChanged);
            dgvOrderList.SelectionChanged += new System.EventHandler(this.dgvOrderList_SelectionChanged);
            // 
            // panel1
            // 
            panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            panel1.Controls.Add(panel2);
            panel1.Controls.Add(tsMain);
            panel1.Controls.Add(panelSearch);
            panel1.Location = new System.Drawing.Point(0, 1);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(965, 68);
            panel1.TabIndex = 41;
            // 
            // panel2
            // 
            panel2.Controls.Add(tableLayoutPanel1);
            panel2.Location = new System.Drawing.Point(353, -1);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(323, 67);
            panel2.TabIndex = 41;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.93498F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.91331F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36.84211F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Controls.Add(tsdPrintTogher, 2, 0);
            tableLayoutPanel1.Controls.Add(tsdPrintDelivery, 0, 0);
            tableLayoutPanel1.Controls.Add(tsPrintBillOfLoading, 0, 1);
            tableLayoutPanel1.Controls.Add(btSearchExpress, 2, 1);
            tableLayoutPanel1.Controls.Add(btnShipSorting, 1, 0);
            tableLayoutPanel1.Controls.Add(btExpressCheck, 1, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.Size = new System.Drawing.Size(323, 67);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // tsdPrintTogher
            // 
            tsdPrintTogher.Anchor = System.Windows.Forms.AnchorStyles.Left;
            tsdPrintTogher.FlatAppearance.BorderSize = 0;
            tsdPrintTogher.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            tsdPrintTogher.Image = ImageResource.套打;
            tsdPrintTogher.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tsdPrintTogher.Location = new System.Drawing.Point(206, 5);
            tsdPrintTogher.Name = "tsdPrintTogher";
            tsdPrintTogher.Size = new System.Drawing.Size(75, 23);
            tsdPrintTogher.TabIndex = 4;
            tsdPrintTogher.Text = " 套打";
            tsdPrintTogher.UseVisualStyleBackColor = true;
            tsdPrintTogher.Click += new System.EventHandler(this.tsPrintTogher_Click);
            // 
            // tsdPrintDelivery
            // 
            tsdPrintDelivery.Anchor = System.Windows.Forms.AnchorStyles.Left;
            tsdPrintDelivery.FlatAppearance.BorderSize = 0;
            tsdPrintDelivery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            tsdPrintDelivery.Image = ImageResource.打印发货单;
            tsdPrintDelivery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tsdPrintDelivery.Location = new System.Drawing.Point(3, 5);
            tsdPrintDelivery.Name = "tsdPrintDelivery";
            tsdPrintDelivery.Size = new System.Drawing.Size(72, 23);
            tsdPrintDelivery.TabIndex = 0;
            tsdPrintDelivery.Text = " 发货单";
            tsdPrintDelivery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tsdPrintDelivery.UseVisualStyleBackColor = true;
            tsdPrintDelivery.Click += new System.EventHandler(this.tsPrintDelivery_Click);
            // 
            // tsPrintBillOfLoading
            // 
            tsPrintBillOfLoading.Anchor = System.Windows.Forms.AnchorStyles.Left;
            tsPrintBillOfLoading.FlatAppearance.BorderSize = 0;
            tsPrintBillOfLoading.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            tsPrintBillOfLoading.Image = ImageResource.打印提货单;
            tsPrintBillOfLoading.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tsPrintBillOfLoading.Location = new System.Drawing.Point(3, 38);
            tsPrintBillOfLoading.Name = "tsPrintBillOfLoading";
            tsPrintBillOfLoading.Size = new System.Drawing.Size(72, 23);
            tsPrintBillOfLoading.TabIndex = 3;
            tsPrintBillOfLoading.Text = "提货单";
            tsPrintBillOfLoading.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            tsPrintBillOfLoading.UseVisualStyleBackColor = true;
            tsPrintBillOfLoading.Click += new System.EventHandler(this.tsPrintBillOfLoading_Click);
            // 
            // btSearchExpress
            // 
            btSearchExpress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            btSearchExpress.FlatAppearance.BorderSize = 0;
            btSearchExpress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btSearchExpress.Image = ImageResource.预发货检测;
            btSearchExpress.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btSearchExpress.Location = new System.Drawing.Point(206, 38);
            btSearchExpress.Name = "btSearchExpress";
            btSearchExpress.Size = new System.Drawing.Size(106, 23);
            btSearchExpress.TabIndex = 7;
            btSearchExpress.Text = "虚假发货预防";
            btSearchExpress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btSearchExpress.UseVisualStyleBackColor = true;
            btSearchExpress.Click += new System.EventHandler(this.btnSearchExpress_Click);
            // 
            // btnShipSorting
            // 
            btnShipSorting.Anchor = System.Windows.Forms.AnchorStyles.Left;
            btnShipSorting.FlatAppearance.BorderSize = 0;
            btnShipSorting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnShipSorting.Image = ImageResource.快递分拣策略;
            btnShipSorting.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnShipSorting.Location = new System.Drawing.Point(90, 5);
            btnShipSorting.Name = "btnShipSorting";
            btnShipSorting.Size = new System.Drawing.Size(108, 23);
            btnShipSorting.TabIndex = 6;
            btnShipSorting.Text = "快递分拣策略";
            btnShipSorting.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnShipSorting.UseVisualStyleBackColor = true;
            btnShipSorting.Click += new System.EventHandler(this.btnShipSorting_Click);
            btnShipSorting.MouseEnter += new System.EventHandler(this.btnShipSorting_MouseEnter);
            // 
            // btExpressCheck
            // 
            btExpressCheck.Anchor = System.Windows.Forms.AnchorStyles.Left;
            btExpressCheck.FlatAppearance.BorderSize = 0;
            btExpressCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btExpressCheck.Image = ImageResource.物流检测;
            btExpressCheck.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btExpressCheck.Location = new System.Drawing.Point(90, 38);
            btExpressCheck.Name = "btExpressCheck";
            btExpressCheck.Size = new System.Drawing.Size(108, 23);
            btExpressCheck.TabIndex = 5;
            btExpressCheck.Text = "物流批量查询";
            btExpressCheck.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btExpressCheck.UseVisualStyleBackColor = true;
            btExpressCheck.MouseLeave += new System.EventHandler(this.btExpressCheck_MouseLeave);
            btExpressCheck.Click += new System.EventHandler(this.btExpressCheck_Click);
            btExpressCheck.MouseEnter += new System.EventHandler(this.btExpressCheck_MouseEnter);
            // 
            // tsMain
            // 
            tsMain.AutoSize = false;
            tsMain.Dock = System.Windows.Forms.DockStyle.None;
            tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            tsMain.ImageScalingSize = new System.Drawing.Size(48, 48);
            tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsbDownload, toolStripSeparator3, tsdPrintLogistics, toolStripSeparator4, tsbBatchSendGoods, toolStripSplitBtDelete, toolStripSeparator5, tsdSysSetting });
            tsMain.Location = new System.Drawing.Point(1, 0);
            tsMain.Name = "tsMain";
            tsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            tsMain.Size = new System.Drawing.Size(348, 66);
            tsMain.TabIndex = 39;
            tsMain.Text = "toolStrip1";
            // 
            // tsbDownload
            // 
            tsbDownload.AutoSize = false;
            tsbDownload.AutoToolTip = false;
            tsbDownload.Image = ImageResource.downlow;
            tsbDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbDownload.Name = "tsbDownload";
            tsbDownload.Size = new System.Drawing.Size(60, 65);
            tsbDownload.Text = "下载订单";
            tsbDownload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            tsbDownload.ToolTipText = "将网店中的商品、订单等数据下载到本系统中，以便管理";
            tsbDownload.Click += new System.EventHandler(this.tsbDownload_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(6, 66);
            // 
            // tsdPrintLogistics
            // 
            tsdPrintLogistics.AutoSize = false;
            tsdPrintLogistics.AutoToolTip = false;
            tsdPrintLogistics.Image = ImageResource.print;
            tsdPrintLogistics.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsdPrintLogistics.Name = "tsdPrintLogistics";
            tsdPrintLogistics.Size = new System.Drawing.Size(70, 63);
            tsdPrintLogistics.Text = "打印快递单";
            tsdPrintLogistics.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            tsdPrintLogistics.Click += new System.EventHandler(this.tsdPrintLogistics_Click);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(6, 66);
            // 
            // tsbBatchSendGoods
            // 
            tsbBatchSendGoods.AutoSize = false;
            tsbBatchSendGoods.AutoToolTip = false;
            tsbBatchSendGoods.Image = ImageResource.send;
            tsbBatchSendGoods.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbBatchSendGoods.Name = "tsbBatchSendGoods";
            tsbBatchSendGoods.Size = new System.Drawing.Size(60, 65);
            tsbBatchSendGoods.Text = "批量发货";
            tsbBatchSendGoods.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            tsbBatchSendGoods.ToolTipText = "可以对待发货的订单进行批量/扫描发货";
            tsbBatchSendGoods.Click += new System.EventHandler(this.tsbBatchSendGoods_Click);
            // 
            // toolStripSplitBtDelete
            // 
            toolStripSplitBtDelete.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { 删除订单ToolStripMenuItem, ToolStripMenuItemDeleteOrders, ToolsDeleteAndExPort, 数据迁移ToolStripMenuItem });
            toolStripSplitBtDelete.Image = ImageResource.delete;
            toolStripSplitBtDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripSplitBtDelete.Name = "toolStripSplitBtDelete";
            toolStripSplitBtDelete.Size = new System.Drawing.Size(69, 63);
            toolStripSplitBtDelete.Text = "删除订单";
            toolStripSplitBtDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            toolStripSplitBtDelete.Click += new System.EventHandler(this.toolStripSplitBtDelete_Click);
            // 
            // 删除订单ToolStripMenuItem
            // 
            删除订单ToolStripMenuItem.Name = "删除订单ToolStripMenuItem";
            删除订单ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            删除订单ToolStripMenuItem.Text = "删除订单";
            删除订单ToolStripMenuItem.Click += new System.EventHandler(this.toolStripSplitBtDelete_ButtonClick);
            // 
            // ToolStripMenuItemDeleteOrders
            // 
            ToolStripMenuItemDeleteOrders.Name = "ToolStripMenuItemDeleteOrders";
            ToolStripMenuItemDeleteOrders.Size = new System.Drawing.Size(160, 22);
            ToolStripMenuItemDeleteOrders.Text = "删除历史订单";
            ToolStripMenuItemDeleteOrders.Click += new System.EventHandler(this.ToolStripMenuItemDeleteOrders_Click);
            // 
            // ToolsDeleteAndExPort
            // 
            ToolsDeleteAndExPort.Name = "ToolsDeleteAndExPort";
            ToolsDeleteAndExPort.Size = new System.Drawing.Size(160, 22);
            ToolsDeleteAndExPort.Text = "删除并导出订单";
            ToolsDeleteAndExPort.Click += new System.EventHandler(this.ToolsDeleteAndExPort_Click);
            // 
            // 数据迁移ToolStripMenuItem
            // 
            数据迁移ToolStripMenuItem.Name = "数据迁移ToolStripMenuItem";
            数据迁移ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            数据迁移ToolStripMenuItem.Text = "订单数据迁移";
            数据迁移ToolStripMenuItem.Click += new System.EventHandler(this.数据迁移ToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(6, 66);
            // 
            // tsdSysSetting
            // 
            tsdSysSetting.AutoSize = false;
            tsdSysSetting.AutoToolTip = false;
            tsdSysSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsPrintSetting, toolStripSeparator6, tsManageLogistics, tsManagerDelivery, tsCanDzmdManage, tsManagerSender, tsProductShortName, tsDefaultProvince, toolStripSeparator7, tsSetDzmdAccount, tsSearchWaybillCodeInfo, tsPrintedLogisticsNo, tsWaybillCount, toolStripMissedOrder, toolStripSeparator15, tsColumnVisableSetting, tsSetDGVBackColor, ToolStripMenuItemPageSizeSet, ToolStripMenuItemUniteSetting, ToolStripMenuItemBackUp, tsExpressTransferSet, tsSetSFAccount, tsBuyerMessageSet, tsPrintSetTip, tsTMSInfoSet, tsSetJDCode, tsPrintSuperZoneOrder, tsNumsCountTip, tsKdnServiceSet, tsKdnCount, toolStripSeparator8, tsWaybillShare });
            tsdSysSetting.Image = ImageResource.setting;
            tsdSysSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsdSysSetting.Name = "tsdSysSetting";
            tsdSysSetting.Size = new System.Drawing.Size(70, 65);
            tsdSysSetting.Text = "系统设置";
            tsdSysSetting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            tsdSysSetting.ToolTipText = "可以设置打印相关信息\r\n\r\n可以管理快递单/发货单/提货单/发货人/商品简称库等相关信息\r\n\r\n可以对列表的列显示和位置进行设置，列表单击表头可以按照该列进行排序\r\n";
            // 
            // tsPrintSetting
            // 
            tsPrintSetting.Name = "tsPrintSetting";
            tsPrintSetting.Size = new System.Drawing.Size(196, 22);
            tsPrintSetting.Text = "打印设置";
            tsPrintSetting.Click += new System.EventHandler(this.tsPrintSetting_Click);
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new System.Drawing.Size(193, 6);
            // 
            // tsManageLogistics
            // 
            tsManageLogistics.Name = "tsManageLogistics";
            tsManageLogistics.Size = new System.Drawing.Size(196, 22);
            tsManageLogistics.Text = "快递单模板管理";
            tsManageLogistics.Click += new System.EventHandler(this.tsManageLogistics_Click);
            // 
            // tsManagerDelivery
            // 
            tsManagerDelivery.Name = "tsManagerDelivery";
            tsManagerDelivery.Size = new System.Drawing.Size(196, 22);
            tsManagerDelivery.Text = "发/提货单模板管理";
            tsManagerDelivery.Click += new System.EventHandler(this.tsManagerDelivery_Click);
            // 
            // tsCanDzmdManage
            // 
            tsCanDzmdManage.Name = "tsCanDzmdManage";
            tsCanDzmdManage.Size = new System.Drawing.Size(196, 22);
            tsCanDzmdManage.Text = "可用面单数管理";
            tsCanDzmdManage.Click += new System.EventHandler(this.tsCanDzmdManage_Click);
            // 
            // tsManagerSender
            // 
            tsManagerSender.Name = "tsManagerSender";
            tsManagerSender.Size = new System.Drawing.Size(196, 22);
            tsManagerSender.Text = "发货人管理";
            tsManagerSender.Click += new System.EventHandler(this.tsManagerSender_Click);
            // 
            // tsProductShortName
            // 
            tsProductShortName.Name = "tsProductShortName";
            tsProductShortName.Size = new System.Drawing.Size(196, 22);
            tsProductShortName.Text = "商品简称库";
            tsProductShortName.Click += new System.EventHandler(this.tsProductShortName_Click);
            // 
            // tsDefaultProvince
            // 
            tsDefaultProvince.Name = "tsDefaultProvince";
            tsDefaultProvince.Size = new System.Drawing.Size(196, 22);
            tsDefaultProvince.Text = "按省份默认快递";
            tsDefaultProvince.Click += new System.EventHandler(this.tsDefaultProvince_Click);
            // 
            // toolStripSeparator7
            // 
            toolStripSeparator7.Name = "toolStripSeparator7";
            toolStripSeparator7.Size = new System.Drawing.Size(193, 6);
            // 
            // tsSetDzmdAccount
            // 
            tsSetDzmdAccount.Name = "tsSetDzmdAccount";
            tsSetDzmdAccount.Size = new System.Drawing.Size(196, 22);
            tsSetDzmdAccount.Text = "电子面单网点账号设置";
            tsSetDzmdAccount.Click += new System.EventHandler(this.tsSetDzmdAccount_Click);
            // 
            // tsSearchWaybillCodeInfo
            // 
            tsSearchWaybillCodeInfo.Name = "tsSearchWaybillCodeInfo";
            tsSearchWaybillCodeInfo.Size = new System.Drawing.Size(196, 22);
            tsSearchWaybillCodeInfo.Text = "电子面单单号查询";
            tsSearchWaybillCodeInfo.Click += new System.EventHandler(this.tsSearchWaybillCodeInfo_Click);
            // 
            // tsPrintedLogisticsNo
            // 
            tsPrintedLogisticsNo.Name = "tsPrintedLogisticsNo";
            tsPrintedLogisticsNo.Size = new System.Drawing.Size(196, 22);
            tsPrintedLogisticsNo.Text = "已拆单面单号查询";
            tsPrintedLogisticsNo.Click += new System.EventHandler(this.tsPrintedLogisticsNo_Click);
            // 
            // tsWaybillCount
            // 
            tsWaybillCount.Name = "tsWaybillCount";
            tsWaybillCount.Size = new System.Drawing.Size(196, 22);
            tsWaybillCount.Text = "单号使用统计";
            tsWaybillCount.Click += new System.EventHandler(this.tsWaybillCount_Click);
            // 
            // toolStripMissedOrder
            // 
            toolStripMissedOrder.Name = "toolStripMissedOrder";
            toolStripMissedOrder.Size = new System.Drawing.Size(196, 22);
            toolStripMissedOrder.Text = "漏单查询";
            toolStripMissedOrder.Click += new System.EventHandler(this.toolStripMissedOrder_Click);
            // 
            // toolStripSeparator15
            // 
            toolStripSeparator15.Name = "toolStripSeparator15";
            toolStripSeparator15.Size = new System.Drawing.Size(193, 6);
            // 
            // tsColumnVisableSetting
            // 
            tsColumnVisableSetting.Name = "tsColumnVisableSetting";
            tsColumnVisableSetting.Size = new System.Drawing.Size(196, 22);
            tsColumnVisableSetting.Text = "列表显示设置";
            tsColumnVisableSetting.Click += new System.EventHandler(this.tsColumnVisableSetting_Click);
            // 
            // tsSetDGVBackColor
            // 
            tsSetDGVBackColor.Name = "tsSetDGVBackColor";
            tsSetDGVBackColor.Size = new System.Drawing.Size(196, 22);
            tsSetDGVBackColor.Text = "列表背景色标识设置";
            tsSetDGVBackColor.Click += new System.EventHandler(this.tsSetDGVBackColor_Click);
            // 
            // ToolStripMenuItemPageSizeSet
            // 
            ToolStripMenuItemPageSizeSet.Name = "ToolStripMenuItemPageSizeSet";
            ToolStripMenuItemPageSizeSet.Size = new System.Drawing.Size(196, 22);
            ToolStripMenuItemPageSizeSet.Text = "列表每页显示页数设置";
            ToolStripMenuItemPageSizeSet.Click += new System.EventHandler(this.ToolStripMenuItemPageSizeSet_Click);
            // 
            // ToolStripMenuItemUniteSetting
            // 
            ToolStripMenuItemUniteSetting.Name = "ToolStripMenuItemUniteSetting";
            ToolStripMenuItemUniteSetting.Size = new System.Drawing.Size(196, 22);
            ToolStripMenuItemUniteSetting.Text = "合并功能设置";
            ToolStripMenuItemUniteSetting.Click += new System.EventHandler(this.ToolStripMenuItemUniteSetting_Click);
            // 
            // ToolStripMenuItemBackUp
            // 
            ToolStripMenuItemBackUp.Name = "ToolStripMenuItemBackUp";
            ToolStripMenuItemBackUp.Size = new System.Drawing.Size(196, 22);
            ToolStripMenuItemBackUp.Text = "订单数据迁移";
            ToolStripMenuItemBackUp.Click += new System.EventHandler(this.ToolStripMenuItemBackUp_Click);
            // 
            // tsExpressTransferSet
            // 
            tsExpressTransferSet.Name = "tsExpressTransferSet";
            tsExpressTransferSet.Size = new System.Drawing.Size(196, 22);
            tsExpressTransferSet.Text = "安能快递盲区转件设置";
            tsExpressTransferSet.Click += new System.EventHandler(this.tsExpressTransferSet_Click);
            // 
            // tsSetSFAccount
            // 
            tsSetSFAccount.Name = "tsSetSFAccount";
            tsSetSFAccount.Size = new System.Drawing.Size(196, 22);
            tsSetSFAccount.Text = "顺丰月结账号设置";
            tsSetSFAccount.Click += new System.EventHandler(this.tsSetSFAccount_Click);
            // 
            // tsBuyerMessageSet
            // 
            tsBuyerMessageSet.Name = "tsBuyerMessageSet";
            tsBuyerMessageSet.Size = new System.Drawing.Size(196, 22);
            tsBuyerMessageSet.Text = "备注提示设置";
            tsBuyerMessageSet.Click += new System.EventHandler(this.tsBuyerMessageSet_Click);
            // 
            // tsPrintSetTip
            // 
            tsPrintSetTip.Name = "tsPrintSetTip";
            tsPrintSetTip.Size = new System.Drawing.Size(196, 22);
            tsPrintSetTip.Text = "打印提示设置";
            tsPrintSetTip.Click += new System.EventHandler(this.tsPrintSetTip_Click);
            // 
            // tsTMSInfoSet
            // 
            tsTMSInfoSet.Name = "tsTMSInfoSet";
            tsTMSInfoSet.Size = new System.Drawing.Size(196, 22);
            tsTMSInfoSet.Text = "菜鸟物流云信息设置";
            tsTMSInfoSet.Click += new System.EventHandler(this.tsTMSInfoSet_Click);
            // 
            // tsSetJDCode
            // 
            tsSetJDCode.Name = "tsSetJDCode";
            tsSetJDCode.Size = new System.Drawing.Size(196, 22);
            tsSetJDCode.Text = "京东商家编码设置";
            tsSetJDCode.Click += new System.EventHandler(this.tsSetJDCode_Click);
            // 
            // tsPrintSuperZoneOrder
            // 
            tsPrintSuperZoneOrder.Name = "tsPrintSuperZoneOrder";
            tsPrintSuperZoneOrder.Size = new System.Drawing.Size(196, 22);
            tsPrintSuperZoneOrder.Text = "京东超区打印设置";
            tsPrintSuperZoneOrder.Click += new System.EventHandler(this.tsPrintSuperZoneOrder_Click);
            // 
            // tsNumsCountTip
            // 
            tsNumsCountTip.Name = "tsNumsCountTip";
            tsNumsCountTip.Size = new System.Drawing.Size(196, 22);
            tsNumsCountTip.Text = "商品数量提示设置";
            tsNumsCountTip.Click += new System.EventHandler(this.tsNumsCountTip_Click);
            // 
            // tsKdnServiceSet
            // 
            tsKdnServiceSet.Name = "tsKdnServiceSet";
            tsKdnServiceSet.Size = new System.Drawing.Size(196, 22);
            tsKdnServiceSet.Text = "网点服务设置";
            tsKdnServiceSet.Click += new System.EventHandler(this.tsKdnServiceSet_Click);
            // 
            // tsKdnCount
            // 
            tsKdnCount.Name = "tsKdnCount";
            tsKdnCount.Size = new System.Drawing.Size(196, 22);
            tsKdnCount.Text = "快递鸟运费结算";
            tsKdnCount.Click += new System.EventHandler(this.tsKdnCount_Click);
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new System.Drawing.Size(193, 6);
            // 
            // tsWaybillShare
            // 
            tsWaybillShare.Name = "tsWaybillShare";
            tsWaybillShare.Size = new System.Drawing.Size(196, 22);
            tsWaybillShare.Text = "电子面单分享";
            tsWaybillShare.Click += new System.EventHandler(this.tsWaybillShare_Click);
            // 
            // panelSearch
            // 
            panelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            panelSearch.Controls.Add(tableLayoutPanel3);
            panelSearch.Location = new System.Drawing.Point(673, 1);
            panelSearch.Name = "panelSearch";
            panelSearch.Size = new System.Drawing.Size(292, 65);
            panelSearch.TabIndex = 40;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 9;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel3.Controls.Add(cmbship, 1, 0);
            tableLayoutPanel3.Controls.Add(cmbUnitestate, 4, 1);
            tableLayoutPanel3.Controls.Add(cmbSearchCondition, 4, 1);
            tableLayoutPanel3.Controls.Add(cmbSorting, 4, 0);
            tableLayoutPanel3.Controls.Add(cmbOrderState, 0, 0);
            tableLayoutPanel3.Controls.Add(btnHighSearch, 8, 1);
            tableLayoutPanel3.Controls.Add(txtSearchCondition, 0, 1);
            tableLayoutPanel3.Controls.Add(cmbPrintState, 2, 0);
            tableLayoutPanel3.Controls.Add(cmbOrderTime, 5, 0);
            tableLayoutPanel3.Controls.Add(cmbShop, 8, 0);
            tableLayoutPanel3.Controls.Add(btnSearch, 7, 1);
            tableLayoutPanel3.Controls.Add(simpleButton1, 7, 0);
            tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 2;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel3.Size = new System.Drawing.Size(292, 65);
            tableLayoutPanel3.TabIndex = 0;
            // 
            // cmbship
            // 
            cmbship.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            cmbship.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbship.DropDownWidth = 100;
            cmbship.FormattingEnabled = true;
            cmbship.Location = new System.Drawing.Point(35, 6);
            cmbship.Name = "cmbship";
            cmbship.Size = new System.Drawing.Size(26, 20);
            cmbship.TabIndex = 49;
            // 
            // cmbUnitestate
            // 
            cmbUnitestate.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            cmbUnitestate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbUnitestate.DropDownWidth = 135;
            cmbUnitestate.FormattingEnabled = true;
            cmbUnitestate.Location = new System.Drawing.Point(101, 38);
            cmbUnitestate.MaxDropDownItems = 20;
            cmbUnitestate.Name = "cmbUnitestate";
            cmbUnitestate.Size = new System.Drawing.Size(26, 20);
            cmbUnitestate.TabIndex = 47;
            // 
            // cmbSearchCondition
            // 
            cmbSearchCondition.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            cmbSearchCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSearchCondition.DropDownWidth = 150;
            cmbSearchCondition.FormattingEnabled = true;
            cmbSearchCondition.Location = new System.Drawing.Point(133, 38);
            cmbSearchCondition.MaxDropDownItems = 20;
            cmbSearchCondition.Name = "cmbSearchCondition";
            cmbSearchCondition.Size = new System.Drawing.Size(26, 20);
            cmbSearchCondition.TabIndex = 45;
            // 
            // cmbSorting
            // 
            cmbSorting.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            cmbSorting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSorting.DropDownWidth = 135;
            cmbSorting.FormattingEnabled = true;
            cmbSorting.Location = new System.Drawing.Point(101, 6);
            cmbSorting.MaxDropDownItems = 20;
            cmbSorting.Name = "cmbSorting";
            cmbSorting.Size = new System.Drawing.Size(26, 20);
            cmbSorting.TabIndex = 43;
            cmbSorting.SelectedIndexChanged += new System.EventHandler(this.cmbSorting_SelectedIndexChanged);
            // 
            // cmbOrderState
            // 
            cmbOrderState.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            cmbOrderState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbOrderState.DropDownWidth = 100;
            cmbOrderState.FormattingEnabled = true;
            cmbOrderState.Location = new System.Drawing.Point(3, 6);
            cmbOrderState.Name = "cmbOrderState";
            cmbOrderState.Size = new System.Drawing.Size(26, 20);
            cmbOrderState.TabIndex = 33;
            // 
            // btnHighSearch
            // 
            btnHighSearch.Anchor = System.Windows.Forms.AnchorStyles.Left;
            btnHighSearch.Location = new System.Drawing.Point(209, 37);
            btnHighSearch.Name = "btnHighSearch";
            btnHighSearch.Size = new System.Drawing.Size(74, 23);
            btnHighSearch.TabIndex = 36;
            btnHighSearch.Text = "高级查询";
            btnHighSearch.Click += new System.EventHandler(this.btnHighSearch_Click);
            // 
            // txtSearchCondition
            // 
            txtSearchCondition.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            tableLayoutPanel3.SetColumnSpan(txtSearchCondition, 4);
            txtSearchCondition.EditValue = "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割";
            txtSearchCondition.Location = new System.Drawing.Point(3, 38);
            txtSearchCondition.Name = "txtSearchCondition";
            txtSearchCondition.Properties.NullText = "订单编号/商品名称/商家编码/收货人";
            txtSearchCondition.Size = new System.Drawing.Size(92, 21);
            txtSearchCondition.TabIndex = 37;
            txtSearchCondition.ToolTip = "订单编号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割";
            txtSearchCondition.MouseEnter += new System.EventHandler(this.txtSearchCondition_MouseEnter);
            txtSearchCondition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchCondition_KeyDown);
            // 
            // cmbPrintState
            // 
            cmbPrintState.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            cmbPrintState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPrintState.DropDownWidth = 100;
            cmbPrintState.FormattingEnabled = true;
            cmbPrintState.Location = new System.Drawing.Point(67, 6);
            cmbPrintState.Name = "cmbPrintState";
            cmbPrintState.Size = new System.Drawing.Size(26, 20);
            cmbPrintState.TabIndex = 34;
            // 
            // cmbOrderTime
            // 
            cmbOrderTime.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            cmbOrderTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbOrderTime.DropDownWidth = 135;
            cmbOrderTime.FormattingEnabled = true;
            cmbOrderTime.Items.AddRange(new object[] { "待发货订单" });
            cmbOrderTime.Location = new System.Drawing.Point(133, 6);
            cmbOrderTime.Name = "cmbOrderTime";
            cmbOrderTime.Size = new System.Drawing.Size(26, 20);
            cmbOrderTime.TabIndex = 41;
            // 
            // cmbShop
            // 
            cmbShop.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            cmbShop.DataSource = null;
            cmbShop.DisplayMember = "Name";
            cmbShop.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            cmbShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbShop.DropDownWidth = 100;
            cmbShop.FormattingEnabled = true;
            cmbShop.Location = new System.Drawing.Point(209, 5);
            cmbShop.Name = "cmbShop";
            cmbShop.Size = new System.Drawing.Size(80, 22);
            cmbShop.TabIndex = 32;
            cmbShop.ValueMember = "Value";
            // 
            // btnSearch
            // 
            btnSearch.Anchor = System.Windows.Forms.AnchorStyles.Right;
            btnSearch.Location = new System.Drawing.Point(167, 37);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new System.Drawing.Size(36, 23);
            btnSearch.TabIndex = 35;
            btnSearch.Text = "查询";
            btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // simpleButton1
            // 
            simpleButton1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            simpleButton1.Location = new System.Drawing.Point(167, 4);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new System.Drawing.Size(36, 23);
            simpleButton1.TabIndex = 48;
            simpleButton1.Text = "排序";
            simpleButton1.ToolTip = "多条件排序设置";
            simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // TabControl
            // 
            TabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            TabControl.Location = new System.Drawing.Point(3, 3);
            TabControl.Name = "TabControl";
            TabControl.SelectedTabPage = tabBaseInfo;
            TabControl.Size = new System.Drawing.Size(958, 222);
            TabControl.TabIndex = 40;
            TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tabBaseInfo });
            TabControl.Text = "订单详情";
            // 
            // tabBaseInfo
            // 
            tabBaseInfo.Controls.Add(splitContainerForBaseInfo);
            tabBaseInfo.Name = "tabBaseInfo";
            tabBaseInfo.Size = new System.Drawing.Size(949, 190);
            tabBaseInfo.Text = "基本信息";
            // 
            // splitContainerForBaseInfo
            // 
            splitContainerForBaseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerForBaseInfo.Location = new System.Drawing.Point(0, 0);
            splitContainerForBaseInfo.Name = "splitContainerForBaseInfo";
            splitContainerForBaseInfo.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerForBaseInfo.Panel1
            // 
            splitContainerForBaseInfo.Panel1.Controls.Add(tableLayoutPanel2);
            // 
            // splitContainerForBaseInfo.Panel2
            // 
            splitContainerForBaseInfo.Panel2.Controls.Add(dgvOrderProduct);
            splitContainerForBaseInfo.Size = new System.Drawing.Size(949, 190);
            splitContainerForBaseInfo.SplitterDistance = 115;
            splitContainerForBaseInfo.SplitterWidth = 1;
            splitContainerForBaseInfo.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 12;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.06279F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.31699F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.31699F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.6516F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.6516F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 404F));
            tableLayoutPanel2.Controls.Add(txtbuyerMessage, 1, 2);
            tableLayoutPanel2.Controls.Add(labelControl7, 0, 2);
            tableLayoutPanel2.Controls.Add(txtSplitCode, 6, 3);
            tableLayoutPanel2.Controls.Add(labelControl6, 5, 3);
            tableLayoutPanel2.Controls.Add(txtOrderCode, 1, 0);
            tableLayoutPanel2.Controls.Add(lblOrderCode, 0, 0);
            tableLayoutPanel2.Controls.Add(lblExpressCompany, 3, 1);
            tableLayoutPanel2.Controls.Add(txtlogisticsNo, 6, 1);
            tableLayoutPanel2.Controls.Add(lblLogisticsNo, 5, 1);
            tableLayoutPanel2.Controls.Add(lblStreeAddress, 3, 3);
            tableLayoutPanel2.Controls.Add(txtStreetAddress, 4, 3);
            tableLayoutPanel2.Controls.Add(txtCellPhone, 6, 2);
            tableLayoutPanel2.Controls.Add(lblCellPhone, 5, 2);
            tableLayoutPanel2.Controls.Add(lblReceiver, 3, 2);
            tableLayoutPanel2.Controls.Add(txtReceiver, 4, 2);
            tableLayoutPanel2.Controls.Add(cmbExpressCompany, 4, 1);
            tableLayoutPanel2.Controls.Add(lblCity, 7, 2);
            tableLayoutPanel2.Controls.Add(btnSettingCity, 11, 2);
            tableLayoutPanel2.Controls.Add(txtCity, 8, 2);
            tableLayoutPanel2.Controls.Add(labelControl3, 3, 0);
            tableLayoutPanel2.Controls.Add(txtPreferential, 4, 0);
            tableLayoutPanel2.Controls.Add(labelControl1, 5, 0);
            tableLayoutPanel2.Controls.Add(txtPostFee, 6, 0);
            tableLayoutPanel2.Controls.Add(labelControl4, 7, 0);
            tableLayoutPanel2.Controls.Add(txtTotalPrice, 8, 0);
            tableLayoutPanel2.Controls.Add(lblPayTotalPrice, 9, 0);
            tableLayoutPanel2.Controls.Add(txtPayTotalPrice, 10, 0);
            tableLayoutPanel2.Controls.Add(labelControl2, 7, 1);
            tableLayoutPanel2.Controls.Add(txtPayTime, 8, 1);
            tableLayoutPanel2.Controls.Add(lblSellerRemark, 0, 1);
            tableLayoutPanel2.Controls.Add(txtSellerRemark, 1, 1);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 4;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel2.Size = new System.Drawing.Size(949, 115);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // txtbuyerMessage
            // 
            txtbuyerMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            tableLayoutPanel2.SetColumnSpan(txtbuyerMessage, 2);
            txtbuyerMessage.Location = new System.Drawing.Point(75, 59);
            txtbuyerMessage.Name = "txtbuyerMessage";
            txtbuyerMessage.Properties.MaxLength = 500;
            txtbuyerMessage.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            txtbuyerMessage.Size = new System.Drawing.Size(92, 22);
            txtbuyerMessage.TabIndex = 90;
            // 
            // labelControl7
            // 
            labelControl7.Anchor = System.Windows.Forms.AnchorStyles.Right;
            labelControl7.Location = new System.Drawing.Point(21, 63);
            labelControl7.Name = "labelControl7";
            labelControl7.Size = new System.Drawing.Size(48, 14);
            labelControl7.TabIndex = 89;
            labelControl7.Text = "买家留言";
            // 
            // txtSplitCode
            // 
            txtSplitCode.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            tableLayoutPanel2.SetColumnSpan(txtSplitCode, 4);
            txtSplitCode.Location = new System.Drawing.Point(451, 89);
            txtSplitCode.Name = "txtSplitCode";
            txtSplitCode.Properties.MaxLength = 255;
            txtSplitCode.Size = new System.Drawing.Size(495, 21);
            txtSplitCode.TabIndex = 88;
            // 
            // labelControl6
            // 
            labelControl6.Anchor = System.Windows.Forms.AnchorStyles.Right;
            labelControl6.Location = new System.Drawing.Point(397, 92);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new System.Drawing.Size(48, 14);
            labelControl6.TabIndex = 87;
            labelControl6.Text = "已拆单号";
            // 
            // txtOrderCode
            // 
            txtOrderCode.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            tableLayoutPanel2.SetColumnSpan(txtOrderCode, 2);
            txtOrderCode.Location = new System.Drawing.Point(75, 3);
            txtOrderCode.Name = "txtOrderCode";
            txtOrderCode.Properties.ReadOnly = true;
            txtOrderCode.Size = new System.Drawing.Size(92, 21);
            txtOrderCode.TabIndex = 19;
            // 
            // lblOrderCode
            // 
            lblOrderCode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblOrderCode.Location = new System.Drawing.Point(21, 7);
            lblOrderCode.Name = "lblOrderCode";
            lblOrderCode.Size = new System.Drawing.Size(48, 14);
            lblOrderCode.TabIndex = 16;
            lblOrderCode.Text = "订单编号";
            // 
            // lblExpressCompany
            // 
            lblExpressCompany.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblExpressCompany.Location = new System.Drawing.Point(185, 35);
            lblExpressCompany.Name = "lblExpressCompany";
            lblExpressCompany.Size = new System.Drawing.Size(48, 14);
            lblExpressCompany.TabIndex = 36;
            lblExpressCompany.Text = "快递公司";
            // 
            // txtlogisticsNo
            // 
            txtlogisticsNo.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            txtlogisticsNo.Location = new System.Drawing.Point(345, 31);
            txtlogisticsNo.Name = "txtlogisticsNo";
            txtlogisticsNo.Properties.MaxLength = 255;
            txtlogisticsNo.Size = new System.Drawing.Size(35, 21);
            txtlogisticsNo.TabIndex = 70;
            // 
            // lblLogisticsNo
            // 
            lblLogisticsNo.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblLogisticsNo.Location = new System.Drawing.Point(303, 35);
            lblLogisticsNo.Name = "lblLogisticsNo";
            lblLogisticsNo.Size = new System.Drawing.Size(36, 14);
            lblLogisticsNo.TabIndex = 69;
            lblLogisticsNo.Text = "运单号";
            // 
            // lblStreeAddress
            // 
            lblStreeAddress.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblStreeAddress.Location = new System.Drawing.Point(185, 92);
            lblStreeAddress.Name = "lblStreeAddress";
            lblStreeAddress.Size = new System.Drawing.Size(48, 14);
            lblStreeAddress.TabIndex = 74;
            lblStreeAddress.Text = "街道地址";
            // 
            // txtStreetAddress
            // 
            txtStreetAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            tableLayoutPanel2.SetColumnSpan(txtStreetAddress, 3);
            txtStreetAddress.Location = new System.Drawing.Point(239, 89);
            txtStreetAddress.Name = "txtStreetAddress";
            txtStreetAddress.Properties.MaxLength = 255;
            txtStreetAddress.Size = new System.Drawing.Size(141, 21);
            txtStreetAddress.TabIndex = 75;
            // 
            // txtCellPhone
            // 
            txtCellPhone.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            txtCellPhone.Location = new System.Drawing.Point(345, 59);
            txtCellPhone.Name = "txtCellPhone";
            txtCellPhone.Properties.MaxLength = 255;
            txtCellPhone.Size = new System.Drawing.Size(35, 21);
            txtCellPhone.TabIndex = 68;
            // 
            // lblCellPhone
            // 
            lblCellPhone.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblCellPhone.Location = new System.Drawing.Point(303, 63);
            lblCellPhone.Name = "lblCellPhone";
            lblCellPhone.Size = new System.Drawing.Size(36, 14);
            lblCellPhone.TabIndex = 67;
            lblCellPhone.Text = "手机号";
            // 
            // lblReceiver
            // 
            lblReceiver.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblReceiver.Location = new System.Drawing.Point(197, 63);
            lblReceiver.Name = "lblReceiver";
            lblReceiver.Size = new System.Drawing.Size(36, 14);
            lblReceiver.TabIndex = 65;
            lblReceiver.Text = "收货人";
            // 
            // txtReceiver
            // 
            txtReceiver.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            txtReceiver.Location = new System.Drawing.Point(239, 59);
            txtReceiver.Name = "txtReceiver";
            txtReceiver.Properties.MaxLength = 255;
            txtReceiver.Size = new System.Drawing.Size(35, 21);
            txtReceiver.TabIndex = 66;
            // 
            // cmbExpressCompany
            // 
            cmbExpressCompany.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            cmbExpressCompany.FormattingEnabled = true;
            cmbExpressCompany.Items.AddRange(new object[] { "待发货订单" });
            cmbExpressCompany.Location = new System.Drawing.Point(239, 32);
            cmbExpressCompany.Name = "cmbExpressCompany";
            cmbExpressCompany.Size = new System.Drawing.Size(35, 20);
            cmbExpressCompany.TabIndex = 64;
            cmbExpressCompany.MouseEnter += new System.EventHandler(this.cmbExpressCompany_MouseEnter);
            cmbExpressCompany.MouseLeave += new System.EventHandler(this.cmbExpressCompany_MouseLeave);
            // 
            // lblCity
            // 
            lblCity.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblCity.Location = new System.Drawing.Point(397, 63);
            lblCity.Name = "lblCity";
            lblCity.Size = new System.Drawing.Size(48, 14);
            lblCity.TabIndex = 71;
            lblCity.Text = "所在城市";
            // 
            // btnSettingCity
            // 
            btnSettingCity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            btnSettingCity.Location = new System.Drawing.Point(546, 59);
            btnSettingCity.Name = "btnSettingCity";
            btnSettingCity.Size = new System.Drawing.Size(43, 22);
            btnSettingCity.TabIndex = 73;
            btnSettingCity.Text = "设置";
            btnSettingCity.Click += new System.EventHandler(this.btnSettingCity_Click);
            // 
            // txtCity
            // 
            txtCity.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            tableLayoutPanel2.SetColumnSpan(txtCity, 3);
            txtCity.Location = new System.Drawing.Point(451, 59);
            txtCity.Name = "txtCity";
            txtCity.Properties.ReadOnly = true;
            txtCity.Size = new System.Drawing.Size(89, 21);
            txtCity.TabIndex = 72;
            // 
            // labelControl3
            // 
            labelControl3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            labelControl3.Location = new System.Drawing.Point(185, 7);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(48, 14);
            labelControl3.TabIndex = 81;
            labelControl3.Text = "优惠折扣";
            // 
            // txtPreferential
            // 
            txtPreferential.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            txtPreferential.Location = new System.Drawing.Point(239, 3);
            txtPreferential.Name = "txtPreferential";
            txtPreferential.Properties.ReadOnly = true;
            txtPreferential.Size = new System.Drawing.Size(35, 21);
            txtPreferential.TabIndex = 82;
            // 
            // labelControl1
            // 
            labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            labelControl1.Location = new System.Drawing.Point(315, 7);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(24, 14);
            labelControl1.TabIndex = 83;
            labelControl1.Text = "运费";
            // 
            // txtPostFee
            // 
            txtPostFee.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            txtPostFee.Location = new System.Drawing.Point(345, 3);
            txtPostFee.Name = "txtPostFee";
            txtPostFee.Properties.ReadOnly = true;
            txtPostFee.Size = new System.Drawing.Size(35, 21);
            txtPostFee.TabIndex = 84;
            // 
            // labelControl4
            // 
            labelControl4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            labelControl4.Location = new System.Drawing.Point(421, 7);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(24, 14);
            labelControl4.TabIndex = 85;
            labelControl4.Text = "总价";
            // 
            // txtTotalPrice
            // 
            txtTotalPrice.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            txtTotalPrice.Location = new System.Drawing.Point(451, 3);
            txtTotalPrice.Name = "txtTotalPrice";
            txtTotalPrice.Properties.ReadOnly = true;
            txtTotalPrice.Size = new System.Drawing.Size(14, 21);
            txtTotalPrice.TabIndex = 86;
            // 
            // lblPayTotalPrice
            // 
            lblPayTotalPrice.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblPayTotalPrice.Location = new System.Drawing.Point(472, 7);
            lblPayTotalPrice.Name = "lblPayTotalPrice";
            lblPayTotalPrice.Size = new System.Drawing.Size(48, 14);
            lblPayTotalPrice.TabIndex = 24;
            lblPayTotalPrice.Text = "实付总价";
            // 
            // txtPayTotalPrice
            // 
            txtPayTotalPrice.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            txtPayTotalPrice.Location = new System.Drawing.Point(526, 3);
            txtPayTotalPrice.Name = "txtPayTotalPrice";
            txtPayTotalPrice.Properties.ReadOnly = true;
            txtPayTotalPrice.Size = new System.Drawing.Size(14, 21);
            txtPayTotalPrice.TabIndex = 27;
            // 
            // labelControl2
            // 
            labelControl2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            labelControl2.Location = new System.Drawing.Point(397, 35);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(48, 14);
            labelControl2.TabIndex = 77;
            labelControl2.Text = "成团时间";
            // 
            // txtPayTime
            // 
            txtPayTime.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            tableLayoutPanel2.SetColumnSpan(txtPayTime, 3);
            txtPayTime.Location = new System.Drawing.Point(451, 31);
            txtPayTime.Name = "txtPayTime";
            txtPayTime.Properties.ReadOnly = true;
            txtPayTime.Size = new System.Drawing.Size(89, 21);
            txtPayTime.TabIndex = 78;
            // 
            // lblSellerRemark
            // 
            lblSellerRemark.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblSellerRemark.Location = new System.Drawing.Point(21, 35);
            lblSellerRemark.Name = "lblSellerRemark";
            lblSellerRemark.Size = new System.Drawing.Size(48, 14);
            lblSellerRemark.TabIndex = 5;
            lblSellerRemark.Text = "卖家备注";
            // 
            // txtSellerRemark
            // 
            txtSellerRemark.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            tableLayoutPanel2.SetColumnSpan(txtSellerRemark, 2);
            txtSellerRemark.Location = new System.Drawing.Point(75, 31);
            txtSellerRemark.Name = "txtSellerRemark";
            txtSellerRemark.Properties.MaxLength = 500;
            txtSellerRemark.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            txtSellerRemark.Size = new System.Drawing.Size(92, 22);
            txtSellerRemark.TabIndex = 0;
            // 
            // dgvOrderProduct
            // 
            dgvOrderProduct.AllowUserToAddRows = false;
            dgvOrderProduct.AllowUserToDeleteRows = false;
            dgvOrderProduct.BackgroundColor = System.Drawing.SystemColors.Control;
            dgvOrderProduct.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgvOrderProduct.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvOrderProduct.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colId, colShopId, bill_orderId, lblImage, colProductName, colProductShortName, colSellProp, colProductCode, colPrice, colNums, colPreferential, colTotalPrice, colWeight });
            dgvOrderProduct.ContextMenuStrip = contextMenuOrderProduct;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvOrderProduct.DefaultCellStyle = dataGridViewCellStyle3;
            dgvOrderProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvOrderProduct.Location = new System.Drawing.Point(0, 0);
            dgvOrderProduct.Name = "dgvOrderProduct";
            dgvOrderProduct.RowHeadersVisible = false;
            dgvOrderProduct.RowTemplate.Height = 23;
            dgvOrderProduct.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            dgvOrderProduct.Size = new System.Drawing.Size(949, 74);
            dgvOrderProduct.TabIndex = 0;
            dgvOrderProduct.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(dgvOrderProduct_CellEndEdit_1);
            // 
            // colId
            // 
            colId.HeaderText = "id";
            colId.Name = "colId";
            colId.Visible = false;
            // 
            // colShopId
            // 
            colShopId.HeaderText = "ShopId";
            colShopId.Name = "colShopId";
            colShopId.Visible = false;
            // 
            // bill_orderId
            // 
            bill_orderId.HeaderText = "bill_orderId";
            bill_orderId.Name = "bill_orderId";
            bill_orderId.Visible = false;
            // 
            // lblImage
            // 
            lblImage.HeaderText = "商品图片";
            lblImage.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            lblImage.MinimumWidth = 70;
            lblImage.Name = "lblImage";
            lblImage.Width = 70;
            // 
            // colProductName
            // 
            colProductName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            colProductName.HeaderText = "商品名称";
            colProductName.Name = "colProductName";
            colProductName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            colProductName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colProductShortName
            // 
            colProductShortName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            colProductShortNameCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            colProductShortName.DefaultCellStyle = colProductShortNameCellStyle;
            colProductShortName.HeaderText = "商品简称(双击可编辑)";
            colProductShortName.MaxInputLength = 100;
            colProductShortName.MinimumWidth = 150;
            colProductShortName.Name = "colProductShortName";
            colProductShortName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            colProductShortName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colSellProp
            // 
            colSellProp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            colSellProp.HeaderText = "商品规格";
            colSellProp.MinimumWidth = 150;
            colSellProp.Name = "colSellProp";
            colSellProp.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            colSellProp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colProductCode
            // 
            colProductCode.HeaderText = "商品编码";
            colProductCode.Name = "colProductCode";
            // 
            // colPrice
            // 
            colPrice.HeaderText = "单价";
            colPrice.MinimumWidth = 100;
            colPrice.Name = "colPrice";
            colPrice.ReadOnly = true;
            colPrice.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            colPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colNums
            // 
            colNums.HeaderText = "数量";
            colNums.MinimumWidth = 100;
            colNums.Name = "colNums";
            colNums.ReadOnly = true;
            // 
            // colPreferential
            // 
            colPreferential.HeaderText = "优惠";
            colPreferential.Name = "colPreferential";
            colPreferential.ReadOnly = true;
            colPreferential.Visible = false;
            // 
            // colTotalPrice
            // 
            colTotalPrice.HeaderText = "总价";
            colTotalPrice.MinimumWidth = 100;
            colTotalPrice.Name = "colTotalPrice";
            colTotalPrice.ReadOnly = true;
            // 
            // colWeight
            // 
            colWeight.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            colWeightCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            colWeight.DefaultCellStyle = colWeightCellStyle;
            colWeight.HeaderText = "重量kg(可编辑)";
            colWeight.MinimumWidth = 100;
            colWeight.Name = "colWeight";
            colWeight.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // contextMenuOrderProduct
            // 
            contextMenuOrderProduct.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsCopyProductName });
            contextMenuOrderProduct.Name = "contextMenuOrderProduct";
            contextMenuOrderProduct.Size = new System.Drawing.Size(149, 26);
            // 
            // tsCopyProductName
            // 
            tsCopyProductName.Name = "tsCopyProductName";
            tsCopyProductName.Size = new System.Drawing.Size(148, 22);
            tsCopyProductName.Text = "复制商品名称";
            tsCopyProductName.Click += new System.EventHandler(this.tsCopyProductName_Click);
            // 
            // btnRedownloadOrder
            // 
            btnRedownloadOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnRedownloadOrder.Enabled = false;
            btnRedownloadOrder.Location = new System.Drawing.Point(855, 224);
            btnRedownloadOrder.Name = "btnRedownloadOrder";
            btnRedownloadOrder.Size = new System.Drawing.Size(106, 23);
            btnRedownloadOrder.TabIndex = 38;
            btnRedownloadOrder.Text = "重新下载该订单";
            btnRedownloadOrder.Click += new System.EventHandler(this.btnRedownloadOrder_Click);
            // 
            // btnSave
            // 
            btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnSave.Enabled = false;
            btnSave.Location = new System.Drawing.Point(796, 224);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(53, 23);
            btnSave.TabIndex = 37;
            btnSave.Text = "保存";
            btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // contextMenuOrder
            // 
            contextMenuOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsPrintLogistics, tsPrintDelivery, tsPrintTogher, tsPrintRefundOrder, tsPrintBottomSheet, toolStripSeparator1, 批量修改ToolStripMenuItem, tsBatchSendGoods, toolStripSendSms, tsBatchEovalute, tsBatchCheckOrderDelivery, tsbExportWaitSendOrder, tsbExport, tsbExportIn, toolStripSeparator12, tsCancelPddWaybillCode, tsCancelWaybillCode, tsCancelMailNo, tsPrintSplitLogistics, tsGetJDNewCode, tsGetNewWaybillCode, tsCreateGYLOrder, toolStripSeparator10, tsSelectAll, tsReverseSelect, tsClearSelect, tsSelectOrderBySellerProperty, tsMenuSelectOrderForOnePerson, toolStripSeparator2, txMenuCopyOrderCode, tsCopyProperty, tsCopylogisticsNo, tsCopyShipcompanyName, tsReDownloadOrder, tsCleanPrintData, toolStripSeparator9, tsDeleteOrder, tsAbandonOrder, tsRecoveryOrder });
            contextMenuOrder.Name = "contextMenuOrder";
            contextMenuOrder.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            contextMenuOrder.Size = new System.Drawing.Size(317, 782);
            // 
            // tsPrintLogistics
            // 
            tsPrintLogistics.Name = "tsPrintLogistics";
            tsPrintLogistics.Size = new System.Drawing.Size(316, 22);
            tsPrintLogistics.Text = "打印快递单";
            tsPrintLogistics.Click += new System.EventHandler(this.tsPrintLogistics_Click);
            // 
            // tsPrintDelivery
            // 
            tsPrintDelivery.Name = "tsPrintDelivery";
            tsPrintDelivery.Size = new System.Drawing.Size(316, 22);
            tsPrintDelivery.Text = "打印发货单";
            tsPrintDelivery.Click += new System.EventHandler(this.tsPrintDelivery_Click);
            // 
            // tsPrintTogher
            // 
            tsPrintTogher.Name = "tsPrintTogher";
            tsPrintTogher.Size = new System.Drawing.Size(316, 22);
            tsPrintTogher.Text = "套打";
            tsPrintTogher.Click += new System.EventHandler(this.tsPrintTogher_Click);
            // 
            // tsPrintRefundOrder
            // 
            tsPrintRefundOrder.Name = "tsPrintRefundOrder";
            tsPrintRefundOrder.Size = new System.Drawing.Size(316, 22);
            tsPrintRefundOrder.Text = "打印快递单（不过滤售后订单）";
            tsPrintRefundOrder.Click += new System.EventHandler(this.tsPrintRefundOrder_Click);
            // 
            // tsPrintBottomSheet
            // 
            tsPrintBottomSheet.Name = "tsPrintBottomSheet";
            tsPrintBottomSheet.Size = new System.Drawing.Size(316, 22);
            tsPrintBottomSheet.Text = "打印快递底单";
            tsPrintBottomSheet.Click += new System.EventHandler(this.tsPrintBottomSheet_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(313, 6);
            // 
            // 批量修改ToolStripMenuItem
            // 
            批量修改ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsBatchEditPrintInfo, tsBatchEditSellerRemark, tsBatchSenderInfo, toolStripSeparator11, tsSetLogisticsPrinted, tsSetLogisticsNotPrinted, tsSetDeliveryPrinted, tsDeliveryNotPrint, 设置订单已发货ToolStripMenuItem1 });
            批量修改ToolStripMenuItem.Name = "批量修改ToolStripMenuItem";
            批量修改ToolStripMenuItem.Size = new System.Drawing.Size(316, 22);
            批量修改ToolStripMenuItem.Text = "批量修改";
            // 
            // tsBatchEditPrintInfo
            // 
            tsBatchEditPrintInfo.Name = "tsBatchEditPrintInfo";
            tsBatchEditPrintInfo.Size = new System.Drawing.Size(172, 22);
            tsBatchEditPrintInfo.Text = "打印信息";
            tsBatchEditPrintInfo.Click += new System.EventHandler(this.tsBatchEditPrintInfo_Click);
            // 
            // tsBatchEditSellerRemark
            // 
            tsBatchEditSellerRemark.Name = "tsBatchEditSellerRemark";
            tsBatchEditSellerRemark.Size = new System.Drawing.Size(172, 22);
            tsBatchEditSellerRemark.Text = "卖家备注";
            tsBatchEditSellerRemark.Click += new System.EventHandler(this.tsBatchEditSellerRemark_Click);
            // 
            // tsBatchSenderInfo
            // 
            tsBatchSenderInfo.Name = "tsBatchSenderInfo";
            tsBatchSenderInfo.Size = new System.Drawing.Size(172, 22);
            tsBatchSenderInfo.Text = "发货人信息";
            tsBatchSenderInfo.Click += new System.EventHandler(this.tsBatchSenderInfo_Click);
            // 
            // toolStripSeparator11
            // 
            toolStripSeparator11.Name = "toolStripSeparator11";
            toolStripSeparator11.Size = new System.Drawing.Size(169, 6);
            // 
            // tsSetLogisticsPrinted
            // 
            tsSetLogisticsPrinted.Name = "tsSetLogisticsPrinted";
            tsSetLogisticsPrinted.Size = new System.Drawing.Size(172, 22);
            tsSetLogisticsPrinted.Text = "设置快递单已打印";
            tsSetLogisticsPrinted.Click += new System.EventHandler(this.tsSetLogisticsPrinted_Click);
            // 
            // tsSetLogisticsNotPrinted
            // 
            tsSetLogisticsNotPrinted.Name = "tsSetLogisticsNotPrinted";
            tsSetLogisticsNotPrinted.Size = new System.Drawing.Size(172, 22);
            tsSetLogisticsNotPrinted.Text = "设置快递单未打印";
            tsSetLogisticsNotPrinted.Click += new System.EventHandler(this.tsSetLogisticsNotPrinted_Click);
            // 
            // tsSetDeliveryPrinted
            // 
            tsSetDeliveryPrinted.Name = "tsSetDeliveryPrinted";
            tsSetDeliveryPrinted.Size = new System.Drawing.Size(172, 22);
            tsSetDeliveryPrinted.Text = "设置发货单已打印";
            tsSetDeliveryPrinted.Click += new System.EventHandler(this.tsSetDeliveryPrinted_Click);
            // 
            // tsDeliveryNotPrint
            // 
            tsDeliveryNotPrint.Name = "tsDeliveryNotPrint";
            tsDeliveryNotPrint.Size = new System.Drawing.Size(172, 22);
            tsDeliveryNotPrint.Text = "设置发货单未打印";
            tsDeliveryNotPrint.Click += new System.EventHandler(this.tsDeliveryNotPrint_Click);
            // 
            // 设置订单已发货ToolStripMenuItem1
            // 
            设置订单已发货ToolStripMenuItem1.Name = "设置订单已发货ToolStripMenuItem1";
            设置订单已发货ToolStripMenuItem1.Size = new System.Drawing.Size(172, 22);
            设置订单已发货ToolStripMenuItem1.Text = "设置订单已发货";
            设置订单已发货ToolStripMenuItem1.Click += new System.EventHandler(this.设置订单已发货ToolStripMenuItem1_Click_2);
            // 
            // tsBatchSendGoods
            // 
            tsBatchSendGoods.Name = "tsBatchSendGoods";
            tsBatchSendGoods.Size = new System.Drawing.Size(316, 22);
            tsBatchSendGoods.Text = "批量发货";
            tsBatchSendGoods.Click += new System.EventHandler(this.tsBatchSendGoods_Click);
            // 
            // toolStripSendSms
            // 
            toolStripSendSms.Name = "toolStripSendSms";
            toolStripSendSms.Size = new System.Drawing.Size(316, 22);
            toolStripSendSms.Text = "批量发货提醒";
            toolStripSendSms.Click += new System.EventHandler(this.toolStripSendSms_Click);
            // 
            // tsBatchEovalute
            // 
            tsBatchEovalute.Name = "tsBatchEovalute";
            tsBatchEovalute.Size = new System.Drawing.Size(316, 22);
            tsBatchEovalute.Text = "批量评价";
            tsBatchEovalute.Visible = false;
            tsBatchEovalute.Click += new System.EventHandler(this.tsBatchEovalute_Click);
            // 
            // tsBatchCheckOrderDelivery
            // 
            tsBatchCheckOrderDelivery.Name = "tsBatchCheckOrderDelivery";
            tsBatchCheckOrderDelivery.Size = new System.Drawing.Size(316, 22);
            tsBatchCheckOrderDelivery.Text = "批量更新订单状态";
            tsBatchCheckOrderDelivery.Click += new System.EventHandler(this.tsBatchCheckOrderDelivery_Click);
            // 
            // tsbExportWaitSendOrder
            // 
            tsbExportWaitSendOrder.Name = "tsbExportWaitSendOrder";
            tsbExportWaitSendOrder.Size = new System.Drawing.Size(316, 22);
            tsbExportWaitSendOrder.Text = "导出待发货订单（对应拼多多后台发货模板）";
            tsbExportWaitSendOrder.ToolTipText = "供需在拼多多后台发货的商家使用";
            tsbExportWaitSendOrder.Click += new System.EventHandler(this.tsbExportWaitSendOrder_Click);
            // 
            // tsbExport
            // 
            tsbExport.Name = "tsbExport";
            tsbExport.Size = new System.Drawing.Size(316, 22);
            tsbExport.Text = "导出订单";
            tsbExport.Click += new System.EventHandler(this.tsbExport_Click);
            // 
            // tsbExportIn
            // 
            tsbExportIn.Name = "tsbExportIn";
            tsbExportIn.Size = new System.Drawing.Size(316, 22);
            tsbExportIn.Text = "导入订单(物流单号更新)";
            tsbExportIn.Click += new System.EventHandler(this.tsbExportIn_Click);
            // 
            // toolStripSeparator12
            // 
            toolStripSeparator12.Name = "toolStripSeparator12";
            toolStripSeparator12.Size = new System.Drawing.Size(313, 6);
            // 
            // tsCancelPddWaybillCode
            // 
            tsCancelPddWaybillCode.Name = "tsCancelPddWaybillCode";
            tsCancelPddWaybillCode.Size = new System.Drawing.Size(316, 22);
            tsCancelPddWaybillCode.Text = "回收拼多多运单号";
            tsCancelPddWaybillCode.Click += new System.EventHandler(this.tsCancelPddWaybillCode_Click);
            // 
            // tsCancelWaybillCode
            // 
            tsCancelWaybillCode.Name = "tsCancelWaybillCode";
            tsCancelWaybillCode.Size = new System.Drawing.Size(316, 22);
            tsCancelWaybillCode.Text = "回收菜鸟运单号";
            tsCancelWaybillCode.Click += new System.EventHandler(this.tsCancelWaybillCode_Click);
            // 
            // tsCancelMailNo
            // 
            tsCancelMailNo.Name = "tsCancelMailNo";
            tsCancelMailNo.Size = new System.Drawing.Size(316, 22);
            tsCancelMailNo.Text = "回收网点运单号";
            tsCancelMailNo.Click += new System.EventHandler(this.tsCancelMailNo_Click);
            // 
            // tsPrintSplitLogistics
            // 
            tsPrintSplitLogistics.Name = "tsPrintSplitLogistics";
            tsPrintSplitLogistics.Size = new System.Drawing.Size(316, 22);
            tsPrintSplitLogistics.Text = "打印多个运单号（拆单）";
            tsPrintSplitLogistics.Click += new System.EventHandler(this.tsPrintSplitLogistics_Click);
            // 
            // tsGetJDNewCode
            // 
            tsGetJDNewCode.Name = "tsGetJDNewCode";
            tsGetJDNewCode.Size = new System.Drawing.Size(316, 22);
            tsGetJDNewCode.Text = "获取京东快递新的运单号";
            tsGetJDNewCode.Click += new System.EventHandler(this.tsGetJDNewCode_Click);
            // 
            // tsGetNewWaybillCode
            // 
            tsGetNewWaybillCode.Name = "tsGetNewWaybillCode";
            tsGetNewWaybillCode.Size = new System.Drawing.Size(316, 22);
            tsGetNewWaybillCode.Text = "获取新的运单号（换货单）";
            tsGetNewWaybillCode.Click += new System.EventHandler(this.tsGetNewWaybillCode_Click);
            // 
            // tsCreateGYLOrder
            // 
            tsCreateGYLOrder.Name = "tsCreateGYLOrder";
            tsCreateGYLOrder.Size = new System.Drawing.Size(316, 22);
            tsCreateGYLOrder.Text = "创建百世供应链订单";
            tsCreateGYLOrder.Click += new System.EventHandler(this.tsCreateGYLOrder_Click);
            // 
            // toolStripSeparator10
            // 
            toolStripSeparator10.Name = "toolStripSeparator10";
            toolStripSeparator10.Size = new System.Drawing.Size(313, 6);
            // 
            // tsSelectAll
            // 
            tsSelectAll.Name = "tsSelectAll";
            tsSelectAll.Size = new System.Drawing.Size(316, 22);
            tsSelectAll.Text = "全选";
            tsSelectAll.Click += new System.EventHandler(this.tsSelectAll_Click);
            // 
            // tsReverseSelect
            // 
            tsReverseSelect.Name = "tsReverseSelect";
            tsReverseSelect.Size = new System.Drawing.Size(316, 22);
            tsReverseSelect.Text = "反选";
            tsReverseSelect.Click += new System.EventHandler(this.tsReverseSelect_Click);
            // 
            // tsClearSelect
            // 
            tsClearSelect.Name = "tsClearSelect";
            tsClearSelect.Size = new System.Drawing.Size(316, 22);
            tsClearSelect.Text = "全不选";
            tsClearSelect.Click += new System.EventHandler(this.tsClearSelect_Click);
            // 
            // tsSelectOrderBySellerProperty
            // 
            tsSelectOrderBySellerProperty.Name = "tsSelectOrderBySellerProperty";
            tsSelectOrderBySellerProperty.Size = new System.Drawing.Size(316, 22);
            tsSelectOrderBySellerProperty.Text = "查询该销售属性所有订单";
            tsSelectOrderBySellerProperty.Click += new System.EventHandler(this.tsSelectOrderBySellerProperty_Click);
            // 
            // tsMenuSelectOrderForOnePerson
            // 
            tsMenuSelectOrderForOnePerson.Name = "tsMenuSelectOrderForOnePerson";
            tsMenuSelectOrderForOnePerson.Size = new System.Drawing.Size(316, 22);
            tsMenuSelectOrderForOnePerson.Text = "选中该买家所有订单";
            tsMenuSelectOrderForOnePerson.Click += new System.EventHandler(this.tsMenuSelectOrderForOnePerson_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(313, 6);
            // 
            // txMenuCopyOrderCode
            // 
            txMenuCopyOrderCode.Name = "txMenuCopyOrderCode";
            txMenuCopyOrderCode.Size = new System.Drawing.Size(316, 22);
            txMenuCopyOrderCode.Text = "复制订单编号";
            txMenuCopyOrderCode.Click += new System.EventHandler(this.txMenuCopyOrderCode_Click);
            // 
            // tsCopyProperty
            // 
            tsCopyProperty.Name = "tsCopyProperty";
            tsCopyProperty.Size = new System.Drawing.Size(316, 22);
            tsCopyProperty.Text = "复制销售属性";
            tsCopyProperty.Click += new System.EventHandler(this.tsCopyProperty_Click);
            // 
            // tsCopylogisticsNo
            // 
            tsCopylogisticsNo.Name = "tsCopylogisticsNo";
            tsCopylogisticsNo.Size = new System.Drawing.Size(316, 22);
            tsCopylogisticsNo.Text = "复制运单号";
            tsCopylogisticsNo.Click += new System.EventHandler(this.tsCopylogisticsNo_Click);
            // 
            // tsCopyShipcompanyName
            // 
            tsCopyShipcompanyName.Name = "tsCopyShipcompanyName";
            tsCopyShipcompanyName.Size = new System.Drawing.Size(316, 22);
            tsCopyShipcompanyName.Text = "复制快递公司名称";
            tsCopyShipcompanyName.Click += new System.EventHandler(this.tsCopyShipcompanyName_Click);
            // 
            // tsReDownloadOrder
            // 
            tsReDownloadOrder.Name = "tsReDownloadOrder";
            tsReDownloadOrder.Size = new System.Drawing.Size(316, 22);
            tsReDownloadOrder.Text = "重新下载选中订单";
            tsReDownloadOrder.Click += new System.EventHandler(this.tsReDownloadOrder_Click);
            // 
            // tsCleanPrintData
            // 
            tsCleanPrintData.Name = "tsCleanPrintData";
            tsCleanPrintData.Size = new System.Drawing.Size(316, 22);
            tsCleanPrintData.Text = "清理打单缓存";
            tsCleanPrintData.Click += new System.EventHandler(this.tsCleanPrintData_Click);
            // 
            // toolStripSeparator9
            // 
            toolStripSeparator9.Name = "toolStripSeparator9";
            toolStripSeparator9.Size = new System.Drawing.Size(313, 6);
            // 
            // tsDeleteOrder
            // 
            tsDeleteOrder.Name = "tsDeleteOrder";
            tsDeleteOrder.Size = new System.Drawing.Size(316, 22);
            tsDeleteOrder.Text = "删除订单";
            tsDeleteOrder.Click += new System.EventHandler(this.tsDeleteOrder_Click);
            // 
            // tsAbandonOrder
            // 
            tsAbandonOrder.Name = "tsAbandonOrder";
            tsAbandonOrder.Size = new System.Drawing.Size(316, 22);
            tsAbandonOrder.Text = "作废订单（可在已作废订单列表中找回）";
            tsAbandonOrder.Click += new System.EventHandler(this.tsAbandonOrder_Click);
            // 
            // tsRecoveryOrder
            // 
            tsRecoveryOrder.Name = "tsRecoveryOrder";
            tsRecoveryOrder.Size = new System.Drawing.Size(316, 22);
            tsRecoveryOrder.Text = "恢复订单";
            tsRecoveryOrder.Click += new System.EventHandler(this.tsRecoveryOrder_Click);
            // 
            // tsPruIn
            // 
            tsPruIn.Name = "tsPruIn";
            tsPruIn.Size = new System.Drawing.Size(160, 22);
            tsPruIn.Text = "新建采购入库单";
            // 
            // tsPurOut
            // 
            tsPurOut.Name = "tsPurOut";
            tsPurOut.Size = new System.Drawing.Size(160, 22);
            tsPurOut.Text = "新建采购退货单";
            // 
            // tsSOut
            // 
            tsSOut.Name = "tsSOut";
            tsSOut.Size = new System.Drawing.Size(160, 22);
            tsSOut.Text = "新建销售出库单";
            // 
            // tsSIn
            // 
            tsSIn.Name = "tsSIn";
            tsSIn.Size = new System.Drawing.Size(160, 22);
            tsSIn.Text = "新建退货入库单";
            // 
            // toolStripSeparator13
            // 
            toolStripSeparator13.Name = "toolStripSeparator13";
            toolStripSeparator13.Size = new System.Drawing.Size(157, 6);
            // 
            // tsNewDownloadTask1
            // 
            tsNewDownloadTask1.Name = "tsNewDownloadTask1";
            tsNewDownloadTask1.Size = new System.Drawing.Size(160, 22);
            tsNewDownloadTask1.Text = "新建下载任务";
            // 
            // tsNewUploadTask1
            // 
            tsNewUploadTask1.Name = "tsNewUploadTask1";
            tsNewUploadTask1.Size = new System.Drawing.Size(160, 22);
            tsNewUploadTask1.Text = "新建上传任务";
            // 
            // toolStripSeparator14
            // 
            toolStripSeparator14.Name = "toolStripSeparator14";
            toolStripSeparator14.Size = new System.Drawing.Size(157, 6);
            // 
            // toolStripMenuItem13
            // 
            toolStripMenuItem13.Name = "toolStripMenuItem13";
            toolStripMenuItem13.Size = new System.Drawing.Size(160, 22);
            toolStripMenuItem13.Text = "新建网店";
            // 
            // tsStockSearch
            // 
            tsStockSearch.AutoSize = false;
            tsStockSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsStockSearch.Name = "tsStockSearch";
            tsStockSearch.Size = new System.Drawing.Size(170, 22);
            tsStockSearch.Text = "库存查询";
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new System.Drawing.Size(121, 6);
            // 
            // tsPurchaseIn
            // 
            tsPurchaseIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsPurchaseIn.Name = "tsPurchaseIn";
            tsPurchaseIn.Size = new System.Drawing.Size(124, 22);
            tsPurchaseIn.Text = "采购入库";
            // 
            // tsPurchaseOut
            // 
            tsPurchaseOut.Name = "tsPurchaseOut";
            tsPurchaseOut.Size = new System.Drawing.Size(124, 22);
            tsPurchaseOut.Text = "采购退货";
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Size = new System.Drawing.Size(121, 6);
            // 
            // tsSaleOut
            // 
            tsSaleOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsSaleOut.Name = "tsSaleOut";
            tsSaleOut.Size = new System.Drawing.Size(124, 22);
            tsSaleOut.Text = "销售出库";
            // 
            // tsSaleIn
            // 
            tsSaleIn.Name = "tsSaleIn";
            tsSaleIn.Size = new System.Drawing.Size(124, 22);
            tsSaleIn.Text = "销售退货";
            // 
            // tsbLogisticsTmp
            // 
            tsbLogisticsTmp.AutoSize = false;
            tsbLogisticsTmp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbLogisticsTmp.Name = "tsbLogisticsTmp";
            tsbLogisticsTmp.Size = new System.Drawing.Size(170, 22);
            tsbLogisticsTmp.Text = "快递单模板设置";
            tsbLogisticsTmp.ToolTipText = "个性化设置可供打印的快递单模板";
            // 
            // tsmStockDeliveryTmpSet
            // 
            tsmStockDeliveryTmpSet.Name = "tsmStockDeliveryTmpSet";
            tsmStockDeliveryTmpSet.Size = new System.Drawing.Size(160, 22);
            tsmStockDeliveryTmpSet.Text = "发货单模板设置";
            // 
            // tsbStocksSetting
            // 
            tsbStocksSetting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsbStocksSetting.Name = "tsbStocksSetting";
            tsbStocksSetting.Size = new System.Drawing.Size(160, 22);
            tsbStocksSetting.Text = "进销存设置";
            // 
            // toolStripMenuItem6
            // 
            toolStripMenuItem6.Name = "toolStripMenuItem6";
            toolStripMenuItem6.Size = new System.Drawing.Size(157, 6);
            // 
            // tsbSysSetting
            // 
            tsbSysSetting.Name = "tsbSysSetting";
            tsbSysSetting.Size = new System.Drawing.Size(160, 22);
            tsbSysSetting.Text = "系统设置";
            tsbSysSetting.ToolTipText = "系统设置";
            // 
            // OrderListView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(splitContainerForAll);
            Name = "OrderListView";
            Size = new System.Drawing.Size(965, 556);
            ((System.ComponentModel.ISupportInitialize)(barAndDockingController1)).EndInit();
            splitContainerForAll.Panel1.ResumeLayout(false);
            splitContainerForAll.Panel1.PerformLayout();
            splitContainerForAll.Panel2.ResumeLayout(false);
            splitContainerForAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(txtPage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgvOrderList)).EndInit();
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tsMain.ResumeLayout(false);
            tsMain.PerformLayout();
            panelSearch.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(txtSearchCondition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(TabControl)).EndInit();
            TabControl.ResumeLayout(false);
            tabBaseInfo.ResumeLayout(false);
            splitContainerForBaseInfo.Panel1.ResumeLayout(false);
            splitContainerForBaseInfo.Panel2.ResumeLayout(false);
            splitContainerForBaseInfo.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(txtbuyerMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtSplitCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtOrderCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtlogisticsNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtStreetAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtCellPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtReceiver.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtPreferential.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtPostFee.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtPayTotalPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtPayTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtSellerRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgvOrderProduct)).EndInit();
            contextMenuOrderProduct.ResumeLayout(false);
            contextMenuOrder.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Sets the DevExpress paint style to OfficeXP during initialization and is bracketed by
        /// BeginInit and EndInit like the editors.
        /// </summary>
        DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        /// <summary>
        /// Horizontal split with a fixed splitter at 301 pixels: Panel1 holds the top bar, the
        /// order grid and the paging row, and Panel2 holds the detail tab with the Save and
        /// Redownload buttons; its Paint event goes to splitContainerForAll_Paint.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainerForAll;
        /// <summary>
        /// Paging buttons sit with txtPage and btnturn in a row anchored bottom-left of Panel1, so
        /// they stay under the order grid when it resizes.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnturn;
        private DevExpress.XtraEditors.SimpleButton btnPrev;
        /// <summary>
        /// Read-only, full-row-select order grid with a visible check-box column;
        /// CheckedChangedWithRowSelected ties row checks to row selection, and its MouseDown,
        /// CellMouseDown, ColumnWidthChanged and SelectionChanged events are all handled.
        /// </summary>
        private RenrafenDataGridViewWithCheckBox dgvOrderList;
        /// <summary>
        /// Top bar, 68 pixels high and anchored left, top and right, containing panel2, tsMain and
        /// panelSearch; the order grid starts at y 70, just below it.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Page number box; its MaxLength is 255, and keystrokes go to txtPage_KeyPress before
        /// btnturn is used to jump to that page.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtPage;
        /// <summary>
        /// Starts with the text for zero pages, zero current page, zero per page and zero total, so
        /// the user sees that placeholder text until it is replaced.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblPageMessage;
        /// <summary>
        /// Has zero width and no text, so it shows nothing unless code sets it.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private System.Windows.Forms.Panel panelSearch;
        /// <summary>
        /// Two-row filter table: the status, print, sort and time combos and the shop combo are on
        /// the top row, and the search box with the Search and Advanced Search buttons is on the
        /// bottom row.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.ComboBox cmbship;
        private System.Windows.Forms.ComboBox cmbUnitestate;
        private System.Windows.Forms.ComboBox cmbSearchCondition;
        /// <summary>
        /// Its SelectedIndexChanged is handled, so a programmatic change of SelectedIndex also runs
        /// cmbSorting_SelectedIndexChanged.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbSorting;
        private System.Windows.Forms.ComboBox cmbOrderState;
        private DevExpress.XtraEditors.SimpleButton btnHighSearch;
        /// <summary>
        /// Its EditValue starts as a hint string rather than empty, so code that reads the value
        /// before the user types gets that hint text; Enter handling goes through
        /// txtSearchCondition_KeyDown.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtSearchCondition;
        private System.Windows.Forms.ComboBox cmbPrintState;
        /// <summary>
        /// Designer items contain a single entry, so any further time choices must be added in
        /// code.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbOrderTime;
        /// <summary>
        /// Owner-drawn shop combo bound by DisplayMember Name and ValueMember Value; its DataSource
        /// starts null, so it lists nothing until a source is set.
        /// </summary>
        private RenrafenComboBoxWithImg cmbShop;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        /// <summary>
        /// The sort button; its tooltip offers multi-condition sort settings, separate from the
        /// single cmbSorting choice.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        /// <summary>
        /// Its ImageScalingSize is 48 by 48 with auto size off, so the item images render large
        /// within the fixed 66-pixel-high strip.
        /// </summary>
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton tsbDownload;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsdPrintLogistics;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// The toolbar's batch send button uses tsbBatchSendGoods_Click, a different handler from
        /// the context menu item tsBatchSendGoods.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbBatchSendGoods;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// Its drop-down holds the print, template, waybill, list display, account and tip
        /// settings, grouped by separators.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton tsdSysSetting;
        private System.Windows.Forms.ToolStripMenuItem tsPrintSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem tsManageLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsManagerDelivery;
        private System.Windows.Forms.ToolStripMenuItem tsManagerSender;
        private System.Windows.Forms.ToolStripMenuItem tsProductShortName;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem tsBuyerMessageSet;
        private System.Windows.Forms.ToolStripMenuItem tsTMSInfoSet;
        private System.Windows.Forms.ToolStripMenuItem tsDefaultProvince;
        private System.Windows.Forms.ToolStripMenuItem tsExpressTransferSet;
        private System.Windows.Forms.ToolStripMenuItem tsSetDzmdAccount;
        private System.Windows.Forms.ToolStripMenuItem tsColumnVisableSetting;
        private System.Windows.Forms.ToolStripMenuItem tsSearchWaybillCodeInfo;
        private System.Windows.Forms.ToolStripMenuItem tsPrintedLogisticsNo;
        private System.Windows.Forms.ToolStripMenuItem tsWaybillCount;
        /// <summary>
        /// Holds a single page, tabBaseInfo, which is also set as the selected page.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage tabBaseInfo;
        /// <summary>
        /// Horizontal split of the detail tab: the 115-pixel top part holds the field table and the
        /// rest holds the product line grid.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainerForBaseInfo;
        /// <summary>
        /// Four equal rows by twelve columns that alternate fixed label widths with percentage
        /// field widths; several editors span two to four columns.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Memo editors for the buyer message and seller remark accept up to 500 characters and
        /// have scroll bars turned off.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit txtbuyerMessage;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtSplitCode;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        /// <summary>
        /// Read-only, like the city, discount, postage, total, paid total and pay time boxes; the
        /// receiver, phone, address, waybill number and split code boxes are editable with a
        /// MaxLength of 255.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtOrderCode;
        private DevExpress.XtraEditors.LabelControl lblOrderCode;
        private DevExpress.XtraEditors.LabelControl lblExpressCompany;
        private DevExpress.XtraEditors.TextEdit txtlogisticsNo;
        private DevExpress.XtraEditors.LabelControl lblLogisticsNo;
        private DevExpress.XtraEditors.LabelControl lblStreeAddress;
        private DevExpress.XtraEditors.TextEdit txtStreetAddress;
        private DevExpress.XtraEditors.TextEdit txtCellPhone;
        private DevExpress.XtraEditors.LabelControl lblCellPhone;
        private DevExpress.XtraEditors.LabelControl lblReceiver;
        private DevExpress.XtraEditors.TextEdit txtReceiver;
        /// <summary>
        /// Uses the default editable drop-down style, so typed text is accepted besides the listed
        /// items; its MouseEnter and MouseLeave events are handled.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbExpressCompany;
        private DevExpress.XtraEditors.LabelControl lblCity;
        /// <summary>
        /// Opens city setting via btnSettingCity_Click, because txtCity itself is read-only.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnSettingCity;
        private DevExpress.XtraEditors.TextEdit txtCity;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtPreferential;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtPostFee;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtTotalPrice;
        private DevExpress.XtraEditors.LabelControl lblPayTotalPrice;
        private DevExpress.XtraEditors.TextEdit txtPayTotalPrice;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtPayTime;
        private DevExpress.XtraEditors.LabelControl lblSellerRemark;
        private DevExpress.XtraEditors.MemoEdit txtSellerRemark;
        /// <summary>
        /// Product line grid; the grid itself is not read-only, and after any cell edit
        /// dgvOrderProduct_CellEndEdit_1 runs, so an edit in any writable column passes through
        /// that handler.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvOrderProduct;
        /// <summary>
        /// Hidden key columns colId, colShopId and bill_orderId carry each line's identifiers
        /// without showing them.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShopId;
        private System.Windows.Forms.DataGridViewTextBoxColumn bill_orderId;
        /// <summary>
        /// Image column at a fixed 70-pixel minimum width that zooms each picture to fit the cell.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn lblImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductName;
        /// <summary>
        /// Editable short name column, limited to 100 characters and tinted orange, the same color
        /// as the editable weight column.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductShortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSellProp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductCode;
        /// <summary>
        /// Price, quantity, discount and total columns are read-only, and the discount column is
        /// also hidden.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNums;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPreferential;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotalPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWeight;
        /// <summary>
        /// Attached as the product grid's ContextMenuStrip; its only item copies the product name.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuOrderProduct;
        private System.Windows.Forms.ToolStripMenuItem tsCopyProductName;
        /// <summary>
        /// Save and Redownload start disabled in the designer and are anchored top-right under the
        /// detail tab.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnRedownloadOrder;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        /// <summary>
        /// Right-click menu for orders, grouped by separators into printing, batch edits and
        /// sending, export and import, waybill recovery, selection, copying, and delete, abandon or
        /// restore.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuOrder;
        private System.Windows.Forms.ToolStripMenuItem tsPrintLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsPrintDelivery;
        private System.Windows.Forms.ToolStripMenuItem tsBatchSendGoods;
        private System.Windows.Forms.ToolStripMenuItem tsDeleteOrder;
        private System.Windows.Forms.ToolStripMenuItem txMenuCopyOrderCode;
        private System.Windows.Forms.ToolStripMenuItem tsCopyProperty;
        private System.Windows.Forms.ToolStripMenuItem tsCopylogisticsNo;
        private System.Windows.Forms.ToolStripMenuItem tsCopyShipcompanyName;
        private System.Windows.Forms.ToolStripMenuItem tsReDownloadOrder;
        private System.Windows.Forms.ToolStripMenuItem tsBatchCheckOrderDelivery;
        private System.Windows.Forms.ToolStripMenuItem tsbExport;
        private System.Windows.Forms.ToolStripMenuItem tsbExportIn;
        private System.Windows.Forms.ToolStripMenuItem tsReverseSelect;
        private System.Windows.Forms.ToolStripMenuItem tsClearSelect;
        private System.Windows.Forms.ToolStripMenuItem tsMenuSelectOrderForOnePerson;
        private System.Windows.Forms.ToolStripMenuItem tsCanDzmdManage;
        private System.Windows.Forms.ToolStripMenuItem tsPrintSuperZoneOrder;
        private System.Windows.Forms.ToolStripMenuItem tsbExportWaitSendOrder;
        private System.Windows.Forms.ToolStripMenuItem tsSetSFAccount;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripDropDownButton toolStripSplitBtDelete;
        private System.Windows.Forms.ToolStripMenuItem toolStripMissedOrder;
        /// <summary>
        /// Shares tsPrintTogher_Click with the top bar button tsdPrintTogher, and tsPrintDelivery
        /// shares its handler with tsdPrintDelivery.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsPrintTogher;
        private System.Windows.Forms.ToolStripMenuItem tsSelectOrderBySellerProperty;
        /// <summary>
        /// Abandoned orders can be restored, as its text says, which is what tsRecoveryOrder is
        /// for, while tsDeleteOrder is a separate action.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsAbandonOrder;
        private System.Windows.Forms.ToolStripMenuItem tsRecoveryOrder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        /// <summary>
        /// Hidden at design time, so it does not appear in the context menu unless made visible.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsBatchEovalute;
        private System.Windows.Forms.ToolStripMenuItem toolStripSendSms;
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
        private System.Windows.Forms.ToolStripMenuItem tsSearchOfHour;
        private System.Windows.Forms.ToolStripMenuItem tsPrintSetTip;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDeleteOrders;
        /// <summary>
        /// Has the same caption as 数据迁移ToolStripMenuItem under the delete button but a different
        /// click handler.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemBackUp;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemUniteSetting;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Flat buttons with image-left layout placed in a two-by-three table; the two-row layout
        /// keeps six actions within the 67-pixel bar.
        /// </summary>
        private System.Windows.Forms.Button tsdPrintTogher;
        private System.Windows.Forms.Button tsdPrintDelivery;
        private System.Windows.Forms.Button tsPrintBillOfLoading;
        private System.Windows.Forms.Button btSearchExpress;
        /// <summary>
        /// Besides Click, its MouseEnter is handled; btExpressCheck handles both MouseEnter and
        /// MouseLeave.
        /// </summary>
        private System.Windows.Forms.Button btnShipSorting;
        private System.Windows.Forms.Button btExpressCheck;
        private System.Windows.Forms.ToolStripMenuItem ToolsDeleteAndExPort;
        private System.Windows.Forms.ToolStripMenuItem 数据迁移ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsSetDGVBackColor;
        private System.Windows.Forms.ToolStripMenuItem tsTMSSendOrder;
        private System.Windows.Forms.ToolStripMenuItem tsTMSPrintOrderWithCompany;
        private System.Windows.Forms.ToolStripMenuItem tsTMSPrintOrderWaitConsolidation;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem tsCleanPrintData;
        private System.Windows.Forms.ToolStripMenuItem tsSetJDCode;
        private System.Windows.Forms.ToolStripMenuItem tsPrintRefundOrder;
        private ImageList deliveryIconList;
        private ImageList logisticsIcon;
        private System.Windows.Forms.ToolStripMenuItem tsPrintBottomSheet;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemPageSizeSet;
        private System.Windows.Forms.ToolStripMenuItem tsKdnCount;
        private System.Windows.Forms.ToolStripMenuItem tsKdnServiceSet;
        private System.Windows.Forms.ToolStripMenuItem tsMissedOrder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// A parent item with no click handler of its own; its submenu groups the batch edits and
        /// the printed and shipped status setters.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 批量修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsBatchEditPrintInfo;
        private System.Windows.Forms.ToolStripMenuItem tsBatchEditSellerRemark;
        private System.Windows.Forms.ToolStripMenuItem tsBatchSenderInfo;
        /// <summary>
        /// Uses toolStripSplitBtDelete_ButtonClick, while the parent drop-down button uses
        /// toolStripSplitBtDelete_Click.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 删除订单ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem tsWaybillShare;
        private System.Windows.Forms.ToolStripMenuItem tsNumsCountTip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem tsCancelPddWaybillCode;
        private System.Windows.Forms.ToolStripMenuItem tsCancelWaybillCode;
        private System.Windows.Forms.ToolStripMenuItem tsCancelMailNo;
        private System.Windows.Forms.ToolStripMenuItem tsSetLogisticsPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsSetLogisticsNotPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsSetDeliveryPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsDeliveryNotPrint;
        private System.Windows.Forms.ToolStripMenuItem tsSelectAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem 设置订单已发货ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsPrintSplitLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsGetJDNewCode;
        /// <summary>
        /// Anchored bottom-right and starts with the text for zero selected orders.
        /// </summary>
        private System.Windows.Forms.Label lblSelectCount;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem tsGetNewWaybillCode;
        private System.Windows.Forms.ToolStripMenuItem tsCreateGYLOrder;
        /// <summary>
        /// Sits between the page jump controls and lblPageMessage and is handled by
        /// btnResetPageSize_Click.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnResetPageSize;
    }
}
