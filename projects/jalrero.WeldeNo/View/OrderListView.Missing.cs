// OrderListView (the rest): the order list's designer half (InitializeComponent, its controls) and the list, print and menu members that OrderListView.cs
// and OrderListView.EventHandlers.cs (part 131) call and no part of this tool holds; taken from the same view of the order query tool (part 071: OrderListView.cs,
// .Designer.cs, .ToolbarActions.cs, .OrderDetails.cs, .OrderGrid.cs, .WaybillActions.cs), for the paging and the combo handlers of the Kuaishou tool (part 127), for the batch send/rate members of the FCC tool (part 048);
// the members this tool's halves hold left out, calls fitted to this tool's presenter (the selected order ids, GetBillOrder(code)).
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Jalrero.OrderCommon.Common;
using Microsoft.Win32;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using Renrafen.CommonUtil.Export;
using Renrafen.CommonUtil;
using Renrafen.DataModel;
using Renrafen.DataUtil;
using Renrafen.LocalFileUtil;
using Renrafen.Tasks.Utilities;
using Renrafen.ToolBox.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Web.Taobao;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data.OleDb;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System;
using SzMessageBox = System.Windows.Forms.MessageBox;
using Taobao.Top.Api.Domain;
using grdesLib;
using grproLib;
using jalrero.Common;
using jalrero.Controls;
using jalrero.DbEntity;
using jalrero.OrderCommon.Common;
using jalrero.Tool.Excel;
using jalrero.Tool;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity.Database;
using jalrero.WeldeNo.DbEntity.Enum;
using jalrero.WeldeNo.DbEntity.ViewEntity;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPView;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IView;
using jalrero.WeldeNo.View.Properties;
using jalrero.WeldeNo.View;

namespace jalrero.WeldeNo.View
{
    public partial class OrderListView
    {
        private DevExpress.XtraEditors.LabelControl lblEmail;

        private DevExpress.XtraEditors.TextEdit txtEmail;

        private DevExpress.XtraEditors.TextEdit txtPayType;

        private DevExpress.XtraEditors.LabelControl lblPayType;

        private DevExpress.XtraEditors.TextEdit txtPaypal;

        private DevExpress.XtraEditors.LabelControl lblPaypal;

        private DevExpress.XtraEditors.TextEdit txtPaypalAccount;

        private DevExpress.XtraEditors.LabelControl lblPaypalTadeAccount;

        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbEvolateImage;

        private DevExpress.XtraEditors.TextEdit txtInvoiceType;

        private DevExpress.XtraEditors.LabelControl lblInvoiceType;

        private DevExpress.XtraEditors.TextEdit txtCompany;

        private DevExpress.XtraEditors.LabelControl lblCompany;

        private System.Windows.Forms.PictureBox pbIM;

        /// <summary>
        /// This toolbar button is distinct from the tsbExport menu item. Each has its own enabled
        /// and visible state.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsdExport;

        /// <summary>
        /// Despite its prefix, this is an image column of a grid, not a label control.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn lblImage;

        private System.Windows.Forms.DataGridViewTextBoxColumn productState;

        /// <summary>录入订单 on the tool bar, beside 导入订单 (tsbImport).</summary>
        private System.Windows.Forms.ToolStripButton tsbEnterOrder;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.splitContainerForAll = new System.Windows.Forms.SplitContainer();
            this.dgvOrderList = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsdPrintLogistics = new System.Windows.Forms.ToolStripButton();
            this.tsdPrintDelivery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsdPrintTogher = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsdExport = new System.Windows.Forms.ToolStripButton();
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
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsdSysSetting = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsPrintSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsManageLogistics = new System.Windows.Forms.ToolStripMenuItem();
            this.tsManagerDelivery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCanDzmdManage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsManagerSender = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDefaultProvince = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsColumnVisableSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSetDzmdAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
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
            this.bill_orderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProductName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuOrderProduct = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsCopyProductName = new System.Windows.Forms.ToolStripMenuItem();
            this.colProductShortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.cmbExpressCompany = new System.Windows.Forms.ComboBox();
            this.lblCustomer_3 = new DevExpress.XtraEditors.LabelControl();
            this.lblExpressCompany = new DevExpress.XtraEditors.LabelControl();
            this.txtInvoiceType = new DevExpress.XtraEditors.TextEdit();
            this.lblCustomer_2 = new DevExpress.XtraEditors.LabelControl();
            this.btnSettingCity = new DevExpress.XtraEditors.SimpleButton();
            this.lblInvoiceType = new DevExpress.XtraEditors.LabelControl();
            this.lblCustomer_1 = new DevExpress.XtraEditors.LabelControl();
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
            this.txtCustomer_1 = new DevExpress.XtraEditors.TextEdit();
            this.txtCustomer_2 = new DevExpress.XtraEditors.TextEdit();
            this.txtCustomer_3 = new DevExpress.XtraEditors.TextEdit();
            this.txtlogisticsNo = new DevExpress.XtraEditors.TextEdit();
            this.btnFollowLogistic = new System.Windows.Forms.Button();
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
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            this.splitContainerForAll.Panel1.SuspendLayout();
            this.splitContainerForAll.Panel2.SuspendLayout();
            this.splitContainerForAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderList)).BeginInit();
            this.tsMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelSearch.SuspendLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.txtInvoiceType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInvoiceHead.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCellPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReceiver.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZipCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStreetAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomer_1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomer_2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomer_3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtlogisticsNo.Properties)).BeginInit();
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
            this.splitContainerForAll.Panel1.Controls.Add(this.dgvOrderList);
            this.splitContainerForAll.Panel1.Controls.Add(this.tsMain);
            this.splitContainerForAll.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainerForAll.Panel2
            // 
            this.splitContainerForAll.Panel2.Controls.Add(this.TabControl);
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
            this.dgvOrderList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvOrderList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvOrderList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvOrderList.CheckBoxColumnVisible = true;
            this.dgvOrderList.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOrderList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvOrderList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvOrderList.DispalyTotalInfo = true;
            this.dgvOrderList.Location = new System.Drawing.Point(2, 131);
            this.dgvOrderList.Margin = new System.Windows.Forms.Padding(2);
            this.dgvOrderList.MinimumSize = new System.Drawing.Size(298, 122);
            this.dgvOrderList.Name = "dgvOrderList";
            this.dgvOrderList.ReadOnly = true;
            this.dgvOrderList.RowHeadersWidth = 50;
            this.dgvOrderList.RowTemplate.Height = 18;
            this.dgvOrderList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOrderList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrderList.Size = new System.Drawing.Size(961, 165);
            this.dgvOrderList.TabIndex = 42;
            this.dgvOrderList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvOrderList_MouseDown);
            this.dgvOrderList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOrderList_CellMouseDown_1);
            this.dgvOrderList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvOrderList_ColumnWidthChanged);
            this.dgvOrderList.SelectionChanged += new System.EventHandler(this.dgvOrderList_SelectionChanged);
            // 
            // tsMain
            // 
            this.tsMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tsMain.AutoSize = false;
            this.tsMain.Dock = System.Windows.Forms.DockStyle.None;
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsdPrintLogistics,
            this.tsdPrintDelivery,
            this.tsdPrintTogher,
            this.toolStripSeparator4,
            this.tsdExport,
            this.tsdBatchEdit,
            this.toolStripSeparator5,
            this.tsdSysSetting});
            this.tsMain.Location = new System.Drawing.Point(555, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsMain.Size = new System.Drawing.Size(406, 66);
            this.tsMain.TabIndex = 39;
            this.tsMain.Text = "toolStrip1";
            // 
            // tsdPrintLogistics
            // 
            this.tsdPrintLogistics.AutoSize = false;
            this.tsdPrintLogistics.AutoToolTip = false;
            this.tsdPrintLogistics.Image = global::jalrero.WeldeNo.View.Properties.Resources.print;
            this.tsdPrintLogistics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdPrintLogistics.Name = "tsdPrintLogistics";
            this.tsdPrintLogistics.Size = new System.Drawing.Size(72, 65);
            this.tsdPrintLogistics.Text = "打印快递单";
            this.tsdPrintLogistics.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsdPrintLogistics.Click += new System.EventHandler(this.tsdPrintLogistics_Click);
            // 
            // tsdPrintDelivery
            // 
            this.tsdPrintDelivery.AutoSize = false;
            this.tsdPrintDelivery.AutoToolTip = false;
            this.tsdPrintDelivery.Image = global::jalrero.WeldeNo.View.Properties.Resources.delivery;
            this.tsdPrintDelivery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdPrintDelivery.Name = "tsdPrintDelivery";
            this.tsdPrintDelivery.Size = new System.Drawing.Size(72, 65);
            this.tsdPrintDelivery.Text = "打印发货单";
            this.tsdPrintDelivery.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsdPrintDelivery.Click += new System.EventHandler(this.tsPrintDelivery_Click);
            // 
            // tsdPrintTogher
            // 
            this.tsdPrintTogher.AutoSize = false;
            this.tsdPrintTogher.AutoToolTip = false;
            this.tsdPrintTogher.Image = global::jalrero.WeldeNo.View.Properties.Resources.togther;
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
            // tsdExport
            // 
            this.tsdExport.AutoSize = false;
            this.tsdExport.AutoToolTip = false;
            this.tsdExport.Image = global::jalrero.WeldeNo.View.Properties.Resources.export;
            this.tsdExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdExport.Name = "tsdExport";
            this.tsdExport.Size = new System.Drawing.Size(52, 65);
            this.tsdExport.Text = "导出";
            this.tsdExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsdExport.Click += new System.EventHandler(this.tsdExport_Click);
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
            this.tsdBatchEdit.Image = global::jalrero.WeldeNo.View.Properties.Resources.edit;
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
            this.tsSellerInfo.Visible = false;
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
            this.tsDefaultProvince,
            this.toolStripSeparator7,
            this.tsColumnVisableSetting,
            this.tsSetDzmdAccount});
            this.tsdSysSetting.Image = global::jalrero.WeldeNo.View.Properties.Resources.setting;
            this.tsdSysSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdSysSetting.Name = "tsdSysSetting";
            this.tsdSysSetting.Size = new System.Drawing.Size(70, 65);
            this.tsdSysSetting.Text = "系统设置";
            this.tsdSysSetting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsdSysSetting.ToolTipText = "可以设置打印相关信息\r\n\r\n可以管理快递单/发货单/提货单/发货人/商品简称库等相关信息\r\n\r\n可以对列表的列显示" +
                "和位置进行设置，列表单击表头可以按照该列进行排序\r\n";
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
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.panelSearch);
            this.panel1.Location = new System.Drawing.Point(0, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(965, 128);
            this.panel1.TabIndex = 41;
            // 
            // panelSearch
            // 
            this.panelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSearch.Location = new System.Drawing.Point(0, 0);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(551, 65);
            this.panelSearch.TabIndex = 41;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSearch.Location = new System.Drawing.Point(464, 34);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(84, 28);
            this.btnSearch.TabIndex = 35;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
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
            this.lblBuyerMessage.Anchor = System.Windows.Forms.AnchorStyles.Right;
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
            this.lblSellerRemark.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblSellerRemark.Location = new System.Drawing.Point(14, 30);
            this.lblSellerRemark.Name = "lblSellerRemark";
            this.lblSellerRemark.Size = new System.Drawing.Size(48, 14);
            this.lblSellerRemark.TabIndex = 5;
            this.lblSellerRemark.Text = "卖家备注";
            // 
            // lblPayTotalPrice
            // 
            this.lblPayTotalPrice.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPayTotalPrice.Location = new System.Drawing.Point(771, 56);
            this.lblPayTotalPrice.Name = "lblPayTotalPrice";
            this.lblPayTotalPrice.Size = new System.Drawing.Size(48, 14);
            this.lblPayTotalPrice.TabIndex = 24;
            this.lblPayTotalPrice.Text = "实付总价";
            // 
            // lblEmail
            // 
            this.lblEmail.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblEmail.Location = new System.Drawing.Point(286, 56);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(48, 14);
            this.lblEmail.TabIndex = 6;
            this.lblEmail.Text = "店铺名称";
            // 
            // lblPaypalTadeAccount
            // 
            this.lblPaypalTadeAccount.Anchor = System.Windows.Forms.AnchorStyles.Right;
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
            this.lblOrderTime.Anchor = System.Windows.Forms.AnchorStyles.Right;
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
            this.lblBuyerNick.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblBuyerNick.Location = new System.Drawing.Point(475, 5);
            this.lblBuyerNick.Name = "lblBuyerNick";
            this.lblBuyerNick.Size = new System.Drawing.Size(48, 14);
            this.lblBuyerNick.TabIndex = 10;
            this.lblBuyerNick.Text = "买家昵称";
            // 
            // lblTotalPrice
            // 
            this.lblTotalPrice.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblTotalPrice.Location = new System.Drawing.Point(475, 56);
            this.lblTotalPrice.Name = "lblTotalPrice";
            this.lblTotalPrice.Size = new System.Drawing.Size(48, 14);
            this.lblTotalPrice.TabIndex = 12;
            this.lblTotalPrice.Text = "商品总价";
            // 
            // lblPostFee
            // 
            this.lblPostFee.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPostFee.Location = new System.Drawing.Point(646, 56);
            this.lblPostFee.Name = "lblPostFee";
            this.lblPostFee.Size = new System.Drawing.Size(24, 14);
            this.lblPostFee.TabIndex = 18;
            this.lblPostFee.Text = "运费";
            // 
            // lblPayType
            // 
            this.lblPayType.Anchor = System.Windows.Forms.AnchorStyles.Right;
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
            this.lblPaypal.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPaypal.Location = new System.Drawing.Point(464, 30);
            this.lblPaypal.Name = "lblPaypal";
            this.lblPaypal.Size = new System.Drawing.Size(60, 14);
            this.lblPaypal.TabIndex = 17;
            this.lblPaypal.Text = "支付宝账号";
            // 
            // lblOrderCode
            // 
            this.lblOrderCode.Anchor = System.Windows.Forms.AnchorStyles.Right;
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
            this.bill_orderId,
            this.colProductName,
            this.colProductShortName,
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
            this.dgvOrderProduct.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrderProduct.Size = new System.Drawing.Size(949, 112);
            this.dgvOrderProduct.TabIndex = 0;
            this.dgvOrderProduct.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOrderProduct_CellMouseDown);
            this.dgvOrderProduct.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOrderProduct_CellEndEdit);
            this.dgvOrderProduct.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOrderProduct_CellEndEdit);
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
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.colProductShortName.DefaultCellStyle = dataGridViewCellStyle5;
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
            this.productState.Visible = false;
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
            this.tableLayoutPanel1.ColumnCount = 11;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 83F));
            this.tableLayoutPanel1.Controls.Add(this.cmbExpressCompany, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCustomer_3, 7, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblExpressCompany, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtInvoiceType, 9, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblCustomer_2, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnSettingCity, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblInvoiceType, 8, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblCustomer_1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblReceiver, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtInvoiceHead, 7, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtPhone, 9, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblInvoiceHead, 6, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblPhone, 8, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtCompany, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblLogisticsNo, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtCellPhone, 9, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCompany, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtReceiver, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCellPhone, 8, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtZipCode, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblStreeAddress, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtStreetAddress, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblZipCode, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblCity, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtCity, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtCustomer_1, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtCustomer_2, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtCustomer_3, 8, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtlogisticsNo, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnFollowLogistic, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSearchOutlets, 7, 1);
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
            // cmbExpressCompany
            // 
            this.cmbExpressCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.cmbExpressCompany, 2);
            this.cmbExpressCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExpressCompany.FormattingEnabled = true;
            this.cmbExpressCompany.Items.AddRange(new object[] {
            "待发货订单"});
            this.cmbExpressCompany.Location = new System.Drawing.Point(102, 10);
            this.cmbExpressCompany.Name = "cmbExpressCompany";
            this.cmbExpressCompany.Size = new System.Drawing.Size(164, 20);
            this.cmbExpressCompany.TabIndex = 63;
            // 
            // lblCustomer_3
            // 
            this.lblCustomer_3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblCustomer_3.Location = new System.Drawing.Point(616, 136);
            this.lblCustomer_3.Name = "lblCustomer_3";
            this.lblCustomer_3.Size = new System.Drawing.Size(86, 14);
            this.lblCustomer_3.TabIndex = 61;
            this.lblCustomer_3.Text = "收件人自定义_3";
            // 
            // lblExpressCompany
            // 
            this.lblExpressCompany.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblExpressCompany.Location = new System.Drawing.Point(48, 13);
            this.lblExpressCompany.Name = "lblExpressCompany";
            this.lblExpressCompany.Size = new System.Drawing.Size(48, 14);
            this.lblExpressCompany.TabIndex = 35;
            this.lblExpressCompany.Text = "快递公司";
            // 
            // txtInvoiceType
            // 
            this.txtInvoiceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInvoiceType.Location = new System.Drawing.Point(773, 92);
            this.txtInvoiceType.Name = "txtInvoiceType";
            this.txtInvoiceType.Properties.MaxLength = 255;
            this.txtInvoiceType.Size = new System.Drawing.Size(90, 21);
            this.txtInvoiceType.TabIndex = 60;
            // 
            // lblCustomer_2
            // 
            this.lblCustomer_2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblCustomer_2.Location = new System.Drawing.Point(279, 136);
            this.lblCustomer_2.Name = "lblCustomer_2";
            this.lblCustomer_2.Size = new System.Drawing.Size(86, 14);
            this.lblCustomer_2.TabIndex = 46;
            this.lblCustomer_2.Text = "收件人自定义_2";
            // 
            // btnSettingCity
            // 
            this.btnSettingCity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSettingCity.Location = new System.Drawing.Point(222, 50);
            this.btnSettingCity.Name = "btnSettingCity";
            this.btnSettingCity.Size = new System.Drawing.Size(43, 23);
            this.btnSettingCity.TabIndex = 40;
            this.btnSettingCity.Text = "设置";
            this.btnSettingCity.Click += new System.EventHandler(this.btnSettingCity_Click);
            // 
            // lblInvoiceType
            // 
            this.lblInvoiceType.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblInvoiceType.Location = new System.Drawing.Point(719, 95);
            this.lblInvoiceType.Name = "lblInvoiceType";
            this.lblInvoiceType.Size = new System.Drawing.Size(48, 14);
            this.lblInvoiceType.TabIndex = 59;
            this.lblInvoiceType.Text = "发票分类";
            // 
            // lblCustomer_1
            // 
            this.lblCustomer_1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblCustomer_1.Location = new System.Drawing.Point(10, 136);
            this.lblCustomer_1.Name = "lblCustomer_1";
            this.lblCustomer_1.Size = new System.Drawing.Size(86, 14);
            this.lblCustomer_1.TabIndex = 38;
            this.lblCustomer_1.Text = "收件人自定义_1";
            // 
            // lblReceiver
            // 
            this.lblReceiver.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblReceiver.Location = new System.Drawing.Point(574, 13);
            this.lblReceiver.Name = "lblReceiver";
            this.lblReceiver.Size = new System.Drawing.Size(36, 14);
            this.lblReceiver.TabIndex = 51;
            this.lblReceiver.Text = "收货人";
            // 
            // txtInvoiceHead
            // 
            this.txtInvoiceHead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInvoiceHead.Location = new System.Drawing.Point(616, 92);
            this.txtInvoiceHead.Name = "txtInvoiceHead";
            this.txtInvoiceHead.Properties.MaxLength = 255;
            this.txtInvoiceHead.Size = new System.Drawing.Size(86, 21);
            this.txtInvoiceHead.TabIndex = 54;
            // 
            // txtPhone
            // 
            this.txtPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPhone.Location = new System.Drawing.Point(773, 51);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Properties.MaxLength = 255;
            this.txtPhone.Size = new System.Drawing.Size(90, 21);
            this.txtPhone.TabIndex = 58;
            // 
            // lblInvoiceHead
            // 
            this.lblInvoiceHead.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblInvoiceHead.Location = new System.Drawing.Point(562, 95);
            this.lblInvoiceHead.Name = "lblInvoiceHead";
            this.lblInvoiceHead.Size = new System.Drawing.Size(48, 14);
            this.lblInvoiceHead.TabIndex = 53;
            this.lblInvoiceHead.Text = "发票抬头";
            // 
            // lblPhone
            // 
            this.lblPhone.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPhone.Location = new System.Drawing.Point(719, 54);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(48, 14);
            this.lblPhone.TabIndex = 57;
            this.lblPhone.Text = "固定电话";
            // 
            // txtCompany
            // 
            this.txtCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.txtCompany, 2);
            this.txtCompany.Location = new System.Drawing.Point(371, 92);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Properties.MaxLength = 255;
            this.txtCompany.Size = new System.Drawing.Size(174, 21);
            this.txtCompany.TabIndex = 48;
            // 
            // lblLogisticsNo
            // 
            this.lblLogisticsNo.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblLogisticsNo.Location = new System.Drawing.Point(329, 13);
            this.lblLogisticsNo.Name = "lblLogisticsNo";
            this.lblLogisticsNo.Size = new System.Drawing.Size(36, 14);
            this.lblLogisticsNo.TabIndex = 43;
            this.lblLogisticsNo.Text = "运单号";
            // 
            // txtCellPhone
            // 
            this.txtCellPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCellPhone.Location = new System.Drawing.Point(773, 10);
            this.txtCellPhone.Name = "txtCellPhone";
            this.txtCellPhone.Properties.MaxLength = 255;
            this.txtCellPhone.Size = new System.Drawing.Size(90, 21);
            this.txtCellPhone.TabIndex = 56;
            // 
            // lblCompany
            // 
            this.lblCompany.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblCompany.Location = new System.Drawing.Point(317, 95);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(48, 14);
            this.lblCompany.TabIndex = 45;
            this.lblCompany.Text = "所在单位";
            // 
            // txtReceiver
            // 
            this.txtReceiver.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReceiver.Location = new System.Drawing.Point(616, 10);
            this.txtReceiver.Name = "txtReceiver";
            this.txtReceiver.Properties.MaxLength = 255;
            this.txtReceiver.Size = new System.Drawing.Size(86, 21);
            this.txtReceiver.TabIndex = 52;
            // 
            // lblCellPhone
            // 
            this.lblCellPhone.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblCellPhone.Location = new System.Drawing.Point(731, 13);
            this.lblCellPhone.Name = "lblCellPhone";
            this.lblCellPhone.Size = new System.Drawing.Size(36, 14);
            this.lblCellPhone.TabIndex = 55;
            this.lblCellPhone.Text = "手机号";
            // 
            // txtZipCode
            // 
            this.txtZipCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.txtZipCode, 2);
            this.txtZipCode.Location = new System.Drawing.Point(102, 92);
            this.txtZipCode.Name = "txtZipCode";
            this.txtZipCode.Properties.MaxLength = 255;
            this.txtZipCode.Size = new System.Drawing.Size(164, 21);
            this.txtZipCode.TabIndex = 41;
            // 
            // lblStreeAddress
            // 
            this.lblStreeAddress.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblStreeAddress.Location = new System.Drawing.Point(317, 54);
            this.lblStreeAddress.Name = "lblStreeAddress";
            this.lblStreeAddress.Size = new System.Drawing.Size(48, 14);
            this.lblStreeAddress.TabIndex = 44;
            this.lblStreeAddress.Text = "街道地址";
            // 
            // txtStreetAddress
            // 
            this.txtStreetAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.txtStreetAddress, 3);
            this.txtStreetAddress.Location = new System.Drawing.Point(371, 51);
            this.txtStreetAddress.Name = "txtStreetAddress";
            this.txtStreetAddress.Properties.MaxLength = 255;
            this.txtStreetAddress.Size = new System.Drawing.Size(239, 21);
            this.txtStreetAddress.TabIndex = 47;
            // 
            // lblZipCode
            // 
            this.lblZipCode.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblZipCode.Location = new System.Drawing.Point(48, 95);
            this.lblZipCode.Name = "lblZipCode";
            this.lblZipCode.Size = new System.Drawing.Size(48, 14);
            this.lblZipCode.TabIndex = 37;
            this.lblZipCode.Text = "邮政编码";
            // 
            // lblCity
            // 
            this.lblCity.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblCity.Location = new System.Drawing.Point(48, 54);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(48, 14);
            this.lblCity.TabIndex = 36;
            this.lblCity.Text = "所在城市";
            // 
            // txtCity
            // 
            this.txtCity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCity.Location = new System.Drawing.Point(102, 51);
            this.txtCity.Name = "txtCity";
            this.txtCity.Properties.ReadOnly = true;
            this.txtCity.Size = new System.Drawing.Size(114, 21);
            this.txtCity.TabIndex = 39;
            // 
            // txtCustomer_1
            // 
            this.txtCustomer_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.txtCustomer_1, 2);
            this.txtCustomer_1.Location = new System.Drawing.Point(102, 133);
            this.txtCustomer_1.Name = "txtCustomer_1";
            this.txtCustomer_1.Properties.MaxLength = 255;
            this.txtCustomer_1.Size = new System.Drawing.Size(164, 21);
            this.txtCustomer_1.TabIndex = 42;
            // 
            // txtCustomer_2
            // 
            this.txtCustomer_2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.txtCustomer_2, 3);
            this.txtCustomer_2.Location = new System.Drawing.Point(371, 133);
            this.txtCustomer_2.Name = "txtCustomer_2";
            this.txtCustomer_2.Properties.MaxLength = 255;
            this.txtCustomer_2.Size = new System.Drawing.Size(239, 21);
            this.txtCustomer_2.TabIndex = 49;
            // 
            // txtCustomer_3
            // 
            this.txtCustomer_3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.txtCustomer_3, 2);
            this.txtCustomer_3.Location = new System.Drawing.Point(708, 133);
            this.txtCustomer_3.Name = "txtCustomer_3";
            this.txtCustomer_3.Properties.MaxLength = 255;
            this.txtCustomer_3.Size = new System.Drawing.Size(155, 21);
            this.txtCustomer_3.TabIndex = 62;
            // 
            // txtlogisticsNo
            // 
            this.txtlogisticsNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtlogisticsNo.Location = new System.Drawing.Point(371, 10);
            this.txtlogisticsNo.Name = "txtlogisticsNo";
            this.txtlogisticsNo.Properties.MaxLength = 255;
            this.txtlogisticsNo.Size = new System.Drawing.Size(86, 21);
            this.txtlogisticsNo.TabIndex = 50;
            // 
            // btnFollowLogistic
            // 
            this.btnFollowLogistic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFollowLogistic.Enabled = false;
            this.btnFollowLogistic.Location = new System.Drawing.Point(463, 9);
            this.btnFollowLogistic.Name = "btnFollowLogistic";
            this.btnFollowLogistic.Size = new System.Drawing.Size(82, 23);
            this.btnFollowLogistic.TabIndex = 64;
            this.btnFollowLogistic.Text = "快递查询";
            this.btnFollowLogistic.UseVisualStyleBackColor = true;
            this.btnFollowLogistic.Click += new System.EventHandler(this.btnFollowLogistic_Click);
            // 
            // btnSearchOutlets
            // 
            this.btnSearchOutlets.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSearchOutlets.Location = new System.Drawing.Point(616, 50);
            this.btnSearchOutlets.Name = "btnSearchOutlets";
            this.btnSearchOutlets.Size = new System.Drawing.Size(75, 23);
            this.btnSearchOutlets.TabIndex = 65;
            this.btnSearchOutlets.Text = "网点查询";
            this.btnSearchOutlets.UseVisualStyleBackColor = true;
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
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(899, 225);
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
            this.contextMenuOrder.Size = new System.Drawing.Size(221, 430);
            // 
            // tsPrintLogistics
            // 
            this.tsPrintLogistics.Name = "tsPrintLogistics";
            this.tsPrintLogistics.Size = new System.Drawing.Size(220, 22);
            this.tsPrintLogistics.Text = "打印快递单";
            this.tsPrintLogistics.Click += new System.EventHandler(this.tsPrintLogistics_Click);
            // 
            // tsPrintDelivery
            // 
            this.tsPrintDelivery.Name = "tsPrintDelivery";
            this.tsPrintDelivery.Size = new System.Drawing.Size(220, 22);
            this.tsPrintDelivery.Text = "打印发货单";
            this.tsPrintDelivery.Visible = false;
            this.tsPrintDelivery.Click += new System.EventHandler(this.tsPrintDelivery_Click);
            // 
            // tsPrintTogher
            // 
            this.tsPrintTogher.Name = "tsPrintTogher";
            this.tsPrintTogher.Size = new System.Drawing.Size(220, 22);
            this.tsPrintTogher.Text = "套打";
            this.tsPrintTogher.Visible = false;
            this.tsPrintTogher.Click += new System.EventHandler(this.tsPrintTogher_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(217, 6);
            // 
            // 批量修改ToolStripMenuItem
            // 
            // tsBatchSendGoods: 批量发货 (the code half's tsBatchSendGoods_Click; no designer half of this view holds the item)
            this.tsBatchSendGoods = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBatchSendGoods.Name = "tsBatchSendGoods";
            this.tsBatchSendGoods.Size = new System.Drawing.Size(172, 22);
            this.tsBatchSendGoods.Text = "批量发货";
            this.tsBatchSendGoods.Click += new System.EventHandler(this.tsBatchSendGoods_Click);
            // tsBatchEovalute: 批量评价 (the code half's tsBatchEovalute_Click; no designer half of this view holds the item)
            this.tsBatchEovalute = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBatchEovalute.Name = "tsBatchEovalute";
            this.tsBatchEovalute.Size = new System.Drawing.Size(172, 22);
            this.tsBatchEovalute.Text = "批量评价";
            this.tsBatchEovalute.Click += new System.EventHandler(this.tsBatchEovalute_Click);
            this.批量修改ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBatchSendGoods,
            this.tsBatchEovalute,
            this.tsBatchEditPrintInfo,
            this.tsBatchEditSellerRemark,
            this.tsBatchSenderInfo,
            this.toolStripSeparator11,
            this.tsSetLogisticsPrinted,
            this.tsSetLogisticsNotPrinted,
            this.tsSetDeliveryPrinted,
            this.tsDeliveryNotPrint});
            this.批量修改ToolStripMenuItem.Name = "批量修改ToolStripMenuItem";
            this.批量修改ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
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
            // tsbExport
            // 
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(220, 22);
            this.tsbExport.Text = "导出订单";
            this.tsbExport.Click += new System.EventHandler(this.tsbExport_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(217, 6);
            // 
            // tsCancelWaybillCode
            // 
            this.tsCancelWaybillCode.Name = "tsCancelWaybillCode";
            this.tsCancelWaybillCode.Size = new System.Drawing.Size(220, 22);
            this.tsCancelWaybillCode.Text = "回收电子面单号";
            this.tsCancelWaybillCode.Click += new System.EventHandler(this.tsCancelWaybillCode_Click);
            // 
            // tsCancelMailNo
            // 
            this.tsCancelMailNo.Name = "tsCancelMailNo";
            this.tsCancelMailNo.Size = new System.Drawing.Size(220, 22);
            this.tsCancelMailNo.Text = "回收网点运单号";
            this.tsCancelMailNo.Click += new System.EventHandler(this.tsCancelMailNo_Click);
            // 
            // tsGetNewWaybillCode
            // 
            this.tsGetNewWaybillCode.Name = "tsGetNewWaybillCode";
            this.tsGetNewWaybillCode.Size = new System.Drawing.Size(220, 22);
            this.tsGetNewWaybillCode.Text = "获取新的运单号（换货单）";
            this.tsGetNewWaybillCode.Click += new System.EventHandler(this.tsGetNewWaybillCode_Click);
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
            // tsMenuSelectOrderForOnePerson
            // 
            this.tsMenuSelectOrderForOnePerson.Name = "tsMenuSelectOrderForOnePerson";
            this.tsMenuSelectOrderForOnePerson.Size = new System.Drawing.Size(220, 22);
            this.tsMenuSelectOrderForOnePerson.Text = "选中该买家所有订单";
            this.tsMenuSelectOrderForOnePerson.Click += new System.EventHandler(this.tsMenuSelectOrderForOnePerson_Click);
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
            this.tsDeleteOrder.Visible = false;
            this.tsDeleteOrder.Click += new System.EventHandler(this.tsDeleteOrder_Click);
            // 
            // tsAbandonOrder
            // 
            this.tsAbandonOrder.Name = "tsAbandonOrder";
            this.tsAbandonOrder.Size = new System.Drawing.Size(220, 22);
            this.tsAbandonOrder.Text = "作废订单";
            this.tsAbandonOrder.Visible = false;
            this.tsAbandonOrder.Click += new System.EventHandler(this.tsAbandonOrder_Click);
            // 
            // tsRecoveryOrder
            // 
            this.tsRecoveryOrder.Name = "tsRecoveryOrder";
            this.tsRecoveryOrder.Size = new System.Drawing.Size(220, 22);
            this.tsRecoveryOrder.Text = "恢复订单";
            this.tsRecoveryOrder.Visible = false;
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
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelSearch.ResumeLayout(false);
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
            ((System.ComponentModel.ISupportInitialize)(this.txtInvoiceType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInvoiceHead.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCellPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReceiver.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZipCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStreetAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomer_1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomer_2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomer_3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtlogisticsNo.Properties)).EndInit();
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
            // the controls of this tool's halves that the designer half above (the order query tool's) has not: created here, the tool bar's
            // items on the tool bar, the list's menu items on its menu, the search box and the filter boxes in the search panel left of the tool
            // bar, the time pickers, the other search buttons and the paging controls in a row across the view below it; each wired to the
            // handler of its name that this tool's halves hold
            System.Windows.Forms.FlowLayoutPanel weldeNoSearchRow = new System.Windows.Forms.FlowLayoutPanel { Dock = System.Windows.Forms.DockStyle.Fill };
            System.Windows.Forms.FlowLayoutPanel weldeNoPageRow = new System.Windows.Forms.FlowLayoutPanel { Dock = System.Windows.Forms.DockStyle.Bottom, Height = 60 };
            this.panel1.Controls.Add(weldeNoPageRow);
            this.tsbDownload = new System.Windows.Forms.ToolStripButton();
            this.tsbDownload.Name = "tsbDownload";
            this.tsbDownload.Text = "获取订单";
            this.tsMain.Items.Add(this.tsbDownload);
            this.tsbDownload.Click += new System.EventHandler(this.tsbDownload_Click);
            this.tsProductShortName = new System.Windows.Forms.ToolStripMenuItem();
            this.tsProductShortName.Name = "tsProductShortName";
            this.tsProductShortName.Text = "商品简称";
            this.contextMenuOrder.Items.Add(this.tsProductShortName);
            this.tsProductShortName.Click += new System.EventHandler(this.tsProductShortName_Click);
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.tsMain.Items.Add(this.toolStripSeparator3);
            this.txtSearchCondition = new DevExpress.XtraEditors.TextEdit();
            this.txtSearchCondition.Name = "txtSearchCondition";
            weldeNoSearchRow.Controls.Add(this.txtSearchCondition);
            weldeNoSearchRow.Controls.Add(this.btnSearch);
            this.txtSearchCondition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchCondition_KeyDown);
            this.tsbEnterOrder = new System.Windows.Forms.ToolStripButton();
            this.tsbEnterOrder.Name = "tsbEnterOrder";
            this.tsbEnterOrder.Text = "录入订单";
            this.tsMain.Items.Add(this.tsbEnterOrder);
            this.tsbEnterOrder.Click += (sender, e) => this.OrderListPresenter.ShowOrderEnterView();
            this.tsbImport = new System.Windows.Forms.ToolStripButton();
            this.tsbImport.Name = "tsbImport";
            this.tsbImport.Text = "导入订单";
            this.tsMain.Items.Add(this.tsbImport);
            this.tsbImport.Click += (sender, e) => this.OrderListPresenter.ShowOrderImportView();
            this.tspExport = new System.Windows.Forms.ToolStripButton();
            this.tspExport.Name = "tspExport";
            this.tspExport.Text = "导出";
            this.tsMain.Items.Add(this.tspExport);
            this.staTime = new System.Windows.Forms.DateTimePicker { Format = System.Windows.Forms.DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 130 };
            this.staTime.Name = "staTime";
            weldeNoPageRow.Controls.Add(this.staTime);
            this.btnHighSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnHighSearch.Name = "btnHighSearch";
            this.btnHighSearch.Text = "高级查询";
            weldeNoSearchRow.Controls.Add(this.btnHighSearch);
            this.btnHighSearch.Click += (sender, e) => this.OrderListPresenter.ShowHighSearchView();
            this.endTime = new System.Windows.Forms.DateTimePicker { Format = System.Windows.Forms.DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 130 };
            this.endTime.Name = "endTime";
            weldeNoPageRow.Controls.Add(this.endTime);
            this.txtPayTime = new DevExpress.XtraEditors.TextEdit();
            this.txtPayTime.Name = "txtPayTime";
            weldeNoPageRow.Controls.Add(this.txtPayTime);
            this.childOrderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.childOrderCode.Name = "childOrderCode";
            this.childOrderCode.Visible = false;
            this.dgvOrderList.Columns.Add(this.childOrderCode);
            this.tsSetDGVBackColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSetDGVBackColor.Name = "tsSetDGVBackColor";
            this.tsSetDGVBackColor.Text = "设置列表颜色";
            this.contextMenuOrder.Items.Add(this.tsSetDGVBackColor);
            this.tsCopyOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCopyOrder.Name = "tsCopyOrder";
            this.tsCopyOrder.Text = "复制订单";
            this.contextMenuOrder.Items.Add(this.tsCopyOrder);
            this.tsCopyOrder.Click += (sender, e) => this.OrderListPresenter.CopeOrder(this.dgvOrderList.SelectedRows.Cast<DataGridViewRow>().Select(r => ((Bill_order)r.Tag).Ordercode).ToList());
            this.tsPrintedLogisticsNo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintedLogisticsNo.Name = "tsPrintedLogisticsNo";
            this.tsPrintedLogisticsNo.Text = "已拆单面单号查询";
            this.tsdSysSetting.DropDownItems.Add(this.tsPrintedLogisticsNo);
            this.tsPrintedLogisticsNo.Click += (sender, e) => this.OrderListPresenter.ShowLogisticsNoCount(0);
            this.btnSearchMissedOrder = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearchMissedOrder.Name = "btnSearchMissedOrder";
            this.btnSearchMissedOrder.Text = "漏打订单";
            weldeNoPageRow.Controls.Add(this.btnSearchMissedOrder);
            this.btnSearchMissedOrder.Click += new System.EventHandler(this.btnSearchMissedOrder_Click);
            this.tsPrintSplitLogistics = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintSplitLogistics.Name = "tsPrintSplitLogistics";
            this.tsPrintSplitLogistics.Text = "打印多个运单号（拆单）";
            this.contextMenuOrder.Items.Add(this.tsPrintSplitLogistics);
            this.tsPrintSplitLogistics.Click += new System.EventHandler(this.tsPrintSplitLogistics_Click);
            // the detail's 已拆单号 (the order's e-waybill numbers) below 收件人自定义_1, as the JD list places it
            this.txtSplitCode = new DevExpress.XtraEditors.TextEdit { Anchor = AnchorStyles.Left | AnchorStyles.Right };
            this.txtSplitCode.Name = "txtSplitCode";
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl { Anchor = AnchorStyles.Right, Text = "已拆单号" };
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtSplitCode, 1, 4);
            this.tableLayoutPanel1.SetColumnSpan(this.txtSplitCode, 4);
            this.tsExpressTransferSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExpressTransferSet.Name = "tsExpressTransferSet";
            this.tsExpressTransferSet.Text = "安能快递盲区转件设置";
            this.tsdSysSetting.DropDownItems.Add(this.tsExpressTransferSet);
            this.tsExpressTransferSet.Click += (sender, e) => this.OrderListPresenter.ShowExperessTransferSet();
            this.tsSetSFAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSetSFAccount.Name = "tsSetSFAccount";
            this.tsSetSFAccount.Text = "顺丰月结账号设置";
            this.tsdSysSetting.DropDownItems.Add(this.tsSetSFAccount);
            this.tsSetSFAccount.Click += (sender, e) => this.OrderListPresenter.ShowSFSet();
            this.tsWaybillCount = new System.Windows.Forms.ToolStripMenuItem();
            this.tsWaybillCount.Name = "tsWaybillCount";
            this.tsWaybillCount.Text = "单号使用统计";
            this.tsdSysSetting.DropDownItems.Add(this.tsWaybillCount);
            this.tsWaybillCount.Click += (sender, e) => this.OrderListPresenter.ShowWaybillCount();
            this.tsCreateGYLOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCreateGYLOrder.Name = "tsCreateGYLOrder";
            this.tsCreateGYLOrder.Text = "生成供应链订单";
            this.contextMenuOrder.Items.Add(this.tsCreateGYLOrder);
            this.tsCreateGYLOrder.Click += new System.EventHandler(this.tsCreateGYLOrder_Click);
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Text = "更多";
            this.tsMain.Items.Add(this.toolStripDropDownButton1);
            this.tsPrintBillOfLoading = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintBillOfLoading.Name = "tsPrintBillOfLoading";
            this.tsPrintBillOfLoading.Text = "打印提货单";
            this.contextMenuOrder.Items.Add(this.tsPrintBillOfLoading);
            this.tsPrintBillOfLoading.Click += new System.EventHandler(this.tsPrintBillOfLoading_Click);
            this.tsTMSInfoSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTMSInfoSet.Name = "tsTMSInfoSet";
            this.tsTMSInfoSet.Text = "TMS设置";
            this.contextMenuOrder.Items.Add(this.tsTMSInfoSet);
            this.tsTMSInfoSet.Click += (sender, e) => this.OrderListPresenter.ShowTMSSetView();
            this.tsPrintBottomSheet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintBottomSheet.Name = "tsPrintBottomSheet";
            this.tsPrintBottomSheet.Text = "打印底单";
            this.contextMenuOrder.Items.Add(this.tsPrintBottomSheet);
            this.tsPrintBottomSheet.Click += new System.EventHandler(this.tsPrintBottomSheet_Click);
            this.tsSetJDCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSetJDCode.Name = "tsSetJDCode";
            this.tsSetJDCode.Text = "京东商家编码设置";
            this.tsdSysSetting.DropDownItems.Add(this.tsSetJDCode);
            this.tsSetJDCode.Click += (sender, e) => this.OrderListPresenter.ShowJDCodeView();
            this.tsPrintSuperZoneOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintSuperZoneOrder.Name = "tsPrintSuperZoneOrder";
            this.tsPrintSuperZoneOrder.Text = "京东超区打印设置";
            this.tsdSysSetting.DropDownItems.Add(this.tsPrintSuperZoneOrder);
            this.tsPrintSuperZoneOrder.Click += (sender, e) => this.OrderListPresenter.ShowJDSuperZoneSet();
            this.tsSetAlphaInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSetAlphaInfo.Name = "tsSetAlphaInfo";
            this.tsSetAlphaInfo.Text = "京东无界电子面单配置";
            this.tsdSysSetting.DropDownItems.Add(this.tsSetAlphaInfo);
            this.tsSetAlphaInfo.Click += (sender, e) => this.OrderListPresenter.ShowSetAlphaInfoView();
            this.tsKdnServiceSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsKdnServiceSet.Name = "tsKdnServiceSet";
            this.tsKdnServiceSet.Text = "网点服务设置";
            this.tsdSysSetting.DropDownItems.Add(this.tsKdnServiceSet);
            this.tsKdnServiceSet.Click += (sender, e) => this.OrderListPresenter.ShowKdnServiceView();
            this.tsCancelPddWaybillCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCancelPddWaybillCode.Name = "tsCancelPddWaybillCode";
            this.tsCancelPddWaybillCode.Text = "回收拼多多单号";
            this.contextMenuOrder.Items.Add(this.tsCancelPddWaybillCode);
            this.tsCancelPddWaybillCode.Click += new System.EventHandler(this.tsCancelPddWaybillCode_Click);
            this.tsbScan = new System.Windows.Forms.ToolStripButton();
            this.tsbScan.Name = "tsbScan";
            this.tsbScan.Text = "扫描录入";
            this.tsMain.Items.Add(this.tsbScan);
            this.tsbScan.Click += new System.EventHandler(this.btnScanSearch_Click);
            this.btnScanSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnScanSearch.Name = "btnScanSearch";
            this.btnScanSearch.Text = "扫描查询";
            weldeNoPageRow.Controls.Add(this.btnScanSearch);
            this.btnScanSearch.Click += new System.EventHandler(this.btnScanSearch_Click);
            this.lblSelectCount = new System.Windows.Forms.Label { AutoSize = true };
            this.lblSelectCount.Name = "lblSelectCount";
            weldeNoPageRow.Controls.Add(this.lblSelectCount);
            this.btnResetPageSize = new DevExpress.XtraEditors.SimpleButton();
            this.btnResetPageSize.Name = "btnResetPageSize";
            this.btnResetPageSize.Text = "每页数量";
            weldeNoPageRow.Controls.Add(this.btnResetPageSize);
            this.btnResetPageSize.Click += new System.EventHandler(this.btnResetPageSize_Click);
            this.txtPage = new DevExpress.XtraEditors.TextEdit();
            this.txtPage.Name = "txtPage";
            weldeNoPageRow.Controls.Add(this.txtPage);
            this.lblPageMessage = new DevExpress.XtraEditors.LabelControl();
            this.lblPageMessage.Name = "lblPageMessage";
            weldeNoPageRow.Controls.Add(this.lblPageMessage);
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnNext.Name = "btnNext";
            this.btnNext.Text = "下一页";
            weldeNoPageRow.Controls.Add(this.btnNext);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.btnturn = new DevExpress.XtraEditors.SimpleButton();
            this.btnturn.Name = "btnturn";
            this.btnturn.Text = "跳转";
            weldeNoPageRow.Controls.Add(this.btnturn);
            this.btnturn.Click += new System.EventHandler(this.btnturn_Click);
            this.btnPrev = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Text = "上一页";
            weldeNoPageRow.Controls.Add(this.btnPrev);
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            this.订单数据迁移ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.订单数据迁移ToolStripMenuItem.Name = "订单数据迁移ToolStripMenuItem";
            this.订单数据迁移ToolStripMenuItem.Text = "订单数据迁移";
            this.contextMenuOrder.Items.Add(this.订单数据迁移ToolStripMenuItem);
            this.订单数据迁移ToolStripMenuItem.Click += (sender, e) => this.OrderListPresenter.ShowBackUpHistorySearchView();
            this.tsDeleteHistoryOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDeleteHistoryOrder.Name = "tsDeleteHistoryOrder";
            this.tsDeleteHistoryOrder.Text = "删除历史订单";
            this.contextMenuOrder.Items.Add(this.tsDeleteHistoryOrder);
            this.tsDeleteHistoryOrder.Click += (sender, e) => this.OrderListPresenter.OnBatchDeleteOrderList();
            this.tsNotPddInfoSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsNotPddInfoSet.Name = "tsNotPddInfoSet";
            this.tsNotPddInfoSet.Text = "非拼多多面单设置";
            this.contextMenuOrder.Items.Add(this.tsNotPddInfoSet);
            this.tsNotPddInfoSet.Click += (sender, e) => this.OrderListPresenter.ShowNotPddSetView();
            this.tsResetDistrict = new System.Windows.Forms.ToolStripMenuItem();
            this.tsResetDistrict.Name = "tsResetDistrict";
            this.tsResetDistrict.Text = "重新匹配地区";
            this.contextMenuOrder.Items.Add(this.tsResetDistrict);
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.contextMenuOrder.Items.Add(this.toolStripSeparator15);
            this.tsWaybillShare = new System.Windows.Forms.ToolStripMenuItem();
            this.tsWaybillShare.Name = "tsWaybillShare";
            this.tsWaybillShare.Text = "电子面单分享";
            this.tsdSysSetting.DropDownItems.Add(this.tsWaybillShare);
            this.tsWaybillShare.Click += new System.EventHandler(this.tsWaybillShare_Click);
            this.tsCancelDYWaybillCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCancelDYWaybillCode.Name = "tsCancelDYWaybillCode";
            this.tsCancelDYWaybillCode.Text = "回收抖音单号";
            this.contextMenuOrder.Items.Add(this.tsCancelDYWaybillCode);
            this.tsCancelDYWaybillCode.Click += new System.EventHandler(this.tsCancelDYWaybillCode_Click);
            this.tsPrintLog = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintLog.Name = "tsPrintLog";
            this.tsPrintLog.Text = "打印日志";
            this.tsdSysSetting.DropDownItems.Add(this.tsPrintLog);
            this.tsPrintLog.Click += (sender, e) => this.OrderListPresenter.ShowPrintInfo(0); // sys id 0: this tool (PathGetter)
            this.cmbOrderState = new jalrero.OrderCommon.Common.PublicControl.UcCustomizeComboBox();
            this.cmbOrderState.Name = "cmbOrderState";
            this.cmbOrderState.Width = 120;
            weldeNoSearchRow.Controls.Add(this.cmbOrderState);
            this.cmbSorting = new jalrero.OrderCommon.Common.PublicControl.UcCustomizeComboBox();
            this.cmbSorting.Name = "cmbSorting";
            this.cmbSorting.Width = 120;
            weldeNoSearchRow.Controls.Add(this.cmbSorting);
            this.cmbOrderTime = new jalrero.OrderCommon.Common.PublicControl.UcCustomizeComboBox();
            this.cmbOrderTime.Name = "cmbOrderTime";
            this.cmbOrderTime.Width = 120;
            weldeNoSearchRow.Controls.Add(this.cmbOrderTime);
            this.cmbSearchCondition = new jalrero.OrderCommon.Common.PublicControl.UcCustomizeComboBox();
            this.cmbSearchCondition.Name = "cmbSearchCondition";
            this.cmbSearchCondition.Width = 120;
            weldeNoSearchRow.Controls.Add(this.cmbSearchCondition);
            this.cmbUnite = new jalrero.OrderCommon.Common.PublicControl.UcCustomizeComboBox();
            this.cmbUnite.Name = "cmbUnite";
            this.cmbUnite.Width = 120;
            weldeNoPageRow.Controls.Add(this.cmbUnite);
            this.panelSearch.Controls.Add(weldeNoSearchRow);
            // the search panel ends where the tool bar begins at every width of the view: anchored left and right it loses its right
            // margin when the view first lays out in a tool page not yet sized (200 px, the tool opened as the shell starts), and runs
            // under the tool bar at every size after
            this.panelSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.tsMain.LocationChanged += (sender, e) => this.panelSearch.Width = Math.Max(0, this.tsMain.Left - 4);
            this.contextMenuOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 批量打印快递单
        /// </summary>
        private void BatchPrintLogistics()
        {
            // Voided orders and orders from more than one platform are rejected before any
            // printing, so the print steps always get a single-platform list with no voided
            // orders.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                return;
            }

            if (CheckMultSys())
            {
                XtraMessageBox.Show("选择的订单中包含有不同平台的订单，请选择同一平台的订单打印", "操作提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            IList<Bill_order> printedOrders = new List<Bill_order>();
            // The three flags pick which print state is used to sort and split the selection:
            // logistics here, delivery in BatchPrintDelivery and combined printing in
            // BatchEditTogher. printedOrders is filled through the ref parameter.
            IList<Bill_order> orders = GetSelectedOrderWithSort(false, true, false, ref printedOrders);

            // A null list means the selection step already handled the case, so nothing happens
            // here; an empty list gets its own message.
            if (orders != null)
            {
                if (orders.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    return;
                }
                GetUniteOrders(ref orders, ref printedOrders);

                bool IsShowBuyerMessage;
                foreach (Bill_order orderModel in orders)
                {
                    // The buyer-message setting is read from user config on each pass and defaults
                    // to "true" when it is missing.
                    IsShowBuyerMessage = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
                    if (!string.IsNullOrEmpty(orderModel.Buyermessage) || !string.IsNullOrEmpty(orderModel.Orderremark))
                    {
                        if (IsShowBuyerMessage)
                        {
                            //买家留言提醒
                            OrderListPresenter.showBuyerMessage();
                            // The reminder is shown at most once per batch, for the first order
                            // that has a buyer message or order remark.
                            break;
                        }
                    }
                }

                //检测是否包含未付款状态
                foreach (Bill_order _temp_model in orders)
                {
                    // State 0 is treated as unpaid. One Yes lets the whole batch print, while No
                    // cancels the whole batch, and the user is asked only once.
                    if (_temp_model.State == 0)
                    {
                        if (DialogResult.Yes == XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Information))
                        {
                            break;
                        }
                        return;
                    }
                }
                //处理已打印快递单订单
                if (printedOrders.Count != orders.Count)
                {
                    if (DialogResult.Yes == XtraMessageBox.Show("已打印的快递单是否重新打印", "提示", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Information))
                    {
                        foreach (Bill_order orderModel in orders)
                        {
                            // The flag is reset only on the in-memory objects, so the print step
                            // treats every order as new.
                            orderModel.Islogisticsprinted = (int)Enum_LogisticsPrintState.NotPrint;
                        }
                        OrderListPresenter.PrintLogistics(orders);
                    }
                    else
                    {
                        if (printedOrders.Count > 0)
                        {
                            OrderListPresenter.PrintLogistics(printedOrders);
                        }
                    }
                }
                else
                {
                    OrderListPresenter.PrintLogistics(orders);
                }

                //处理订单列表中的订单数据
                IList<string> orderIds = new List<string>();
                foreach (Bill_order orderModel in orders)
                {
                    orderIds.Add(orderModel.Ordercode);
                }
                if (orderIds != null && orderIds.Count > 0)
                {
                    // The orders are read again by order code after printing so the grid shows the
                    // logistics company, tracking number and print state the print step saved,
                    // rather than the in-memory copies.
                    IList<Bill_order> orderNew = OrderListPresenter.GetOrderListByOrderCodes(orderIds);

                    // Every grid row is compared with every refreshed order, so the cost grows
                    // with rows times printed orders.
                    for (int iCur = 0; iCur < dgvOrderList.Rows.Count; iCur++)
                    {
                        foreach (Bill_order orderNewModel in orderNew)
                        {
                            int orderDatabaseId = DataConvert.ToInt(dgvOrderList.Rows[iCur].Cells["colOrderId"].Value);
                            if (orderDatabaseId == orderNewModel.Id)
                            {
                                // Each cell is written only when its column is in _allColumns,
                                // since indexing a column the grid does not have would throw.
                                if (_allColumns.Contains("logisticsCompany"))
                                {
                                    dgvOrderList.Rows[iCur].Cells["logisticsCompany"].Value = orderNewModel.Logisticscompany;
                                }
                                if (_allColumns.Contains("logisticsNo"))
                                {
                                    dgvOrderList.Rows[iCur].Cells["logisticsNo"].Value = orderNewModel.Logisticsno;
                                }
                                if (_allColumns.Contains("isLogisticsPrinted"))
                                {
                                    // The grid shows the print flag as text: 0 becomes "未打印" and
                                    // any other value becomes "已打印".
                                    dgvOrderList.Rows[iCur].Cells["isLogisticsPrinted"].Value =
                                            orderNewModel.Islogisticsprinted == 0 ? "未打印" : "已打印";
                                }
                                if (_allColumns.Contains("logisticsPrintTime"))
                                {
                                    // A DateTime that was never set formats as year 0001, so an
                                    // order never printed shows an empty print time instead of
                                    // that placeholder date.
                                    dgvOrderList.Rows[iCur].Cells["logisticsPrintTime"].Value =
                                        orderNewModel.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? ""
                                        : orderNewModel.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        private void tsdPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }

        /// <summary>
        /// 批量打印发货单
        /// </summary>
        private void BatchPrintDelivery()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                return;
            }

            if (CheckMultSys())
            {
                XtraMessageBox.Show("选择的订单中包含有不同平台的订单，请选择同一平台的订单打印", "操作提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            IList<Bill_order> printedOrders = new List<Bill_order>();
            IList<Bill_order> orders = GetSelectedOrderWithSort(true, false, false, ref printedOrders);

            if (orders != null)
            {
                if (orders.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    return;
                }
                GetUniteOrders(ref orders, ref printedOrders);

                //处理已打印发货单订单
                if (printedOrders.Count != orders.Count)
                {
                    if (DialogResult.Yes == XtraMessageBox.Show("已打印的发货单是否重新打印", "提示", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Information))
                    {
                        foreach (Bill_order orderModel in orders)
                        {
                            orderModel.Isdeliveryprinted = (int)Enum_LogisticsPrintState.NotPrint;
                        }
                        OrderListPresenter.PrintDelivery(orders);
                    }
                    else
                    {
                        if (printedOrders.Count > 0)
                        {
                            OrderListPresenter.PrintDelivery(printedOrders);
                        }
                    }
                }
                else
                {
                    OrderListPresenter.PrintDelivery(orders);
                }

                //处理订单列表中的订单数据
                IList<string> orderIds = new List<string>();
                foreach (Bill_order orderModel in orders)
                {
                    orderIds.Add(orderModel.Ordercode);
                }
                if (orderIds != null)
                {
                    IList<Bill_order> orderNew = OrderListPresenter.GetOrderListByOrderCodes(orderIds);

                    for (int iCur = 0; iCur < dgvOrderList.Rows.Count; iCur++)
                    {
                        foreach (Bill_order orderNewModel in orderNew)
                        {
                            int orderDatabaseId = DataConvert.ToInt(dgvOrderList.Rows[iCur].Cells["colOrderId"].Value);
                            // This loop has no break after a match, unlike the other two print
                            // methods, so every refreshed order is still checked for each row.
                            if (orderDatabaseId == orderNewModel.Id)
                            {
                                if (_allColumns.Contains("isDeliveryPrinted"))
                                {
                                    dgvOrderList.Rows[iCur].Cells["isDeliveryPrinted"].Value =
                                        orderNewModel.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                                }
                                // The row keeps the reloaded order: 打印快递 saves the rows' orders, which would write the old
                                // delivery-note state back.
                                dgvOrderList.Rows[iCur].Tag = orderNewModel;
                            }
                        }
                    }
                }
            }
        }

        private void tsdPrintTogher_Click(object sender, EventArgs e)
        {
            BatchEditTogher();
        }

        /// <summary>
        /// 批量打印套打
        /// </summary>
        private void BatchEditTogher()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                return;
            }

            if (CheckMultSys())
            {
                XtraMessageBox.Show("选择的订单中包含有不同平台的订单，请选择同一平台的订单打印", "操作提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            IList<Bill_order> printedOrders = new List<Bill_order>();
            IList<Bill_order> orders = GetSelectedOrderWithSort(false, false, true, ref printedOrders);
            if (orders != null)
            {
                if (orders.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    return;
                }
                GetUniteOrders(ref orders, ref printedOrders);

                //处理已打印过快递单、快递单、提货单订单
                if (printedOrders.Count != orders.Count)
                {
                    if (DialogResult.Yes == XtraMessageBox.Show("已套打过的订单是否重新打印", "提示",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                    {
                        foreach (Bill_order orderModel in orders)
                        {
                            orderModel.Isdeliveryprinted = (int)Enum_LogisticsPrintState.NotPrint;
                            orderModel.Islogisticsprinted = (int)Enum_LogisticsPrintState.NotPrint;
                        }
                        OrderListPresenter.PrintDeliveryAndLogistics(orders);
                    }
                    else
                    {
                        if (printedOrders.Count > 0)
                        {
                            OrderListPresenter.PrintDeliveryAndLogistics(printedOrders);
                        }
                    }
                }
                else
                {
                    OrderListPresenter.PrintDeliveryAndLogistics(orders);
                }

                //处理订单列表中的订单数据
                IList<string> orderIds = new List<string>();
                foreach (Bill_order orderModel in orders)
                {
                    orderIds.Add(orderModel.Ordercode);
                }
                if (orderIds != null)
                {
                    IList<Bill_order> orderNew = OrderListPresenter.GetOrderListByOrderCodes(orderIds);

                    for (int iCur = 0; iCur < dgvOrderList.Rows.Count; iCur++)
                    {
                        foreach (Bill_order orderNewModel in orderNew)
                        {
                            int orderDatabaseId = DataConvert.ToInt(dgvOrderList.Rows[iCur].Cells["colOrderId"].Value);
                            if (orderDatabaseId == orderNewModel.Id)
                            {
                                if (_allColumns.Contains("isLogisticsPrinted"))
                                {
                                    dgvOrderList.Rows[iCur].Cells["isLogisticsPrinted"].Value =
                                        orderNewModel.Islogisticsprinted == 0 ? "未打印" : "已打印";
                                }
                                // The bill-of-loading state is refreshed here too, although this
                                // method resets only the delivery and logistics flags.
                                if (_allColumns.Contains("isBillOfLoadingPrinted"))
                                {
                                    dgvOrderList.Rows[iCur].Cells["isBillOfLoadingPrinted"].Value =
                                        orderNewModel.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                                }
                                if (_allColumns.Contains("isDeliveryPrinted"))
                                {
                                    dgvOrderList.Rows[iCur].Cells["isDeliveryPrinted"].Value =
                                        orderNewModel.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                                }
                                break;
                            }
                        }

                    }
                }
            }
        }

        private void tsPrintSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnPrintSet();
        }

        private void tsManageLogistics_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnShipTemplateManage();
        }

        private void tsManagerDelivery_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnInvoiceTmpManage();
        }

        private void tsManagerSender_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageDelevery();
        }

        private void tsProductShortName_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageShortTitle();
        }

        private void tsColumnVisableSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnColumnShowSetting();
        }

        private void splitContainerForAll_Paint(object sender, PaintEventArgs e)
        {
            // The splitter is set again on every paint, so the lower panel always stays 250 pixels
            // high, even after the user drags the splitter or resizes the control.
            if (splitContainerForAll.Height - 250 >= splitContainerForAll.Panel1MinSize)
            {
                splitContainerForAll.SplitterDistance = splitContainerForAll.Height - 250;
            }
        }

        private void txtSearchCondition_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            // With no current product row there is nothing to copy, and an empty name leaves the
            // clipboard as it was.
            if (dgvOrderProduct.CurrentRow == null)
            {
                return;
            }
            string str = DataConvert.ToString(dgvOrderProduct.CurrentRow.Cells["colProductName"].Value);
            if (!string.IsNullOrEmpty(str))
            {
                Clipboard.SetText(str);
            }
        }

        private void tsPrintInfo_Click(object sender, EventArgs e)
        {
            BatchEditPrintInfo();
        }

        /// <summary>
        /// 批量修改快递配置
        /// </summary>
        private void BatchEditPrintInfo()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                return;
            }

            if (CheckMultSys())
            {
                XtraMessageBox.Show("选择的订单中包含有不同平台的订单，请选择同一平台的订单打印", "操作提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }


            var selectedDictionary = GetSelectCodeAndSysId();
            if (selectedDictionary == null)
            {
                return;
            }


            OrderListPresenter.OnBatchEditPrintInfo(GetSelectCode());
        }

        private Dictionary<int, List<int>> GetSelectCodeAndSysId()
        {
            // The result maps each platform id to the order ids selected for it, scanning rows in
            // grid order.
            Dictionary<int,List<int>> selectedDictionary=new Dictionary<int, List<int>>();
            var values = new List<int>();
            int sysId;
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                if (row.Selected)
                {
                    sysId = DataConvert.ToInt(row.Cells["colSysId"].Value);
                    if (selectedDictionary.ContainsKey(sysId))
                    {
                        selectedDictionary[sysId].Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                    }
                    else
                    {
                        // Only the first platform key gets a new entry here, and it is bound to
                        // the one shared values list. Later ids for that platform go through the
                        // first branch into the same list.
                        values.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                        selectedDictionary.Add(sysId, values);
                    }
                }
            }
            
            // values gets an id only when a platform key is first added, so an empty list means no
            // row was selected; the caller then sees null after the message.
            if (values.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return null;
            }

            return selectedDictionary;
        }

        private void tsSellerRemark_Click(object sender, EventArgs e)
        {
            BatchEditSellerRemark();
        }

        private void BatchEditSellerRemark()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                return;
            }

            if (CheckMultSys())
            {
                XtraMessageBox.Show("选择的订单中包含有不同平台的订单，请选择同一平台的订单打印", "操作提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            var selectedDictionary = GetSelectCodeAndSysId();
            if (selectedDictionary == null)
            {
                return;
            }
            OrderListPresenter.OnBatchEditSellerNote(GetSelectCode());
        }

        private void tsSellerInfo_Click(object sender, EventArgs e)
        {
            BatchEditSenderInfo();
        }

        private void BatchEditSenderInfo()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有废弃订单，请选择未废弃的订单修改。", "操作提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                return;
            }

            if (CheckMultSys())
            {
                XtraMessageBox.Show("选择的订单中包含有不同平台的订单，请选择同一平台的订单打印", "操作提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            IList<int> ids = GetSelectCode();
            if (ids == null)
            {
                return;
            }
            OrderListPresenter.OnBatchEditSalerInfo(ids);
        }

        /// <summary>
        /// 快递单打印状态列更新
        /// </summary>
        public void UpdateDgvLogisticsPrintState(string StrState)
        {
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                // The column check comes after the selection check, and an unselected row or a
                // missing column is skipped without error.
                if (dgvOrderList.Rows[i].Selected && _allColumns.Contains("isLogisticsPrinted"))
                {
                    dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = StrState;
                }
            }
        }

        /// <summary>
        /// 显示列表中选择订单 发货单打印状态列更新模板
        /// </summary>
        public void UpdateDgvDeliveryPrintState(string StrState)
        {
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected && _allColumns.Contains("isDeliveryPrinted"))
                {
                    dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = StrState;
                }
            }
        }

        private void tsbSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            // The stored state is updated first and then, when it was saved, the text in the grid.
            // Both act only on the rows selected at the moment of the click.
            UpdateLogistiscNoOrDeliveryState(true, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("已打印");
        }

        private void tsbSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("未打印");
        }

        private void tsbSetDeliveryPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(true, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("已打印");
        }

        private void tsbSetDeliveryNotPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("未打印");
        }

        private void tsBatchDelete_Click(object sender, EventArgs e)
        {
            IList<int> ids = GetSelectCode();
            if (ids == null)
            {
                return;
            }

            OrderListPresenter.OnBatchDeleteOrder(ids);
        }

        private void btnFollowLogistic_Click(object sender, EventArgs e)
        {
            TabControl.SelectedTabPage = tabExpressQuery;
        }

        /// <summary>
        /// 调用系统默认浏览器打开指定URL。
        /// </summary>
        /// <param name="url"></param>
        public static void OpenUrlUseDefaultBrowser(String url)
        {
            try
            {
                //从注册表中读取默认浏览器可执行文件路径
                string key = @"http\shell\open\command";
                // The command for the http protocol in HKEY_CLASSES_ROOT is usually a quoted
                // program path followed by arguments. Splitting on '"' puts that path at index 1;
                // for example, "\"C:\\b.exe\" -- \"%1\"" gives "C:\\b.exe".
                RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey(key, false);
                if(registryKey != null)
                {
                    Object obj = registryKey.GetValue(null, null);
                    if(obj != null)
                    {
                        string[] strs = obj.ToString().Split('\"');
                        String appPath = string.Empty;
                        if (strs.Length >= 2)
                        {
                            appPath = strs[1];
                            Process.Start(appPath, url);
                            return;
                        }
                    }
                }
                //如果从注册表读取浏览器路径失败，则使用以下方式启动浏览器
                Process.Start(new ProcessStartInfo("IEXPLORE.EXE", url));
            }
            catch (Win32Exception)
            {
                // A Win32Exception means the program could not be started, so the URL is handed to
                // the shell as a last try, and any failure there is ignored.
                try
                {
                    Process.Start(url);
                }
                catch (Exception)
                {

                }
            }
        }

        public OrderAndProductDetailEntity getPreOrderEntity()
        {
            // This returns the field as it is, which may be null if no order has been picked.
            return preOrderEntity;
        }

        /// <summary>
        /// 订单及订单产品详细
        /// </summary>
        /// <param name="orderAndProductDetailEntity">订单信息</param>
        public void LoadOrderAndProductDetails(OrderAndProductDetailEntity orderAndProductDetailEntity)
        {
            // The entity is kept even when billOrder is null, so preOrderEntity always refers to
            // the last order passed in, not the last one shown.
            preOrderEntity = orderAndProductDetailEntity;

            // With no billOrder, no control is touched and the panel keeps showing the previous
            // order.
            if (orderAndProductDetailEntity.billOrder != null)
            {
                // Detail controls are enabled only for waiting-for-payment, paid-not-shipped and
                // shipped orders. Every other state disables them.
                if (orderAndProductDetailEntity.billOrder.State == (int)OrderStateEnum.PaidButNotShipped || orderAndProductDetailEntity.billOrder.State == (int)OrderStateEnum.HaveBeenShipped
                    || orderAndProductDetailEntity.billOrder.State == (int)OrderStateEnum.WaitBuyerPaid)
                {
                    DisableOrEnableDetailControls(true);
                }
                else
                {
                    DisableOrEnableDetailControls(false);
                }
                //买家留言
                txtBuyerMessage.Text = orderAndProductDetailEntity.billOrder.Buyermessage;
                //昵称
                txtBuyerNick.Text = orderAndProductDetailEntity.billOrder.Buyernick;

                var context = new IMContext(orderAndProductDetailEntity.billOrder.Shopid, orderAndProductDetailEntity.billOrder.Buyernick);
                pbIM.Image = context.GetBitmap();
                pbIM.Tag = context;

                //订单编号
                txtOrderCode.Text = orderAndProductDetailEntity.billOrder.Ordercode;
                //交易时间
                txtOrderTime.Text = orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                //卖家备注 
                txtSellerRemark.Text = orderAndProductDetailEntity.billOrder.Orderremark;
               //备注旗帜
                cmbEvolateImage.SelectedValue =orderAndProductDetailEntity.billOrder.Orderremarkflag.ToString();
                //支付方式
                txtPayType.Text = PayTypeGetter.GetOrderStateNameByValue(orderAndProductDetailEntity.billOrder.Payacounttype);
                //支付宝账号
                txtPaypal.Text = orderAndProductDetailEntity.billOrder.Payacount;
                //支付宝交易号
                txtPaypalAccount.Text = orderAndProductDetailEntity.billOrder.Tradecode;
                //店铺名称
                var shopEntity=ToolServer.ShopData.GetShopById(orderAndProductDetailEntity.billOrder.Shopid);
                // If the shop id is not found, txtEmail is not cleared and keeps the previous
                // order's shop name.
                if (shopEntity != null)
                {
                    txtEmail.Text =shopEntity.Name;
                }
                //总计费用
                txtTotalPrice.Text = orderAndProductDetailEntity.billOrder.Totalfee.ToString();
                //邮费费用
                txtPostFee.Text = orderAndProductDetailEntity.billOrder.Postfee.ToString();
                //应付金额
                txtPayTotalPrice.Text = orderAndProductDetailEntity.billOrder.Payment.ToString();
                //配送方式
                _expressCompany = orderAndProductDetailEntity.billOrder.Logisticscompany;
                // SelectedValue is set from the id as a string, so the combo's value member must
                // hold string ids for the match to work.
                cmbExpressCompany.SelectedValue = orderAndProductDetailEntity.billOrder.Logisticscompanyid.ToString();
                var shipCompanyEntity = ToolServer.BaseData.GetShipCompanyById(orderAndProductDetailEntity.billOrder.Logisticscompanyid);
                // The tracking-page button is usable only when the ship company is known and has a
                // URL. Its Tag carries that URL, or an empty string otherwise.
                if (shipCompanyEntity != null && !string.IsNullOrEmpty(shipCompanyEntity.Url))
                {
                    btnGotoPageSearch.Enabled = true;
                    btnGotoPageSearch.Tag = shipCompanyEntity.Url;
                }
                else
                {
                    btnGotoPageSearch.Enabled = false;
                    btnGotoPageSearch.Tag = string.Empty;
                }

                // The company id is stored next to _expressCompany so later handlers can use both
                // the name and the id of this order's carrier.
                _expressCompanyId = orderAndProductDetailEntity.billOrder.Logisticscompanyid;
                //获取物流状态
                if (!string.IsNullOrEmpty(orderAndProductDetailEntity.billOrder.Logisticsno))
                {
                    btnRefresh.Enabled = true;
                }
                else
                {
                    btnRefresh.Enabled = false;
                }
                //物流号
                txtlogisticsNo.Text = orderAndProductDetailEntity.billOrder.Logisticsno;
                // This checks the text box after assignment. A null Logisticsno becomes an empty
                // Text, so this matches the check above.
                if ( !string.IsNullOrEmpty(txtlogisticsNo.Text))
                {
                    btnFollowLogistic.Enabled = true;
                }
                else
                {
                    btnFollowLogistic.Enabled = false;
                }
                //收货人
                txtReceiver.Text = orderAndProductDetailEntity.billOrder.Receivername;
                //移动电话
                txtCellPhone.Text = orderAndProductDetailEntity.billOrder.Receivermobile;
                //收货地区:省/市/区
                txtCity.Text = orderAndProductDetailEntity.billOrder.Receiverdistrict;
                // Tag keeps the district id next to the displayed district text.
                txtCity.Tag = orderAndProductDetailEntity.billOrder.Receiverdistrictid;
                //收货地址
                txtStreetAddress.Text = orderAndProductDetailEntity.billOrder.Receiverstreetaddress;
                //固定电话
                txtPhone.Text = orderAndProductDetailEntity.billOrder.Receiverphone;
                //邮政编码
                txtZipCode.Text = orderAndProductDetailEntity.billOrder.Receiverzip;
                //公司名称
                txtCompany.Text = orderAndProductDetailEntity.billOrder.Sellercompany;
                //发票抬头 
                txtInvoiceHead.Text = orderAndProductDetailEntity.billOrder.Invoicename;
                //发票类型
                txtInvoiceType.Text = orderAndProductDetailEntity.billOrder.Buyerselectedinvoicecategory;
                //自定义项1
                txtCustomer_1.Text = orderAndProductDetailEntity.billOrder.Buyercustom1;
                //自定义项2
                txtCustomer_2.Text = orderAndProductDetailEntity.billOrder.Buyercustom2;
                //自定义项3
                txtCustomer_3.Text = orderAndProductDetailEntity.billOrder.Buyercustom3;
                Bill_LogisticsNoCount logisticsNoCount = OrderListPresenter.GetLogisticsNoCountByOrderCode(orderAndProductDetailEntity.billOrder.Ordercode);
                txtSplitCode.Text = logisticsNoCount != null ? logisticsNoCount.LogisticsNo : "";
                //订单产品列表
                if (orderAndProductDetailEntity.billOrderProductList != null)
                {
                    // Products are loaded only when the list is not null. A null list leaves the
                    // previous product rows in the grid.
                    LoadProductList(orderAndProductDetailEntity.billOrderProductList, orderAndProductDetailEntity.billOrder.Shopid);
                }
                
            }
        }

        private bool IsWebImage(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                if (url.ToLower().IndexOf("http://") >= 0 || url.ToLower().IndexOf("ftp://") >= 0 || url.ToLower().IndexOf("https://") >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs when a download started in LoadProductList finishes. UserState holds the row index
        /// and the row passed at start.
        /// </summary>
        private void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                // Failed or cancelled downloads leave the image cell empty.
                if (e.Error == null && !e.Cancelled)
                {
                    var state = (Tuple<int, DataGridViewRow>)e.UserState;
                    var index = state.Item1;
                    // The grid may have been cleared and refilled with fewer rows before the
                    // download ended, so the index is checked against the current row count.
                    if (index < dgvOrderProduct.Rows.Count && dgvOrderProduct.Rows[index] == state.Item2)
                    {
                        var row = dgvOrderProduct.Rows[index];
                        // Raw downloaded bytes go into the cell, the same form as the local-file
                        // branch uses.
                        row.Cells["lblImage"].Value = e.Result;
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 加载订单产品列表
        /// </summary>
        /// <param name="orderProductList">订单产品列表</param>
        /// <param name="shopId">订单所属店铺</param>
        private void LoadProductList(IList<Bill_orderProduct> orderProductList, int shopId)
        {
            int newRowIndex = -1;
            // Rows from the previous order are removed first, so row indexes start at 0 and line
            // up with the product order.
            dgvOrderProduct.Rows.Clear();
            foreach (var product in orderProductList)
            {
                newRowIndex = dgvOrderProduct.Rows.Add();
                var newRow = this.dgvOrderProduct.Rows[newRowIndex];
                // Rows are made 40 pixels tall so the product picture has room.
                newRow.Height = 40;
                newRow.Cells["colId"].Value = product.Id;
                newRow.Cells["colShopId"].Value = shopId;
                newRow.Cells["colOnlineKey"].Value = product.Productonlinekey;
                newRow.Cells["bill_orderId"].Value = product.Bill_order_id;
                newRow.Cells["productState"].Value = OrderProductGetter.GetOrderProductStatusByState(product.Productstate);
               
                #region 加载网络图片
                // Products with no photo get no picture and no download.
                if (!string.IsNullOrEmpty(product.Photo))
                {
                    if (IsWebImage(product.Photo))
                    {
                        //下载图片
                        using (WebClient wc = new WebClient())
                        {
                            wc.DownloadDataCompleted += wc_DownloadDataCompleted;
                            // The new row's index and the row travel as UserState so the completion
                            // handler knows which row to fill.
                            wc.DownloadDataAsync(new Uri(product.Photo), Tuple.Create(newRowIndex, newRow));
                        }
                    }
                    else
                    {
                        //加载本地图片
                        var photoList = product.Photo.Split(new char[] { '|' });
                        if (photoList.Length > 0 && !string.IsNullOrEmpty(photoList[0]))
                        {
                            // The path is joined to the application directory by plain
                            // concatenation, so the stored value must carry any needed separator.
                            var localPath = AppConfig.CurrentDomainDirectory + photoList[0];
                            // A missing local file is skipped silently and the cell stays empty.
                            if (File.Exists(localPath))
                            {
                                newRow.Cells["lblImage"].Value = File.ReadAllBytes(localPath);
                            }
                        }
                    }
                }
                #endregion

                newRow.Cells["colProductName"].Value = product.Productname;
                newRow.Cells["colProductShortName"].Value = product.Shorttitle;
                newRow.Cells["colSellProp"].Value = product.Productsellproperty;
                newRow.Cells["colProductCode"].Value = product.Outercode;
                newRow.Cells["colPrice"].Value = product.Price;
                newRow.Cells["colNums"].Value = product.Nums;
                newRow.Cells["colPreferential"].Value = product.Adjustfee;
                newRow.Cells["colTotalPrice"].Value = product.Totalprice;
                newRow.Cells["colRefoundState"].Value = RefundStateGetter.GetRefundStateNameByState(product.Refundstate);
            }
            // New rows can come up selected. Clearing the first one shows the list with no
            // highlight.
            if (dgvOrderProduct.SelectedRows.Count > 0)
            {
                dgvOrderProduct.SelectedRows[0].Selected = false;//选中无颜色
            }
        }

        /// <summary>
        /// 评价状况
        /// </summary>
        /// <param name="appraiseState">评价状况</param>
        /// <returns>评价状况转换后的内容</returns>
        string GetAppraisestateString(int appraiseState)
        {
            string appraiseStateString = string.Empty;
            switch (appraiseState)
            {
                case 0:
                    appraiseStateString = "双方未评";
                    break;
                case 1:
                    appraiseStateString = "买家已评";
                    break;
                case 2:
                    appraiseStateString = "卖家已评";
                    break;
                case 3:
                    appraiseStateString = "双方已评";
                    break;
                // Any unknown value is shown the same as 0, "双方未评".
                default:
                    appraiseStateString = "双方未评";
                    break;
            }
            return appraiseStateString;
        }

        /// <summary>
        /// 得到发货状态
        /// </summary>
        /// <param name="state">订单状态</param>
        /// <returns>订状态转换后的内容</returns>
        string GetSendGoodStateString(int state)
        {
            string sendGoodState = string.Empty;
            // Only states 1 and 2 give text. Every other state, listed or not, returns an empty
            // string.
            switch (state)
            {
                case 0://买家备付款
                    sendGoodState = "";
                    break;
                case 1://已付款,但没发货
                    sendGoodState = "未发货";
                    break;
                case 2://卖家已发货
                    sendGoodState = "已发货";
                    break;
                case 3://已付款待确认(货到付款)
                    sendGoodState = "";
                    break;
                case 4://订单完成
                    sendGoodState = "";
                    break;
                case 5://订单关闭
                    sendGoodState = "";
                    break;
            }
            return sendGoodState;
        }

        /// <summary>
        /// 得到旗帜状态
        /// </summary>
        /// <param name="remarkState">旗帜状状态</param>
        /// <returns></returns>
        Image GetRemarkImageByState(int remarkState)
        {
            Image image = null;
            // Flags outside 0 to 5 return null, so the cell shows no image.
            switch (remarkState)
            {
                case 0://红色(白色)
                    image = Resources.备注_0;
                    break;
                case 1://黄色
                    image = Resources.备注_1;
                    break;
                case 2://绿色
                    image = Resources.备注_2;
                    break;
                case 3://紫色
                    image = Resources.备注_3;
                    break;
                case 4://蓝色
                    image = Resources.备注_4;
                    break;
                case 5://灰色
                    image = Resources.备注_5;
                    break;
            }
            return image;
        }

        /// <summary>
        /// 载入列表视图放格
        /// </summary>
        /// <param name="billGridColumnList">表格放格列表</param>
        /// <param name="billColumnList">订单列</param>
        public void LoadOrderListGridColumns(IList<Bill_gridColumn> billGridColumnList, IList<Bill_column> billColumnList)
        {
           
            // The shop list is reloaded here. BatchEditRefresh reads _shopList, so this must run
            // before it.
            _shopList = OrderListPresenter.GetAllShop();
            if (dgvOrderList.Rows.Count > 0)
            {
                dgvOrderList.Rows.Clear();
            }
            _allColumns.Clear();

            // Columns are removed from last to first so each RemoveAt leaves the indexes still to
            // be visited unchanged. Frozen columns are kept.
            for (var i = dgvOrderList.Columns.Count - 1; i > -1; i--)//倒序移除
            {
                if (dgvOrderList.Columns[i].Frozen)
                {
                    continue;
                }
                dgvOrderList.Columns.RemoveAt(i);
            }
            _allColumns.Clear();
            // Find is a List method, so billColumnList must be a List<Bill_column>.
            var billColumnSource = billColumnList as List<Bill_column>;
            Bill_column column = null;
            // With no saved grid columns, only the frozen columns remain.
            if (billGridColumnList.Count > 0)
            {
                foreach (var gridColumn in billGridColumnList)
                {
                    // Every configured code is recorded, including ones with no width.
                    // BatchEditRefresh uses this set to decide which cells exist.
                    _allColumns.Add(gridColumn.Columncode);
                    column = billColumnSource.Find(p => { return p.Columncode == gridColumn.Columncode; });
                    // A saved width is applied only when it is positive. Otherwise the column
                    // keeps the grid's default width.
                    if (column != null && column.Width > 0)
                    {
                        dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
                        {
                            Name = gridColumn.Columncode,
                            HeaderText = gridColumn.Columnname,
                            Visible = true,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                            Width = column.Width,
                            SortMode = DataGridViewColumnSortMode.Automatic
                        });
                    }
                    else
                    {
                        dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
                        {
                            Name = gridColumn.Columncode,
                            HeaderText = gridColumn.Columnname,
                            Visible = true,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                            SortMode = DataGridViewColumnSortMode.Automatic
                        });
                    }
                }
            }
        }

        /// <summary>
        /// 批量删除刷新
        /// </summary>
        /// <param name="orderIds">订单列表ids</param>
        public void BatchDeleteRefresh(IList<int> orderIds)//删除刷新
        {
            // Matching rows are collected first because removing them while looping over Rows
            // would change the collection being enumerated.
            List<DataGridViewRow> removeRows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                int orderId = Renrafen.CommonUtil.DataConvert.ToInt(row.Cells["colOrderId"].Value);
                // Rows whose order id is not in orderIds stay. Ids in the list with no row are
                // ignored.
                if (orderIds.Contains(orderId))
                {
                    removeRows.Add(row);
                }
            }
            foreach (var r in removeRows)
            {
                dgvOrderList.Rows.Remove(r);
            }
            dgvOrderList.SortRowHeaderIndex();
        }

        /// <summary>
        /// 批量编辑刷新
        /// </summary>
        /// <param name="billOrderList">订单列表</param>
        public void BatchEditRefresh(IList<Bill_order> billOrderList)//批量编辑刷新
        {
            // Only a List<Bill_order> is handled. Any other IList, or null, returns without
            // changing the grid.
            var source = billOrderList as List<Bill_order>;
            if (source == null)
            {
                return;
            }
            Sys_shop shop = null;
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                var id = Renrafen.CommonUtil.DataConvert.ToInt(row.Cells["colOrderId"].Value);
                
                // Rows with no matching order in the batch are left unchanged.
                var order = source.Find(p => { return p.Id == id; });
                if (order != null)
                {
                    // _shopList must be a List<Sys_shop>, filled by LoadOrderListGridColumns.
                    shop = (_shopList as List<Sys_shop>).Find(p => { return p.Id == order.Shopid; });

                    row.Cells["colSate"].Value = order.State;
                    row.Cells["colAppraiseState"].Value = order.Appraisestate;
                    row.Cells["isDelete"].Value = order.Isdelete;
                    row.Cells["colbuyerNick"].Value = order.Buyernick;
                    row.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
                    row.Cells["colremark"].ToolTipText = order.Orderremark;

                    // If the shop is not found, the row keeps its old system, icon and shop name.
                    if (shop != null)
                    {
                        row.Cells["colSysId"].Value = shop.Sysid;
                        row.Cells["colSysType"].Value = ToolServer.GetSysImg(shop.Sysid);
                        row.Cells["colShop"].Value = shop.Name;
                    }
                    
                    row.Cells["collogisticsNo"].Value = order.Logisticsno;
                    row.Cells["colOrderShopId"].Value = order.Shopid;
                    // Configurable columns are written only when present in _allColumns. Using a
                    // name that is not a column would fail on row.Cells.
                    if (_allColumns.Contains("buyerNick"))
                    {
                        row.Cells["buyerNick"].Value = order.Buyernick;
                    }
                    if (_allColumns.Contains("receiverPhone"))
                    {
                        row.Cells["receiverPhone"].Value = order.Receiverphone;
                    }
                    if (_allColumns.Contains("receiverMobile"))
                    {
                        row.Cells["receiverMobile"].Value = order.Receivermobile;
                    }
                    if (_allColumns.Contains("payAcount"))
                    {
                        row.Cells["payAcount"].Value = order.Payacount;
                    }
                    if (_allColumns.Contains("deliveryPrintTime"))
                    {
                        row.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        row.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("logisticsPrintTime"))
                    {
                        row.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        row.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        row.Cells["isBillOfLoadingPrinted"].Value = order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("logisticsPrinter"))
                    {
                        row.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                    }
                    if (_allColumns.Contains("logisticsCompany"))
                    {
                        row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                    }
                    if (_allColumns.Contains("logisticsNo"))
                    {
                        // Orders marked NoLogistics show fixed text instead of their logistics
                        // number.
                        if (order.Logisticstype != (int)LogisticsTypeEnum.NoLogistics)
                        {
                            row.Cells["logisticsNo"].Value = order.Logisticsno;
                        }
                        else
                        {
                            row.Cells["logisticsNo"].Value = "无需物流";
                        }
                    }
                    if (_allColumns.Contains("receiverStreetAddress"))
                    {
                        row.Cells["receiverStreetAddress"].Value = order.Receiverstreetaddress;
                    }
                    if (_allColumns.Contains("logisticsType"))
                    {
                        row.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);
                    }
                    if (_allColumns.Contains("shippingType"))
                    {
                        row.Cells["shippingType"].Value = ShippingTypeGetter.GetShipingTypeByCode((ShippingTypeEnum)order.Shippingtype);
                    }
                    if (_allColumns.Contains("receiverName"))
                    {
                        row.Cells["receiverName"].Value = order.Receivername;
                    }
                    if (_allColumns.Contains("receiverDistrict"))
                    {
                        row.Cells["receiverDistrict"].Value = order.Receiverdistrict;
                    }
                    if (_allColumns.Contains("receiverZip"))
                    {
                        row.Cells["receiverZip"].Value = order.Receiverzip;
                    }
                    if (_allColumns.Contains("orderRemark"))
                    {
                        row.Cells["orderRemark"].Value = order.Orderremark;
                    }
                    if (_allColumns.Contains("buyerMessage"))
                    {
                        row.Cells["buyerMessage"].Value = order.Buyermessage;
                    }
                    if (_allColumns.Contains("salerCustom1"))
                    {
                        row.Cells["salerCustom1"].Value = order.Salercustom1;
                    }
                    if (_allColumns.Contains("refundState"))
                    {
                        row.Cells["refundState"].Value = RefundStateGetter.GetRefundStateNameByState(order.Refundstate);
                    }
                    if (_allColumns.Contains("deliveryState"))
                    {
                        row.Cells["deliveryState"].Value = GetSendGoodStateString(order.State);
                    }
                    if (_allColumns.Contains("appraiseState"))
                    {
                        row.Cells["appraiseState"].Value = this.GetAppraisestateString(order.Appraisestate);
                    }
                    if (_allColumns.Contains("state"))
                    {
                        row.Cells["state"].Value = OrderStateGetter.GetGetOrderStateByState(order.State);
                    }
                    if (_allColumns.Contains("payAcountType"))
                    {
                        row.Cells["payAcountType"].Value = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                    }
                    if (_allColumns.Contains("tradeCode"))
                    {
                        row.Cells["tradeCode"].Value = order.Tradecode;
                    }
                    if (_allColumns.Contains("receiptTime"))
                    {
                        row.Cells["receiptTime"].Value = order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("payTime"))
                    {
                        row.Cells["payTime"].Value = order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("deliveryTime"))
                    {
                        row.Cells["deliveryTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("totalFee"))
                    {
                        row.Cells["totalFee"].Value = order.Totalfee;
                    }
                    if (_allColumns.Contains("postFee"))
                    {
                        row.Cells["postFee"].Value = order.Postfee;
                    }
                    if (_allColumns.Contains("payment"))
                    {
                        row.Cells["payment"].Value = order.Payment;
                    }
                    if (_allColumns.Contains("nums"))
                    {
                        row.Cells["nums"].Value = order.Nums;
                    }
                    if (_allColumns.Contains("orderCode"))
                    {
                        row.Cells["orderCode"].Value = order.Ordercode;
                    }
                    if (_allColumns.Contains("outerCode"))
                    {
                        row.Cells["outerCode"].Value = order.Outercode;
                    }
                    if (_allColumns.Contains("productName"))
                    {
                        row.Cells["productName"].Value = order.Productname;
                    }
                    if (_allColumns.Contains("TradeTime"))
                    {
                        row.Cells["TradeTime"].Value = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("ppcod"))
                    {
                        row.Cells["ppcod"].Value = order.PPCod;
                    }
                    if (_allColumns.Contains("invoiceName"))
                    {
                        row.Cells["invoiceName"].Value = order.Invoicename;
                    }
                    // Tag is replaced with the edited order so later reads of the row see the new
                    // values.
                    row.Tag = order;
                }
            }
            // The first selected row is deselected and selected again, so the selection stays as
            // it was after the update.
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                var row = dgvOrderList.SelectedRows[0];
                row.Selected = false;//选中无颜色
                row.Selected = true;
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch for the given orders. Each row keeps its Bill_order in
        /// Tag, and the other methods read that Tag back. A null list throws on the Count check. An
        /// empty list leaves the grid cleared, and the detail controls and the save button are not
        /// touched.
        /// </summary>
        public void LoadOrderListGridData(IList<Bill_order> billOrderList)
        {
            if (dgvOrderList.Rows.Count > 0)
            {
                dgvOrderList.Rows.Clear();
            }
            // Above 3000 orders the platform-image and remark-image columns are hidden. The loop
            // below only fills those cells while the column is visible, so large loads skip
            // building one image per row for them. At 3000 or fewer, both columns are shown again.
            if (billOrderList.Count > 3000)
            {
                if (dgvOrderList.Columns["colSysType"].Visible)
                {
                    dgvOrderList.Columns["colSysType"].Visible = false;
                }
                if (dgvOrderList.Columns["colremark"].Visible)
                {
                    dgvOrderList.Columns["colremark"].Visible = false;
                }
            }
            else
            {
                if (!dgvOrderList.Columns["colSysType"].Visible)
                {
                    dgvOrderList.Columns["colSysType"].Visible = true;
                }
                if (!dgvOrderList.Columns["colremark"].Visible)
                {
                    dgvOrderList.Columns["colremark"].Visible = true;
                }
            }
            // The list is kept as given, with no copy made, so later changes to the caller's list
            // show through this field.
            sortingBillOrderList = billOrderList;

            int newRowIndex = 0;
            if (sortingBillOrderList.Count > 0)
            {
                DisableOrEnableDetailControls(true);
                foreach (Bill_order order in sortingBillOrderList)
                {
                    newRowIndex = dgvOrderList.Rows.Add();
                    DataGridViewRow row = dgvOrderList.Rows[newRowIndex];
                    row.Tag = order;
                    // This cast assumes _shopList is a List<Sys_shop>. Any other IList makes the
                    // cast give null, and Find then throws. An order whose shop is not found keeps
                    // its sysid, platform and shop cells empty.
                    Sys_shop shop = (_shopList as List<Sys_shop>).Find(p => p.Id == order.Shopid);
                    // The first two rows' default back colours are recorded before a deleted order
                    // can repaint them. That only holds while row 0 and row 1 are read here ahead
                    // of the LightGray step.
                    if (newRowIndex == 0)
                    {
                        defaultColorForFirst = row.DefaultCellStyle.BackColor;
                    }
                    else if (newRowIndex == 1)
                    {
                        defaultColorForSecond = row.DefaultCellStyle.BackColor;
                    }
                    // Isdelete == 1 marks an abandoned order, and it is shown in grey. The same
                    // value is also written to the hidden isDelete cell, which
                    // DecideOrderContains* reads.
                    if (order.Isdelete == 1)
                    {
                        row.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                    }
                    row.Cells["colOrderId"].Value = order.Id;
                    if (shop != null)
                    {
                        row.Cells["colSysId"].Value = shop.Sysid;
                        if (dgvOrderList.Columns["colSysType"].Visible)
                        {
                            row.Cells["colSysType"].Value = ToolServer.GetSysImg(shop.Sysid);
                        }
                        row.Cells["colShop"].Value = shop.Name;
                    }
                    row.Cells["colSate"].Value = order.State;
                    row.Cells["colAppraiseState"].Value = order.Appraisestate;
                    row.Cells["isDelete"].Value = order.Isdelete;
                    row.Cells["colbuyerNick"].Value = order.Buyernick;
                    row.Cells["collogisticsNo"].Value = order.Logisticsno;
                    row.Cells["colOrderShopId"].Value = order.Shopid;
                    // An unset DateTime formats as "0001-01-01 00:00:00", and the check finds
                    // "0001" in that text and shows an empty cell instead. The match is on the
                    // substring, so any timestamp whose text contains "0001" anywhere is also
                    // blanked, not only the minimum value. The same test is repeated for every
                    // date column below.
                    row.Cells["colSendGoodsTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                            ? ""
                                                            : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    row.Cells["colZxcl"].Value = "在线处理";
                    if (dgvOrderList.Columns["colremark"].Visible)
                    {
                        row.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
                        row.Cells["colremark"].ToolTipText = order.Orderremark;
                    }
                    
                    #region 
                    // Each optional column exists only when _allColumns names it, and its cell is
                    // written only then. Indexing row.Cells with a name the grid lacks would
                    // throw.
                    if (_allColumns.Contains("buyerNick"))
                    {
                        row.Cells["buyerNick"].Value = order.Buyernick;
                    }
                    if (_allColumns.Contains("receiverPhone"))
                    {
                        row.Cells["receiverPhone"].Value = order.Receiverphone;
                    }
                    if (_allColumns.Contains("receiverMobile"))
                    {
                        row.Cells["receiverMobile"].Value = order.Receivermobile;
                    }
                    if (_allColumns.Contains("payAcount"))
                    {
                        row.Cells["payAcount"].Value = order.Payacount;
                    }
                    if (_allColumns.Contains("deliveryPrintTime"))
                    {
                        row.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        row.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        row.Cells["isBillOfLoadingPrinted"].Value = order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("logisticsPrintTime"))
                    {
                        row.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        row.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("logisticsPrinter"))
                    {
                        row.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                    }
                    if (_allColumns.Contains("logisticsCompany"))
                    {
                        row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                    }
                    if (_allColumns.Contains("logisticsNo"))
                    {
                        // Logisticstype 1 shows the fixed text "无需物流" instead of a tracking
                        // number. Only this optional column does that; the hidden collogisticsNo
                        // cell always gets the raw number.
                        if (order.Logisticstype != 1)
                        {
                            row.Cells["logisticsNo"].Value = order.Logisticsno;
                        }
                        else
                        {
                            row.Cells["logisticsNo"].Value = "无需物流";
                        }
                    }
                    if (_allColumns.Contains("receiverStreetAddress"))
                    {
                        row.Cells["receiverStreetAddress"].Value = order.Receiverstreetaddress;
                    }
                    if (_allColumns.Contains("logisticsType"))
                    {
                        row.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);
                    }
                    if (_allColumns.Contains("shippingType"))
                    {
                        // The stored integer is cast straight to ShippingTypeEnum with no range
                        // check, so an unknown code reaches the getter as an undefined enum value.
                        row.Cells["shippingType"].Value = ShippingTypeGetter.GetShipingTypeByCode((ShippingTypeEnum)(order.Shippingtype));
                    }
                    if (_allColumns.Contains("receiverName"))
                    {
                        row.Cells["receiverName"].Value = order.Receivername;
                    }
                    if (_allColumns.Contains("receiverDistrict"))
                    {
                        row.Cells["receiverDistrict"].Value = order.Receiverdistrict;
                    }
                    if (_allColumns.Contains("receiverZip"))
                    {
                        row.Cells["receiverZip"].Value = order.Receiverzip;
                    }
                    if (_allColumns.Contains("orderRemark"))
                    {
                        row.Cells["orderRemark"].Value = order.Orderremark;
                    }
                    if (_allColumns.Contains("buyerMessage"))
                    {
                        row.Cells["buyerMessage"].Value = order.Buyermessage;
                    }
                    if (_allColumns.Contains("salerCustom1"))
                    {
                        row.Cells["salerCustom1"].Value = order.Salercustom1;
                    }
                    if (_allColumns.Contains("refundState"))
                    {
                        row.Cells["refundState"].Value = RefundStateGetter.GetRefundStateNameByState(order.Refundstate);
                    }
                    if (_allColumns.Contains("deliveryState"))
                    {
                        row.Cells["deliveryState"].Value = GetSendGoodStateString(order.State);
                    }
                    if (_allColumns.Contains("appraiseState"))
                    {
                        row.Cells["appraiseState"].Value = GetAppraisestateString(order.Appraisestate);
                    }
                    if (_allColumns.Contains("state"))
                    {
                        row.Cells["state"].Value = OrderStateGetter.GetGetOrderStateByState(order.State);
                    }
                    if (_allColumns.Contains("payAcountType"))
                    {
                        row.Cells["payAcountType"].Value = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                    }
                    if (_allColumns.Contains("tradeCode"))
                    {
                        row.Cells["tradeCode"].Value = order.Tradecode;
                    }
                    if (_allColumns.Contains("receiptTime"))
                    {
                        row.Cells["receiptTime"].Value = order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                           ? ""
                                                           : order.Receipttime.ToString(
                                                               "yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("payTime"))
                    {
                        row.Cells["payTime"].Value = order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                           ? ""
                                                           : order.Paytime.ToString(
                                                               "yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("deliveryTime"))
                    {
                        row.Cells["deliveryTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                           ? ""
                                                           : order.Deliverytime.ToString(
                                                               "yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("totalFee"))
                    {
                        row.Cells["totalFee"].Value = order.Totalfee;
                    }
                    if (_allColumns.Contains("postFee"))
                    {
                        row.Cells["postFee"].Value = order.Postfee;
                    }
                    if (_allColumns.Contains("payment"))
                    {
                        row.Cells["payment"].Value = order.Payment;
                    }
                    if (_allColumns.Contains("nums"))
                    {
                        row.Cells["nums"].Value = order.Nums;
                    }
                    if (_allColumns.Contains("orderCode"))
                    {
                        row.Cells["orderCode"].Value = order.Ordercode;
                    }
                    if (_allColumns.Contains("outerCode"))
                    {
                        row.Cells["outerCode"].Value = order.Outercode;
                    }
                    if (_allColumns.Contains("productName"))
                    {
                        row.Cells["productName"].Value = order.Productname;
                    }
                    if (_allColumns.Contains("TradeTime"))
                    {
                        row.Cells["TradeTime"].Value = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                           ? ""
                                                           : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("ppcod"))
                    {
                        row.Cells["ppcod"].Value = order.PPCod;
                    }
                    if (_allColumns.Contains("invoiceName"))
                    {
                        row.Cells["invoiceName"].Value = order.Invoicename;
                    }
                    #endregion
                }
                // The row headers are numbered only after every row is added, so each row's number
                // matches its final position.
                dgvOrderList.SortRowHeaderIndex();
                // Row 0 exists here because the list was non-empty. Rows.Add tends to leave the
                // first row selected, so this clears that. The save button is then enabled only if
                // some other row is still selected.
                dgvOrderList.Rows[0].Selected = false;
                if (dgvOrderList.SelectedRows.Count > 0)
                {
                    btnSave.Enabled = true;
                }
                else
                {
                    btnSave.Enabled = false;
                }
            }

        }

        /// <summary>
        /// Shows the chosen district name in txtCity and keeps its id in Tag for later reads.
        /// </summary>
        public void SettingDistinct(string distinct, int distinctId)
        {
            txtCity.Text = distinct;
            txtCity.Tag = distinctId;
        }

        /// <summary>
        /// 初始化冻结列
        /// </summary>
        private void InitFrozenColumn()
        {
            // The checkbox column goes in first, and every column below is frozen, so they stay
            // pinned on the left while the optional columns scroll. Hidden columns such as
            // colOrderId, colSysId and isDelete carry row data that handlers read by name.
            dgvOrderList.AddCheckBoxColumn();
            dgvOrderList.CheckBoxColumnVisible = true;
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colOrderId",
                HeaderText = "colOrderId",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colOrderShopId",
                HeaderText = "ShopId",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colSate",
                HeaderText = "OrderSate",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            // the order's rating state, which 批量评价 (BatchEovalute) reads
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colAppraiseState",
                HeaderText = "AppraiseState",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
          
            dgvOrderList.Columns.Add(new DataGridViewLinkColumn()
            {
                Name = "colZxcl",
                HeaderText = "",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Width = 70,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.Automatic
            });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colSysId",
                HeaderText = "sysid",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colbuyerNick",
                HeaderText = "buyerNick",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colSendGoodsTime",
                HeaderText = "colSendGoodsTime",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "collogisticsNo",
                HeaderText = "logisticsNo",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "isDelete",
                HeaderText = "isDelete",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            dgvOrderList.Columns.Add(new DataGridViewImageColumn()
            {
                Name = "colremark",
                HeaderText = "备注",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                Width = 40,
                SortMode = DataGridViewColumnSortMode.Automatic
            });



            dgvOrderList.Columns.Add(new DataGridViewImageColumn()
            {
                Name = "colSysType",
                HeaderText = "平台",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Width = 40,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.Automatic
            });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colShop",
                HeaderText = "网店",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.Automatic
            });
        }

        /// <summary>
        /// 获得选择的订单编号列表
        /// </summary>
        /// <returns></returns>
        private IList<int> GetSelectCode()
        {
            // Returns the ids of the selected rows in grid order. With nothing selected it shows a
            // prompt and returns null, not an empty list, so callers must check for null.
            List<int> codeList = new List<int>();
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                if (row.Selected)
                {
                    codeList.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                }
            }

            if (codeList.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return null;
            }

            return codeList;
        }

        /// <summary>
        /// 获得选择的订单、按排序后的list
        /// </summary>
        /// <param name="isDelivery"></param>
        /// <param name="isLogistics"></param>
        /// <param name="isDelivertAndLogistics"></param>
        /// <param name="billOrderListForNotPrinted"></param>
        /// <returns></returns>
        private IList<Bill_order> GetSelectedOrderWithSort(bool isDelivery, bool isLogistics, bool isDelivertAndLogistics, ref IList<Bill_order> billOrderListForNotPrinted)
        {
            // Orders are collected in current grid order, which is the sorted order, so printing
            // follows what the user sees. The state and printed-shop id are refreshed from the
            // presenter for each order. The orderCode cell must exist, so this relies on the
            // optional orderCode column being present.
            IList<Bill_order> billOrderList = new List<Bill_order>();
            Bill_order order = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string ordercode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    int sysid = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colSysId"].Value);
                    Bill_order billorder = OrderListPresenter.GetBillOrder(ordercode);
                    order = dgvOrderList.Rows[i].Tag as Bill_order;
                    order.State = billorder.State;
                    order.PrintedShopId = billorder.PrintedShopId;
                    // The null check comes after order has already been written to, so a row with
                    // no Bill_order in Tag fails before this test. billorder is also used without
                    // any check.
                    if (order != null)
                    {
                        billOrderList.Add(order);
                        // The branches are exclusive, so at most one flag decides whether an order
                        // counts as unprinted. For the combined mode, the order is added only if
                        // neither the delivery slip nor the logistics slip has been printed.
                        // billOrderListForNotPrinted must already be a list when passed in.
                        if (isDelivery && !DataConvert.ToBoolean(order.Isdeliveryprinted))
                        {
                            billOrderListForNotPrinted.Add(order);
                        }
                        else if (isLogistics && !DataConvert.ToBoolean(order.Islogisticsprinted))
                        {
                            billOrderListForNotPrinted.Add(order);
                        }
                        else if (isDelivertAndLogistics && (!DataConvert.ToBoolean(order.Islogisticsprinted)) && (!DataConvert.ToBoolean(order.Isdeliveryprinted)))
                        {
                            billOrderListForNotPrinted.Add(order);
                        }
                    }
                }
            }
            return billOrderList;
        }

        /// <summary>
        /// Passing true makes the detail editors editable, and false locks them. Text boxes switch
        /// ReadOnly while the combos and buttons switch Enabled.
        /// </summary>
        private void DisableOrEnableDetailControls(bool enbale)
        {
            txtSellerRemark.Properties.ReadOnly = !enbale;
            cmbEvolateImage.Enabled = enbale;
            cmbExpressCompany.Enabled = enbale;
            txtlogisticsNo.Properties.ReadOnly = !enbale;
            txtReceiver.Properties.ReadOnly = !enbale;
            txtCellPhone.Properties.ReadOnly = !enbale;
            btnSettingCity.Enabled = enbale;
            txtStreetAddress.Properties.ReadOnly = !enbale;
            txtPhone.Properties.ReadOnly = !enbale;
            txtZipCode.Properties.ReadOnly = !enbale;
            txtCompany.Properties.ReadOnly = !enbale;
            txtInvoiceHead.Properties.ReadOnly = !enbale;
            txtInvoiceType.Properties.ReadOnly = !enbale;
            txtCustomer_1.Properties.ReadOnly = !enbale;
            txtCustomer_2.Properties.ReadOnly = !enbale;
            txtCustomer_3.Properties.ReadOnly = !enbale;
        }

        /// <summary>
        /// 刷新有效订单列表：作废的订单离开所有订单以外的列表
        /// </summary>
        public void RefreshUserfulOrderList(IList<int> codeList)
        {
            if (cmbOrderState.SelectedValue.ToString() != "-1")
            {
                BatchDeleteRefresh(codeList);
                // the grid selects the next row once the clicked one leaves, and the caller then marks the selected rows abandoned
                dgvOrderList.ClearSelection();
            }
        }

        /// <summary>
        /// 刷新作废订单列表：恢复的订单离开作废订单的列表（"5", as the first commit's list takes it)
        /// </summary>
        public void RefreshAbandonOrderList(IList<int> codeList)
        {
            if (cmbOrderState.SelectedValue.ToString() == "5")
            {
                BatchDeleteRefresh(codeList);
            }
        }

        private void btnSearchOutlets_Click(object sender, EventArgs e)
        {
            // The outlet search uses city text followed by street text with no separator, together
            // with the selected express company id.
            string address = txtCity.Text.Trim() + txtStreetAddress.Text.Trim();
            OrderListPresenter.ShowOutletsSearchPage(address,
                                                     DataConvert.ToInt(cmbExpressCompany.SelectedValue));
        }

        /// <summary>
        /// Reads from the first selected row, so it throws if no row is selected. An empty send
        /// time converts to a date that is still formatted and passed on. Tracking is looked up
        /// with _sysId, not the row's colSysId.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            //刷新物流详情
            string LogisticsNO = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
            string acceptTime = DataConvert.ToDateTime(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
            if (!string.IsNullOrEmpty(LogisticsNO))
            {
                LoadPackageOpreationInfo(LogisticsNO, acceptTime);
            }
            else
            {
                ClearPackageOperationInfo();
            }
        }

        private void TabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Tracking loads only when the express tab becomes current and a row is selected. It
            // uses the same rules as btnRefresh_Click.
            if (TabControl.SelectedTabPage == tabExpressQuery && dgvOrderList.SelectedRows.Count > 0)
            {
                string LogisticsNO = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
                string acceptTime = DataConvert.ToDateTime(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
                if (!string.IsNullOrEmpty(LogisticsNO))
                {
                    LoadPackageOpreationInfo(LogisticsNO, acceptTime);
                }
                else
                {
                    ClearPackageOperationInfo();
                }
            }
        }

        /// <summary>
        /// 跳转到相应的平台页面进行查询订单相关信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGotoPageSearch_Click(object sender, EventArgs e)
        {
            // The button's Tag must already hold the page address. A null Tag throws here.
            string url = btnGotoPageSearch.Tag.ToString();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 决定订单中是否包含废弃订单
        /// </summary>
        /// <returns></returns>
        public bool DecideOrderContainsAbandonOrder()
        {
            // True as soon as one selected row has isDelete == 1. An empty selection gives false.
            bool result = false;
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                if (DataConvert.ToInt(row.Cells["isDelete"].Value) == 1)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        ///决定订单中是否包含正常订单
        /// </summary>
        /// <returns></returns>
        public bool DecideOrderContainsNormalOrder()
        {
            // True as soon as one selected row has isDelete == 0. A mixed selection makes both
            // this check and the abandoned check return true.
            bool result = false;
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                if (DataConvert.ToInt(row.Cells["isDelete"].Value) == 0)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        private void pbIM_Click(object sender, EventArgs e)
        {
            PictureBox pb = sender as PictureBox;
            // The picture box Tag must hold an IMContext, or nothing happens.
            IMContext context = pb.Tag as IMContext;
            if (context == null)
            {
                return;
            }
            context.StartIM();
        }

        private void dgvOrderList_CellMouseDown_1(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left clicks on real cells count. Header clicks have index -1 and are ignored.
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (dgvOrderList.Columns[e.ColumnIndex].Name == "colZxcl")
            {
                // The link opens the order of the clicked row.
                string orderid = DataConvert.ToString(dgvOrderList.Rows[e.RowIndex].Cells["orderCode"].Value);
                int sysid = DataConvert.ToInt(dgvOrderList.Rows[e.RowIndex].Cells["colSysId"].Value);
                // Platform 26 needs "#Orders/Detail" after the order code. Every other platform
                // takes the base URL followed directly by the code.
                if (sysid == 26)
                {
                    UrlUtil.OpenUrlUseDefaultBrowser(UrlGetter.GetOrderUrlBySysId(sysid) + orderid + "#Orders/Detail");
                }
                else
                {
                    UrlUtil.OpenUrlUseDefaultBrowser(UrlGetter.GetOrderUrlBySysId(sysid) + orderid);
                }
                
            }
        }

        private void dgvOrderProduct_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            // The platform comes from the selected order row. The product row gives only its
            // online key, which must be non-null.
            int sysid = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSysId"].Value);
            if (dgvOrderProduct.Columns[e.ColumnIndex].Name == "colProductName")
            {
                string productId = dgvOrderProduct.Rows[e.RowIndex].Cells["colOnlineKey"].Value.ToString();
                UrlUtil.OpenUrlUseDefaultBrowser(UrlGetter.GetProductUrlBySysId(sysid, productId));
            }
        }

        private void cmbSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 按照店铺排序
        /// </summary>
        public void sortingByShop()
        {
            // Sorting is skipped if the shop column is absent. The sort is by shop name text in
            // ascending order.
            if (dgvOrderList.Columns["colShop"] == null)
            {
                return;
            }
            dgvOrderList.Sort(dgvOrderList.Columns["colShop"], System.ComponentModel.ListSortDirection.Ascending);
        }

        private void dgvOrderList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            int width = e.Column.Width;
            // The width is stored under the column's HeaderText. Columns that share a header text
            // therefore overwrite each other's saved width. This fires for every width change,
            // including changes made in code.
            string columnname = e.Column.HeaderText;//新增列情况下读不到Name 改用HeaderText
            Bill_column column = new Bill_column();
            column.Columnname = columnname;
            column.Width = width;
            OrderListPresenter.UpdateBillColumn(column);
        }

        private void tsCanDzmdManage_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CanDzmdManage();
        }

        /// <summary>
        /// Prints pick-up slips without the already-printed prompt that tsPrintBillOfLoading_Click
        /// shows. The voided and mixed-platform checks run first, so no slip is sent to the
        /// presenter when either one fails.
        /// </summary>
        private void billToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Voided orders are refused before anything else is looked at, so the user sees this
            // message even when the selection also mixes platforms.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // All slips in one print run must come from the same sales platform. CheckMultSys
            // reads the grid selection directly, not the sorted list built below.
            if (CheckMultSys())
            {
                XtraMessageBox.Show("选择的订单中包含有不同平台的订单，请选择同一平台的订单打印", "操作提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> unPrintedList = new List<Bill_order>();
            // A null list means the selection was rejected and nothing is done. An empty list
            // means nothing usable was selected, and the user is prompted.
            var selectList = GetSelectedOrderWithSort(true, false, false, ref unPrintedList);
            if (selectList != null)
            {
                if (selectList.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                OrderListPresenter.BillOfLoading(selectList);
            }

        }

        private void tsdPrintLogistics_ButtonClick(object sender, EventArgs e)
        {
            BatchPrintLogistics();
        }

        /// <summary>
        /// Returns the orders whose IsBillOfLoadingPrinted is 0, keeping their order. For example,
        /// 5 selected orders with 2 already printed give 3 orders back.
        /// </summary>
        private IList<Bill_order> BillOfLoadingNotPrented(IList<Bill_order> selectList)
        {
            IList<Bill_order> printedList = new List<Bill_order>();
            for (int i = 0; i < selectList.Count; i++)
            {
                if (selectList[i].IsBillOfLoadingPrinted == 0)
                {
                    printedList.Add(selectList[i]);
                }
            }
            return printedList;
        }

        /// <summary>
        /// 打印提货单
        /// </summary>       
        private System.Windows.Forms.ToolStripMenuItem tsBatchSendGoods;
        private System.Windows.Forms.ToolStripMenuItem tsBatchEovalute;

        /// <summary>
        /// 电子面单分享: the share window; 0 back opens the list of this account's shares, else the shares given to it (as the Mengtui list).
        /// </summary>
        private void tsWaybillShare_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter.ShowShareView() == 0)
            {
                OrderListPresenter.ShowShareListView();
            }
            else
            {
                OrderListPresenter.ShowBeSharedView();
            }
        }

        /// <summary>
        /// 打印多个运单号（拆单）: the chosen orders, none voided, to the order module's split print (as the Mengtui list).
        /// </summary>
        private void tsPrintSplitLogistics_Click(object sender, EventArgs e)
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<Bill_order> notPrinted = new List<Bill_order>();
            IList<Bill_order> selected = GetSelectedOrderWithSort(true, false, false, ref notPrinted);
            if (selected == null)
            {
                return;
            }
            if (selected.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            OrderListPresenter.PrintSplitLogistics(selected);
        }

        /// <summary>
        /// 生成供应链Excel (as the JD list, part 105): only 汇通 orders that have a waybill number
        /// </summary>
        private void tsCreateGYLOrder_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要创建的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // message keeps the last failed check across all selected rows.
            string message = string.Empty;
            IList<int> orderIds = new List<int>();
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                if (dgvOrderList.Columns.Contains("logisticsCompany") && !DataConvert.ToString(row.Cells["logisticsCompany"].Value).Contains("汇通"))
                {
                    message = "当前订单中包含有非百世快递的订单，无法创建百世供应链订单！";
                }
                if (string.IsNullOrEmpty(DataConvert.ToString(row.Cells["collogisticsNo"].Value)))
                {
                    message = "当前订单没有运单号，无法创建百世供应链订单！";
                }
                orderIds.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
            }
            if (!string.IsNullOrEmpty(message))
            {
                XtraMessageBox.Show(message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string filePath = OrderListPresenter.CreateBSOrder(orderIds);
            XtraMessageBox.Show(string.IsNullOrEmpty(filePath) ? "创建百世供应链订单成功" : filePath, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 打印货单（发货扫描枪） (as the JD list, part 105): the current row's order in the bottom-sheet dialog, the flag set while it is open
        /// </summary>
        private void tsPrintBottomSheet_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.CurrentRow == null)
            {
                return;
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "true");
            int orderId = DataConvert.ToInt(dgvOrderList.CurrentRow.Cells["colOrderId"].Value.ToString());
            OrderListPresenter.ShowPrintBottomSheetView(OrderListPresenter.GetOrder(orderId));
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");
        }

        /// <summary>
        /// The orders of a ';'-joined group of codes, but for ordercode, that have no delivery print number yet.
        /// </summary>
        private IList<Bill_order> GetUniteBillOrderList(string orderCodes, string ordercode)
        {
            var billOrderList = new List<Bill_order>();
            if (!string.IsNullOrEmpty(orderCodes) && orderCodes.Contains(";"))
            {
                foreach (var code in orderCodes.Trim(';').Split(';'))
                {
                    if (!string.IsNullOrEmpty(code) && ordercode != code)
                    {
                        var billorder = OrderListPresenter.GetBillOrder(code);
                        if (billorder != null && string.IsNullOrEmpty(billorder.Deliveryprintno))
                        {
                            billOrderList.Add(billorder);
                        }
                    }
                }
            }
            return billOrderList;
        }

        /// <summary>
        /// 获取合并的订单 (as the JD list, part 105, before each print): the other waiting orders of the chosen orders' receivers (the
        /// groups of the last 仅显示可合并订单 search, keyed as this tool's presenter keys them: name;mobile;street address) join the
        /// print when the user answers 合并.
        /// </summary>
        private void GetUniteOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            List<Bill_order> notPrinted = (List<Bill_order>)selectedOrdersNotPrented;
            var differentBillOrderList = new List<Bill_order>();
            if (!_isUnite)
            {
                foreach (var order in notPrinted)
                {
                    var key = order.Receivername + ";" + order.Receivermobile + ";" + order.Receiverstreetaddress;
                    if (_dicUnite.ContainsKey(key))
                    {
                        differentBillOrderList.AddRange(GetUniteBillOrderList(_dicUnite[key], order.Ordercode).Where(o => notPrinted.Find(p => p.Id == o.Id) == null));
                    }
                }
            }
            else
            {
                // the selected unprinted orders a receiver: a group with more orders than that holds one not chosen
                var addressAndPhone = notPrinted.GroupBy(o => o.Receivername + ";" + o.Receivermobile + ";" + o.Receiverstreetaddress).ToDictionary(g => g.Key, g => g.Count());
                foreach (var key in addressAndPhone.Keys.Where(k => _dicUnite.ContainsKey(k) && addressAndPhone[k] != _dicUnite[k].Split(';').Length))
                {
                    differentBillOrderList.AddRange(GetUniteBillOrderList(_dicUnite[key], "").Where(o => notPrinted.Find(p => p.Ordercode == o.Ordercode) == null));
                }
            }
            if (differentBillOrderList.Count == 0)
            {
                return;
            }
            DialogResult answer = OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false);
            // after a 仅显示可合并订单 search only 合并 (OK) merges; else any answer but 不合并 (No)
            if (_isUnite ? answer == DialogResult.OK : answer != DialogResult.No)
            {
                foreach (var order in differentBillOrderList)
                {
                    if (notPrinted.Find(p => p.Id == order.Id) == null)
                    {
                        notPrinted.Add(order);
                    }
                    if (((List<Bill_order>)selectedOrders).Find(p => p.Id == order.Id) == null)
                    {
                        selectedOrders.Add(order);
                    }
                }
            }
        }

        private void tsPrintBillOfLoading_Click(object sender, EventArgs e)
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (CheckMultSys())
            {
                XtraMessageBox.Show("选择的订单中包含有不同平台的订单，请选择同一平台的订单打印", "操作提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> unPrintedList = new List<Bill_order>();
            var selectList = GetSelectedOrderWithSort(true, false, false, ref unPrintedList);
            if (selectList != null)
            {
                IList<Bill_order> billOfLoadingNotPrentedList = new List<Bill_order>();
                // The count of unprinted orders is compared with the count of selected orders
                // below. Any difference means at least one slip was printed before.
                billOfLoadingNotPrentedList = BillOfLoadingNotPrented(selectList);
                if (selectList.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else
                {
                    // Reprinting needs an explicit Yes from the user. Choosing No cancels the
                    // whole batch, not just the orders already printed.
                    if (selectList.Count != billOfLoadingNotPrentedList.Count)
                    {
                        if (DialogResult.No ==
                            XtraMessageBox.Show("所选订单包含已打印过提货单的订单，是否继续？", "提示",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                        {
                            return;
                        }
                    }
                    // The printed flags change on the server side, so the orders are fetched again
                    // by their codes to show the new state.
                    OrderListPresenter.BillOfLoading(selectList);
                    IList<string> OrderCodesList = new List<string>();
                    foreach (Bill_order item in selectList)
                    {
                        OrderCodesList.Add(item.Ordercode);
                    }
                    var NewSelectList = OrderListPresenter.GetOrderListByOrderCodes(OrderCodesList);
                    // Every grid row is checked against every refreshed order by id, so the cost
                    // is rows times orders. Only the isBillOfLoadingPrinted cell is rewritten, and
                    // only when that column is among _allColumns.
                    for (int index = 0; index < dgvOrderList.Rows.Count; index++)
                    {
                        foreach (var item in NewSelectList)
                        {
                            var orderId = DataConvert.ToInt(dgvOrderList.Rows[index].Cells["colOrderId"].Value);
                            if ((orderId == item.Id) && _allColumns.Contains("isBillOfLoadingPrinted"))
                            {
                                dgvOrderList.Rows[index].Cells["isBillOfLoadingPrinted"].Value = item.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 取消电子面单单号
        /// </summary>
        private void tsCancelWaybillCode_Click(object sender, EventArgs e)
        {
            IList<Bill_order> unPrintedList = new List<Bill_order>();
            // The waybill actions pass a different flag combination to GetSelectedOrderWithSort
            // than the printing actions do.
            var selectList = GetSelectedOrderWithSort(false, true, false, ref unPrintedList);
            if (selectList == null || !CanCancelWaybill(selectList) || !ConfirmCancelWaybill()) return;

            // When no user setting exists, the value defaults to "ByShop". Any other value sends
            // the cancel through TMSDisCard.
            var type = ToolServer.ConfigData.GetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByShop");
            if ("ByShop" == type)
            {
                OrderListPresenter.Cancel(selectList);
            }
            else
            {
                OrderListPresenter.TMSDisCard(selectList);
            }
        }

        /// <summary>
        /// 回收拼多多单号 (as the Mengtui list, part 232): the Pinduoduo or not-Pinduoduo account the tool's 快递单模板 window keeps
        /// </summary>
        private void tsCancelPddWaybillCode_Click(object sender, EventArgs e)
        {
            IList<Bill_order> unPrintedList = new List<Bill_order>();
            var selectList = GetSelectedOrderWithSort(false, true, false, ref unPrintedList);
            if (selectList == null || !CanCancelWaybill(selectList)) return;
            var type = ToolServer.ConfigData.GetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByShop");
            OrderListPresenter.PddWaybillDisCard(selectList, "ByNotPDD" == type);
        }

        /// <summary>
        /// 回收抖音单号 (as the Douyin list, part 223)
        /// </summary>
        private void tsCancelDYWaybillCode_Click(object sender, EventArgs e)
        {
            IList<Bill_order> unPrintedList = new List<Bill_order>();
            var selectList = GetSelectedOrderWithSort(false, true, false, ref unPrintedList);
            if (selectList == null || selectList.Count == 0)
            {
                XtraMessageBox.Show("请先选择要回收的电子面单！");
                return;
            }
            if (!CanCancelWaybill(selectList) || !ConfirmCancelWaybill()) return;
            OrderListPresenter.CancelDYWaybill(selectList);
        }

        /// <summary>
        /// Every order must have a waybill number printed on an e-waybill (a PrintedShopId that is not an empty string), and none
        /// a template whose name contains "网点账号" (those have a cancel of their own); else the first failing rule is told.
        /// </summary>
        private bool CanCancelWaybill(IList<Bill_order> selectList)
        {
            string message = null;
            if (selectList.Any(o => string.IsNullOrEmpty(o.Logisticsno)))
            {
                message = "已选中订单中有未打印电子面单的，不能进行电子面单取消操作！";
            }
            else if (selectList.Any(o => string.IsNullOrEmpty(o.PrintedShopId.ToString())))
            {
                message = "已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！";
            }
            else if (selectList.Any(o => o.Logisticsprinttmpname.Contains("网点账号")))
            {
                message = "已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！";
            }
            if (message != null)
            {
                XtraMessageBox.Show(message);
            }
            return message == null;
        }

        /// <summary>
        /// The prompt warns that cancellations are limited in number. Once the limit is reached, cancelling is no longer possible.
        /// </summary>
        private static bool ConfirmCancelWaybill()
        {
            return XtraMessageBox.Show("取消的电子面单号次数达到限制时将不再能进行取消" + Environment.NewLine + "确定要取消已选中订单的电子面单号吗？",
                "操作提示", MessageBoxButtons.OKCancel) != DialogResult.Cancel;
        }

        public void ShowErrorMsg(string msg)
        {
            XtraMessageBox.Show(msg);
        }

        /// <summary>
        /// 设置默认省份
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsDefaultProvince_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowDefaultProvince();
        }

        /// <summary>
        /// 重新获取电子面单号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsGetNewWaybillCode_Click(object sender, EventArgs e)
        {
            bool allHaveLogisticsNo = true;
            bool cancelPrintFalg = false;
            bool selectedKDN = false;
            IList<Bill_order> unPrintedList = new List<Bill_order>();
            var selectList = GetSelectedOrderWithSort(false, true, false, ref unPrintedList);
            if (selectList == null) return;

            // This is worked out first on purpose. Unlike the cancel action, template names
            // containing "网点账号" are allowed here, and they force the shop/branch route further
            // down.
            foreach (Bill_order temObj in selectList)
            {
                if (temObj.Logisticsprinttmpname.Contains("网点账号"))
                {
                    selectedKDN = true;
                    break;
                }
            }

            foreach (Bill_order item in selectList)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    allHaveLogisticsNo = false;
                    break;
                }
                else
                {
                    allHaveLogisticsNo = true;
                }
            }
            if (!allHaveLogisticsNo)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单重新获取单号操作！");
                return;
            }

            foreach (Bill_order item in selectList)
            {
                if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                {
                    cancelPrintFalg = true;
                    break;
                }
                else
                {
                    cancelPrintFalg = false;
                }
            }
            if (cancelPrintFalg)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单重新获取单号操作！");
                return;
            }

            var dialog = XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？",
                "操作提示", MessageBoxButtons.OKCancel);
            if (dialog == DialogResult.Cancel)
            {
                return;
            }
            // The waybill source of the tool's 快递单模板 window (ZYCaiNiaoPrintType); a branch template ("网点账号") takes the
            // shop/branch route whatever it is.
            var type = ToolServer.ConfigData.GetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByShop");

            // 按照店铺模式或网点账号打印进行面单操作
            if ("ByShop" == type || "ByKdn" == type || selectedKDN)
            {
                OrderListPresenter.GetNewDzmdCode(selectList);
            }
            //按照账号模式打印进行面单操作
            else if ("ByAccount" == type)
            {
                OrderListPresenter.TMSNewWaybillGet(selectList);
            }
            else if ("ByPDD" == type || "ByNotPDD" == type)
            {
                OrderListPresenter.PddWaybillNewGet(selectList, "ByNotPDD" == type);
            }
            else if ("ByJdAlpha" == type)
            {
                OrderListPresenter.GetNewAlphaDzmdCode(selectList);
            }
            else if ("ByMELLEDOR" == type)
            {
                OrderListPresenter.MELLEDORNewWaybillGet(selectList);
            }
        }

        /// <summary>
        /// 设置电子面单账户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSetDzmdAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ModifyKdInfo();
        }

        /// <summary>
        /// 回收单号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsCancelMailNo_Click(object sender, EventArgs e)
        {
            bool allHaveLogisticsNo = true;
            bool cancelPrintFalg = false;
            // This flag starts as true and means the batch is allowed. Any template naming one of
            // the two carriers in the check below clears it, and the batch is refused.
            bool selectedKDN = true;
            IList<Bill_order> unPrintedList = new List<Bill_order>();
            var selectList = GetSelectedOrderWithSort(false, true, false, ref unPrintedList);
            if (selectList == null) return;
            foreach (Bill_order item in selectList)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    allHaveLogisticsNo = false;
                    break;
                }
                else
                {
                    allHaveLogisticsNo = true;
                }
            }
            if (!allHaveLogisticsNo)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }

            foreach (Bill_order item in selectList)
            {
                if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                {
                    cancelPrintFalg = true;
                    break;
                }
                else
                {
                    cancelPrintFalg = false;
                }
            }
            if (cancelPrintFalg)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }

            foreach (Bill_order temObj in selectList)
            {
                // Recycling is refused for templates of the two carriers named in this check, as
                // the message below explains.
                if (temObj.Logisticsprinttmpname.Contains("中通") || temObj.Logisticsprinttmpname.Contains("顺丰"))
                {
                    selectedKDN = false;
                    break;
                }
            }
            if (!selectedKDN)
            {
                XtraMessageBox.Show("已选订单中包含有中通或顺丰网点打印的订单（中通和顺丰网点暂不支持回收单号操作），请重新选择！");
                return;
            }

            var dialog = XtraMessageBox.Show("确定要取消已选中订单的电子面单号吗？",
                               "操作提示", MessageBoxButtons.OKCancel);
            if (dialog == DialogResult.Cancel)
            {
                return;
            }

            OrderListPresenter.CancelMailNo(selectList);
        }

        /// <summary>
        /// Exports the selected rows grouped by sales platform id. For example, rows (sys 1, order
        /// 10), (sys 2, order 11) and (sys 1, order 12) give {1: [10, 12], 2: [11]}.
        /// </summary>
        private void tsdExport_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", @"提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                    MessageBoxDefaultButton.Button1);
                return;
            }
            IList<int> tList = new List<int>();
            IList<int> sysList = new List<int>();
            IList<DataGridViewRow> dicPList = new List<DataGridViewRow>();
            Dictionary<int, IList<int>> dicList = new Dictionary<int, IList<int>>();
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                // Each platform id is collected once, so the Add to dicList below never sees the
                // same key twice.
                int sysid = DataConvert.ToInt(row.Cells["colSysId"].Value);
                if (sysList.Contains(sysid) == false)
                {
                    sysList.Add(sysid);
                }
            }
            foreach (int item in sysList)
            {
                // A new list is needed for each platform. Reusing one list would make every
                // dictionary entry point to the same ids.
                tList = new List<int>();
                foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
                {
                    int sysid = DataConvert.ToInt(row.Cells["colSysId"].Value);
                    if (item == sysid)
                    {
                        tList.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                    }
                }

                dicList.Add(item, tList);
            }



            OrderListPresenter.ShowExportView(GetSelectCode());
        }

        /// <summary>
        /// 检查是否包含多个平台的订单
        /// </summary>
        /// <returns></returns>
        private bool CheckMultSys()
        {
            bool isMultiSys = false;
            var sysId = 0;
            var firstSelected = true;
            for (int index = 0; index < dgvOrderList.Rows.Count; index++)
            {
                if (dgvOrderList.Rows[index].Selected)
                {
                    if (firstSelected)
                    {
                        sysId = DataConvert.ToInt(dgvOrderList.Rows[index].Cells["colSysId"].Value);
                        firstSelected = false;
                    }
                    var temSysId = DataConvert.ToInt(dgvOrderList.Rows[index].Cells["colSysId"].Value);
                    if (sysId != temSysId)
                    {
                        isMultiSys = true;
                        break;
                    }
                    sysId = temSysId;
                }
            }
            return isMultiSys;
        }

        /// <summary>
        /// Opens a chat with a buyer. The chat tool is chosen by the sales platform of the shop the
        /// order belongs to.
        /// </summary>
        public class IMContext
        {
            private readonly string im;
            private readonly int sysId;

            public IMContext(int shopid, string imAccount)
            {
                im = imAccount;
                // If the shop is not found, sysId stays 0, so the icon is blank and StartIM does
                // nothing.
                var shop = ToolServer.ShopData.GetShopById(shopid);
                if (shop != null)
                    sysId = shop.Sysid;
            }

            /// <summary>
            /// Only sysId 1 and 2 have an icon. Every other value gets a 1×1 bitmap, so the cell
            /// still has an image to draw.
            /// </summary>
            public System.Drawing.Bitmap GetBitmap()
            {
                switch (sysId)
                {
                    case 1:
                        return Properties.Resources.ww;
                    case 2:
                        return Properties.Resources.qq;
                    case 3:
                        return new System.Drawing.Bitmap(1, 1);
                    default:
                        return new System.Drawing.Bitmap(1, 1);
                }
            }

            /// <summary>
            /// Only sysId 1 and 2 have an address template. For any other value url stays null and
            /// the method returns without showing a message.
            /// </summary>
            public void StartIM()
            {
                try
                {
                    string url = null;
                    switch (sysId)
                    {
                        case 1:
                            url = "http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";
                            break;
                        case 2:
                            url = "tencent://Message/?Uin={u}&websiteName=q-zone.qq.com&Menu=yes";
                            break;
                        case 3:
                            {
                                break;
                            }
                    }
                    if (url == null)
                    {
                        return;
                    }
                    else
                    {
                        // "{u}" in the template is replaced by the IM account as given, with no
                        // encoding.
                        url = url.Replace("{u}", im);
                        OpenUrlUseDefaultBrowser(url);
                    }
                }
                catch (Exception)
                {
                    // Any failure while opening the address is shown to the user as a hint to
                    // install the chat program for that platform, not as an error.
                    string str05 = "启动IM工具失败，请确认您已经安装了相关IM程序。";
                    if (sysId == 1)
                        str05 = "启动阿里旺旺失败，请确认您已经安装了阿里旺旺程序。";
                    else if (sysId == 2)
                        str05 = "启动QQ失败，请确认您已经安装了QQ程序。";
                    SzMessageBox.Show(str05, "订单助手提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        public void cmbSearchCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }

        private void cmbUnite_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }

        private void btnSearchMissedOrder_Click(object sender, EventArgs e)
        {
            OrderListPresenter.MissedOrderSearchView();
        }

        /// <summary>
        /// 扫描录入：对话框拉取的订单随即列出
        /// </summary>
        private void btnScanSearch_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowScan();
            SearchData();
        }

        /// <summary>
        /// 上一页
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (_pageCount > 0)
            {
                if (_pageNum > 1)
                {
                    btnNext.Enabled = true;
                    _pageNum -= 1;
                    _isTurnPage = true;
                    SearchData();
                    lblPageMessage.Text = "共" + _pageCount.ToString() + "页,当前第" + _pageNum.ToString() + "页,每页显示" + _pageSize.ToString() + "条订单,总共" + _orderCount.ToString() + "条订单";
                    if (_pageNum <= 1)
                    {
                        btnPrev.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// 下一页
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (_pageCount > 0)
            {
                if (_pageNum < _pageCount)
                {
                    btnPrev.Enabled = true;
                    _pageNum += 1;
                    _isTurnPage = true;
                    SearchData();
                    lblPageMessage.Text = "共" + _pageCount.ToString() + "页,当前第" + _pageNum.ToString() + "页,每页显示" + _pageSize.ToString() + "条订单,总共" + _orderCount.ToString() + "条订单";
                    if (_pageNum >= _pageCount)
                    {
                        btnNext.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// 跳页
        /// </summary>
        private void btnturn_Click(object sender, EventArgs e)
        {
            string result = txtPage.Text.Trim();
            if (!string.IsNullOrEmpty(result) && System.Text.RegularExpressions.Regex.IsMatch(result, "^[+-]?\\d*$") && DataConvert.ToInt(result) != _pageNum)
            {
                if (DataConvert.ToInt(result) <= 1)
                {
                    _pageNum = 1;
                    btnPrev.Enabled = false;
                    btnNext.Enabled = true;
                }
                else if (DataConvert.ToInt(result) >= _pageCount)
                {
                    _pageNum = _pageCount;
                    btnNext.Enabled = false;
                    btnPrev.Enabled = true;
                }
                else
                {
                    _pageNum = DataConvert.ToInt(result);
                    btnNext.Enabled = true;
                    btnPrev.Enabled = true;
                }
                _isTurnPage = true;
                SearchData();
                lblPageMessage.Text = "共" + _pageCount.ToString() + "页,当前第" + _pageNum.ToString() + "页,每页显示" + _pageSize.ToString() + "条订单,总共" + _orderCount.ToString() + "条订单";
                txtPage.Text = "";
            }
        }

        /// <summary>
        /// 重设每页订单数
        /// </summary>
        private void btnResetPageSize_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter.OnStartPageSizeView() == DialogResult.OK)
            {
                SearchData();
            }
        }

        /// <summary>
        /// 初始化分页
        /// </summary>
        /// <param name="endable">sybtnlast按钮 txt框 按钮 是否可用</param>
        public void InitPage(bool endable)
        {
            // A missing or non-numeric setting reads as 0. The default of 2000 is then written
            // back, so later reads find it.
            _pageSize = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "ZYPage", "ZYPageCount", ""));
            if (_pageSize == 0)//如果没读到每页的配置文件,则默认为2000
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYPage", "ZYPageCount", "2000");
                _pageSize = 2000;
            }

            txtPage.Text = "";
            lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize.ToString() + "条订单,总共0条订单";
            // Counts reset to zero while _pageNum starts at 1, so the first search loads page 1.
            _orderCount = 0; _pageCount = 0; _pageNum = 1;
            btnNext.Enabled = endable;
            btnPrev.Enabled = false;
            btnturn.Enabled = endable;
            txtPage.Enabled = endable;
        }

        public void SetPageEnable(bool enable)
        {
            btnNext.Enabled = enable;
            btnPrev.Enabled = enable;
            btnturn.Enabled = enable;
            txtPage.Enabled = enable;
        }

        /// <summary>
        /// 对已选择的待发货订单进行批量发货
        /// </summary>
        private void BatchSendGoods()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            int skipCount = 0;
            IList<Bill_order> orders = new List<Bill_order>();
            // GetSendGoods runs under a progress bar and returns a dictionary with a single entry:
            // skipped count to shippable orders.
            Dictionary<int, IList<Bill_order>> result = Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute("加载数据", new Renrafen.ToolBox.Common.ExcuteDelegate(GetSendGoods), new object[0]) as Dictionary<int, IList<Bill_order>>;
            if (result == null)
            {
                return;
            }
            // There is only one pair, so the loop just unpacks it.
            foreach (KeyValuePair<int, IList<Bill_order>> pair in result)
            {
                skipCount = pair.Key;
                orders = pair.Value;
            }
            OrderListPresenter.OnBatchSendItem(skipCount, orders);
        }

        /// <summary>
        /// 取得已选择的待发货订单，键为不能发货的订单数量
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object GetSendGoods(params object[] parms)
        {
            int skipCount = 0;
            IList<Bill_order> orders = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> result = new Dictionary<int, IList<Bill_order>>();
            Bill_order order = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    // The state is re-read from the database and copied onto the cached order, so
                    // the check below does not trust a stale row value.
                    Bill_order dbOrder = OrderListPresenter.GetOrder(orderId);
                    order = dgvOrderList.Rows[i].Tag as Bill_order;
                    // A row without a cached order in Tag is neither shipped nor counted as
                    // skipped.
                    if (order != null)
                    {
                        order.State = dbOrder.State;
                        // Only orders with state 1 can be shipped. Any other state only increases
                        // the skipped count passed to OnBatchSendItem.
                        if (order.State != 1)
                        {
                            skipCount++;
                        }
                        else
                        {
                            orders.Add(order);
                        }
                    }
                }
            }
            // orders is created above and never null, so the single entry is always added, even
            // when it is empty.
            if (orders != null)
            {
                result.Add(skipCount, orders);
            }
            return result;
        }

        /// <summary>
        /// 对已选择的交易完成且卖家未评价的订单进行批量评价
        /// </summary>
        private void BatchEovalute()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单评价。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            int appraiseState = 0;
            int orderState = 0;
            int orderId = 0;
            IList<int> orderIds = new List<int>();
            int skipCount = 0;
            // Nothing is selected, so nothing is checked.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择待评价的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                orderState = DataConvert.ToInt(row.Cells["colSate"].Value);
                appraiseState = DataConvert.ToInt(row.Cells["colAppraiseState"].Value);
                // Only rows with state 3 and appraise state 0 or 1 qualify. Every other selected
                // row is counted as skipped.
                if (orderState == 3 && (appraiseState == 0 || appraiseState == 1))
                {
                    orderId = DataConvert.ToInt(row.Cells["colOrderId"].Value);
                    orderIds.Add(orderId);
                }
                else
                {
                    skipCount++;
                }
            }
            // If no row qualifies, the rating call is not made at all.
            if (orderIds.Count == 0)
            {
                XtraMessageBox.Show("只有交易完成且卖家未评价的订单才能进行“批量评价”操作", "操作提示");
                return;
            }
            OrderListPresenter.OnBatchTradeRateItem(skipCount, orderIds);
        }

    }
}
