// OrderListView.Designer: the designer half of the order list, whose menu handlers are part 111 (OrderListView.cs); no part holds it. It holds
// the controls that those handlers and the list's written half (OrderListView.List.cs) touch, laid out plainly, and wires their handlers.
namespace jalrero.DDDDOrderPrint.View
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.tsSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsColumnSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsManageDelevery = new System.Windows.Forms.ToolStripMenuItem();
            this.tsManageShortTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.tsInvoiceTmpManage = new System.Windows.Forms.ToolStripMenuItem();
            this.tstipSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintSetTip = new System.Windows.Forms.ToolStripMenuItem();
            this.tsNumsCountTip = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDzmd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsNotPddInfoSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsKdWdFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsKdnServiceSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTMSInfoSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsdWaybillCodeShare = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSearchWaybillCodeInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCleanPrintData = new System.Windows.Forms.ToolStripMenuItem();
            this.tsJD = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSetJDCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintSuperZoneOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMigration = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlFilter = new System.Windows.Forms.FlowLayoutPanel();
            this.cmbShop = new System.Windows.Forms.ComboBox();
            this.cmbOrderState = new System.Windows.Forms.ComboBox();
            this.cmbPrintState = new System.Windows.Forms.ComboBox();
            this.cmbOrderTime = new System.Windows.Forms.ComboBox();
            this.txtKeyWord = new System.Windows.Forms.TextBox();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.pnlJobs = new System.Windows.Forms.FlowLayoutPanel();
            this.btnDownload = new DevExpress.XtraEditors.SimpleButton();
            this.btnEditRemark = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrintDelivery = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrintLogistics = new DevExpress.XtraEditors.SimpleButton();
            this.btnSendItem = new DevExpress.XtraEditors.SimpleButton();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnShipSorting = new DevExpress.XtraEditors.SimpleButton();
            this.lblMessage = new System.Windows.Forms.Label();
            this.dgvOrderList = new System.Windows.Forms.DataGridView();
            this.cmsOrderList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsCopyProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCopyShipcompanyName = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSelectOrderBySellerProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolsDeleteAndExPort = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTradeRate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintRefundOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCancelPddWaybillCode = new System.Windows.Forms.ToolStripMenuItem();
            this.tswaybillcancel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPrintBottomSheet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsGetJDNewCode = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvOrderProduct = new System.Windows.Forms.DataGridView();
            this.menuMain.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            this.pnlJobs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderList)).BeginInit();
            this.cmsOrderList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderProduct)).BeginInit();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsSet, this.tsDzmd, this.tsJD, this.tsMigration });
            this.menuMain.Name = "menuMain";
            // 
            // tsSet
            // 
            this.tsSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsColumnSet, this.tsPrintSet, this.tsManageDelevery, this.tsManageShortTitle, this.tsInvoiceTmpManage, this.tstipSet, this.tsPrintSetTip, this.tsNumsCountTip });
            this.tsSet.Text = "系统设置";
            this.tsColumnSet.Text = "列表显示设置";
            this.tsColumnSet.Click += new System.EventHandler(this.tsColumnSet_Click);
            this.tsPrintSet.Text = "打印设置";
            this.tsPrintSet.Click += new System.EventHandler(this.tsPrintSet_Click);
            this.tsManageDelevery.Text = "发货地址管理";
            this.tsManageDelevery.Click += new System.EventHandler(this.tsManageDelevery_Click);
            this.tsManageShortTitle.Text = "商品简称管理";
            this.tsManageShortTitle.Click += new System.EventHandler(this.tsManageShortTitle_Click);
            this.tsInvoiceTmpManage.Text = "发货单模板管理";
            this.tsInvoiceTmpManage.Click += new System.EventHandler(this.tsInvoiceTmpManage_Click);
            this.tstipSet.Text = "提示设置";
            this.tstipSet.Click += new System.EventHandler(this.tstipSet_Click);
            this.tsPrintSetTip.Text = "菜鸟电子面单分点发货提示设置";
            this.tsPrintSetTip.Click += new System.EventHandler(this.tsPrintSetTip_Click);
            this.tsNumsCountTip.Text = "查看电子面单数量详细示意";
            this.tsNumsCountTip.Click += new System.EventHandler(this.tsNumsCountTip_Click);
            // 
            // tsDzmd
            // 
            this.tsDzmd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsNotPddInfoSet, this.tsKdWdFilter, this.tsKdnServiceSet, this.tsTMSInfoSet, this.tsdWaybillCodeShare, this.tsSearchWaybillCodeInfo, this.tsCleanPrintData });
            this.tsDzmd.Text = "电子面单";
            this.tsNotPddInfoSet.Text = "非拼多多账号授权设置";
            this.tsNotPddInfoSet.Click += new System.EventHandler(this.tsNotPddInfoSet_Click);
            this.tsKdWdFilter.Text = "授权网点筛选设置";
            this.tsKdWdFilter.Click += new System.EventHandler(this.tsKdWdFilter_Click);
            this.tsKdnServiceSet.Text = "快递鸟电子面单配置信息设置";
            this.tsKdnServiceSet.Click += new System.EventHandler(this.tsKdnServiceSet_Click);
            this.tsTMSInfoSet.Text = "集团版卖家发货地址信息设置";
            this.tsTMSInfoSet.Click += new System.EventHandler(this.tsTMSInfoSet_Click);
            this.tsdWaybillCodeShare.Text = "电子面单共享";
            this.tsdWaybillCodeShare.Click += new System.EventHandler(this.tsdWaybillCodeShare_Click);
            this.tsSearchWaybillCodeInfo.Text = "电子面单查询回传结果";
            this.tsSearchWaybillCodeInfo.Click += new System.EventHandler(this.tsSearchWaybillCodeInfo_Click);
            this.tsCleanPrintData.Text = "清除合并拆分订单信息";
            this.tsCleanPrintData.Click += new System.EventHandler(this.tsCleanPrintData_Click);
            // 
            // tsJD
            // 
            this.tsJD.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsSetJDCode, this.tsPrintSuperZoneOrder });
            this.tsJD.Text = "京东快递";
            this.tsSetJDCode.Text = "设置京东取号信息";
            this.tsSetJDCode.Click += new System.EventHandler(this.tsSetJDCode_Click);
            this.tsPrintSuperZoneOrder.Text = "京东商家自助打印超区件";
            this.tsPrintSuperZoneOrder.Click += new System.EventHandler(this.tsPrintSuperZoneOrder_Click);
            this.tsMigration.Text = "淘宝、拼多多订单迁移";
            this.tsMigration.Click += new System.EventHandler(this.tsMigration_Click);
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.AddRange(new System.Windows.Forms.Control[] { this.cmbShop, this.cmbOrderState, this.cmbPrintState, this.cmbOrderTime, this.txtKeyWord, this.btnSearch });
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFilter.Height = 32;
            this.cmbShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShop.Width = 130;
            this.cmbOrderState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrderState.Width = 110;
            this.cmbPrintState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintState.Width = 130;
            this.cmbOrderTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrderTime.Width = 110;
            this.txtKeyWord.Width = 140;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // pnlJobs
            // 
            this.pnlJobs.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnDownload, this.btnEditRemark, this.btnPrintDelivery, this.btnPrintLogistics, this.btnSendItem, this.btnExport, this.btnDelete, this.btnShipSorting, this.lblMessage });
            this.pnlJobs.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlJobs.Height = 32;
            this.btnDownload.Text = "下载订单";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            this.btnEditRemark.Text = "修改备注";
            this.btnEditRemark.Click += new System.EventHandler(this.btnEditRemark_Click);
            this.btnPrintDelivery.Text = "打印发货单";
            this.btnPrintDelivery.Click += new System.EventHandler(this.btnPrintDelivery_Click);
            this.btnPrintLogistics.Text = "打印快递单";
            this.btnPrintLogistics.Click += new System.EventHandler(this.btnPrintLogistics_Click);
            this.btnSendItem.Text = "回传发货";
            this.btnSendItem.Click += new System.EventHandler(this.btnSendItem_Click);
            this.btnExport.Text = "导出订单";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            this.btnDelete.Text = "删除订单";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnShipSorting.Text = "快递分拣策略";
            this.btnShipSorting.MouseEnter += new System.EventHandler(this.btnShipSorting_MouseEnter);
            this.lblMessage.AutoSize = true;
            this.lblMessage.Padding = new System.Windows.Forms.Padding(6, 6, 0, 0);
            // 
            // dgvOrderList
            // 
            this.dgvOrderList.AllowUserToAddRows = false;
            this.dgvOrderList.AllowUserToDeleteRows = false;
            this.dgvOrderList.ContextMenuStrip = this.cmsOrderList;
            this.dgvOrderList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOrderList.ReadOnly = true;
            this.dgvOrderList.RowHeadersVisible = false;
            this.dgvOrderList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrderList.SelectionChanged += new System.EventHandler(this.dgvOrderList_SelectionChanged);
            // 
            // cmsOrderList
            // 
            this.cmsOrderList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsCopyProperty, this.tsCopyShipcompanyName, this.tsSelectOrderBySellerProperty, this.ToolsDeleteAndExPort, this.tsTradeRate, this.tsPrintRefundOrder, this.tsCancelPddWaybillCode, this.tswaybillcancel, this.tsPrintBottomSheet, this.tsGetJDNewCode });
            this.tsCopyProperty.Text = "复制商品属性";
            this.tsCopyProperty.Click += new System.EventHandler(this.tsCopyProperty_Click);
            this.tsCopyShipcompanyName.Text = "复制物流公司名称";
            this.tsCopyShipcompanyName.Click += new System.EventHandler(this.tsCopyShipcompanyName_Click);
            this.tsSelectOrderBySellerProperty.Text = "根据商品属性搜索";
            this.tsSelectOrderBySellerProperty.Click += new System.EventHandler(this.tsSelectOrderBySellerProperty_Click);
            this.ToolsDeleteAndExPort.Text = "导出Excel";
            this.ToolsDeleteAndExPort.Click += new System.EventHandler(this.ToolsDeleteAndExPort_Click);
            this.tsTradeRate.Text = "批量评价";
            this.tsTradeRate.Click += new System.EventHandler(this.tsTradeRate_Click);
            this.tsPrintRefundOrder.Text = "批量打印退款打单记录";
            this.tsPrintRefundOrder.Click += new System.EventHandler(this.tsPrintRefundOrder_Click);
            this.tsCancelPddWaybillCode.Text = "取消拼多多电子面单";
            this.tsCancelPddWaybillCode.Click += new System.EventHandler(this.tsCancelPddWaybillCode_Click);
            this.tswaybillcancel.Text = "电子面单取消回传";
            this.tswaybillcancel.Click += new System.EventHandler(this.tswaybillcancel_Click);
            this.tsPrintBottomSheet.Text = "京东商家自助打印底单";
            this.tsPrintBottomSheet.Click += new System.EventHandler(this.tsPrintBottomSheet_Click);
            this.tsGetJDNewCode.Text = "京东获取一个新的电子面单号";
            this.tsGetJDNewCode.Click += new System.EventHandler(this.tsGetJDNewCode_Click);
            // 
            // dgvOrderProduct
            // 
            this.dgvOrderProduct.AllowUserToAddRows = false;
            this.dgvOrderProduct.AllowUserToDeleteRows = false;
            this.dgvOrderProduct.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvOrderProduct.Height = 130;
            this.dgvOrderProduct.ReadOnly = true;
            this.dgvOrderProduct.RowHeadersVisible = false;
            this.dgvOrderProduct.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvOrderProduct_DataError);
            // 
            // OrderListView
            // 
            this.Controls.Add(this.dgvOrderList);
            this.Controls.Add(this.dgvOrderProduct);
            this.Controls.Add(this.pnlJobs);
            this.Controls.Add(this.pnlFilter);
            this.Controls.Add(this.menuMain);
            this.Name = "OrderListView";
            this.Size = new System.Drawing.Size(965, 583);
            this.menuMain.ResumeLayout(false);
            this.pnlFilter.ResumeLayout(false);
            this.pnlJobs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderList)).EndInit();
            this.cmsOrderList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderProduct)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem tsSet;
        private System.Windows.Forms.ToolStripMenuItem tsColumnSet;
        private System.Windows.Forms.ToolStripMenuItem tsPrintSet;
        private System.Windows.Forms.ToolStripMenuItem tsManageDelevery;
        private System.Windows.Forms.ToolStripMenuItem tsManageShortTitle;
        private System.Windows.Forms.ToolStripMenuItem tsInvoiceTmpManage;
        private System.Windows.Forms.ToolStripMenuItem tstipSet;
        private System.Windows.Forms.ToolStripMenuItem tsPrintSetTip;
        private System.Windows.Forms.ToolStripMenuItem tsNumsCountTip;
        private System.Windows.Forms.ToolStripMenuItem tsDzmd;
        private System.Windows.Forms.ToolStripMenuItem tsNotPddInfoSet;
        private System.Windows.Forms.ToolStripMenuItem tsKdWdFilter;
        private System.Windows.Forms.ToolStripMenuItem tsKdnServiceSet;
        private System.Windows.Forms.ToolStripMenuItem tsTMSInfoSet;
        private System.Windows.Forms.ToolStripMenuItem tsdWaybillCodeShare;
        private System.Windows.Forms.ToolStripMenuItem tsSearchWaybillCodeInfo;
        private System.Windows.Forms.ToolStripMenuItem tsCleanPrintData;
        private System.Windows.Forms.ToolStripMenuItem tsJD;
        private System.Windows.Forms.ToolStripMenuItem tsSetJDCode;
        private System.Windows.Forms.ToolStripMenuItem tsPrintSuperZoneOrder;
        private System.Windows.Forms.ToolStripMenuItem tsMigration;
        private System.Windows.Forms.FlowLayoutPanel pnlFilter;
        private System.Windows.Forms.ComboBox cmbShop;
        private System.Windows.Forms.ComboBox cmbOrderState;
        private System.Windows.Forms.ComboBox cmbPrintState;
        private System.Windows.Forms.ComboBox cmbOrderTime;
        private System.Windows.Forms.TextBox txtKeyWord;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private System.Windows.Forms.FlowLayoutPanel pnlJobs;
        private DevExpress.XtraEditors.SimpleButton btnDownload;
        private DevExpress.XtraEditors.SimpleButton btnEditRemark;
        private DevExpress.XtraEditors.SimpleButton btnPrintDelivery;
        private DevExpress.XtraEditors.SimpleButton btnPrintLogistics;
        private DevExpress.XtraEditors.SimpleButton btnSendItem;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnShipSorting;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.DataGridView dgvOrderList;
        private System.Windows.Forms.ContextMenuStrip cmsOrderList;
        private System.Windows.Forms.ToolStripMenuItem tsCopyProperty;
        private System.Windows.Forms.ToolStripMenuItem tsCopyShipcompanyName;
        private System.Windows.Forms.ToolStripMenuItem tsSelectOrderBySellerProperty;
        private System.Windows.Forms.ToolStripMenuItem ToolsDeleteAndExPort;
        private System.Windows.Forms.ToolStripMenuItem tsTradeRate;
        private System.Windows.Forms.ToolStripMenuItem tsPrintRefundOrder;
        private System.Windows.Forms.ToolStripMenuItem tsCancelPddWaybillCode;
        private System.Windows.Forms.ToolStripMenuItem tswaybillcancel;
        private System.Windows.Forms.ToolStripMenuItem tsPrintBottomSheet;
        private System.Windows.Forms.ToolStripMenuItem tsGetJDNewCode;
        private System.Windows.Forms.DataGridView dgvOrderProduct;
    }
}
