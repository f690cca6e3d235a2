namespace jalrero.BBOrderPrint.View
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
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private System.Windows.Forms.SplitContainer splitContainerForAll;
        private DevExpress.XtraEditors.SimpleButton btnRedownloadOrder;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private System.Windows.Forms.ContextMenuStrip contextMenuOrder;
        private System.Windows.Forms.ToolStripMenuItem tsMenuSelectOrderForOnePerson;
        private System.Windows.Forms.ToolStripMenuItem tsbExport;
        private System.Windows.Forms.ToolStripMenuItem txMenuCopyOrderCode;
        private System.Windows.Forms.ToolStripMenuItem tsCopylogisticsNo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsSelectAll;
        private System.Windows.Forms.ToolStripMenuItem tsReverseSelect;
        private System.Windows.Forms.ToolStripMenuItem tsClearSelect;
        private System.Windows.Forms.ToolStripMenuItem tsReDownloadOrder;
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

        #endregion
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton tsbDownload;
        private System.Windows.Forms.ToolStripDropDownButton tsdBatchEdit;
        private System.Windows.Forms.ToolStripMenuItem tsPrintInfo;
        private System.Windows.Forms.ToolStripMenuItem tsSellerRemark;
        private System.Windows.Forms.ToolStripMenuItem tsSellerInfo;
        private System.Windows.Forms.ToolStripMenuItem tsBatchDelete;
        private System.Windows.Forms.ToolStripButton tsbBatchSendGoods;
        private System.Windows.Forms.ToolStripDropDownButton tsdSysSetting;
        private System.Windows.Forms.ToolStripMenuItem tsPrintSetting;
        private System.Windows.Forms.ToolStripMenuItem tsManageLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsManagerDelivery;
        private System.Windows.Forms.ToolStripMenuItem tsManagerSender;
        private System.Windows.Forms.ToolStripMenuItem tsProductShortName;
        private System.Windows.Forms.ToolStripMenuItem tsColumnVisableSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private DevExpress.XtraEditors.SimpleButton btnHighSearch;
        private DevExpress.XtraEditors.TextEdit txtSearchCondition;
        private System.Windows.Forms.ComboBox cmbPrintState;
        private System.Windows.Forms.ComboBox cmbOrderState;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbShop;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsdPrintTogher;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        public Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvOrderList;
        private System.Windows.Forms.ContextMenuStrip contextMenuOrderProduct;
        private System.Windows.Forms.ToolStripMenuItem tsCopyProductName;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem tsDeleteOrder;
        private System.Windows.Forms.ToolStripMenuItem tsAbandonOrder;
        private System.Windows.Forms.ToolStripMenuItem tsRecoveryOrder;
        private System.Windows.Forms.ToolStripMenuItem tsBatchSendGoods;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem 批量修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsBatchEditPrintInfo;
        private System.Windows.Forms.ToolStripMenuItem tsBatchEditSellerRemark;
        private System.Windows.Forms.ToolStripMenuItem tsBatchSenderInfo;
        private System.Windows.Forms.ToolStripMenuItem tsBatchEovalute;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsPrintLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsPrintDelivery;
        private System.Windows.Forms.ToolStripMenuItem tsPrintTogher;
        private System.Windows.Forms.ToolStripMenuItem tsSetLogisticsPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsSetLogisticsNotPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsSetDeliveryPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsDeliveryNotPrint;
        private System.Windows.Forms.ToolStripMenuItem tsbSetLogisticsPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsbSetLogisticsNotPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsbSetDeliveryPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsbSetDeliveryNotPrinted;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ComboBox cmbOrderTime;
        private System.Windows.Forms.ComboBox cmbSorting;
        private System.Windows.Forms.ToolStripMenuItem tsCanDzmdManage;
        private System.Windows.Forms.ToolStripButton tsdPrintLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsCancelWaybillCode;
        private System.Windows.Forms.ToolStripMenuItem tsDefaultProvince;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem tsGetNewWaybillCode;
        private System.Windows.Forms.ToolStripMenuItem tsSetDzmdAccount;
        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage tabBaseInfo;
        private System.Windows.Forms.SplitContainer splitContainerForBaseInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.LabelControl lblStreeAddress;
        private DevExpress.XtraEditors.SimpleButton btnSettingCity;
        private DevExpress.XtraEditors.TextEdit txtCity;
        private DevExpress.XtraEditors.LabelControl lblCity;
        private DevExpress.XtraEditors.TextEdit txtlogisticsNo;
        private DevExpress.XtraEditors.LabelControl lblLogisticsNo;
        private DevExpress.XtraEditors.TextEdit txtCellPhone;
        private DevExpress.XtraEditors.LabelControl lblCellPhone;
        private DevExpress.XtraEditors.LabelControl lblReceiver;
        private DevExpress.XtraEditors.TextEdit txtOrderCode;
        private DevExpress.XtraEditors.LabelControl lblOrderCode;
        private DevExpress.XtraEditors.TextEdit txtPayTotalPrice;
        private DevExpress.XtraEditors.LabelControl lblPayTotalPrice;
        private DevExpress.XtraEditors.LabelControl lblExpressCompany;
        private System.Windows.Forms.ComboBox cmbExpressCompany;
        private DevExpress.XtraEditors.TextEdit txtReceiver;
        private DevExpress.XtraEditors.TextEdit txtStreetAddress;
        private System.Windows.Forms.DataGridView dgvOrderProduct;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtCreatTime;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtPreferential;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtPostFee;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtTotalPrice;
        private DevExpress.XtraEditors.LabelControl lblSellerRemark;
        private DevExpress.XtraEditors.MemoEdit txtSellerRemark;
        private System.Windows.Forms.ToolStripMenuItem tsPrintedLogisticsNo;
        private System.Windows.Forms.ComboBox cmbSearchCondition;
        private System.Windows.Forms.ToolStripMenuItem toolStripSmsSend;
        private System.Windows.Forms.ComboBox cmbUnite;
        private DevExpress.XtraEditors.TextEdit txtBuyerMessage;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SimpleButton btnSearchMissedOrder;
        private System.Windows.Forms.ToolStripMenuItem tsPrintSplitLogistics;
        private System.Windows.Forms.ToolStripDropDownButton toolStripSplitBtDelete;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDeleteOrders;
        private System.Windows.Forms.ToolStripMenuItem 删除订单ToolStripMenuItem;
        private DevExpress.XtraEditors.SimpleButton btSortSetting;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemUinteSetting;
        private System.Windows.Forms.Label lblSelectCount;
        private DevExpress.XtraEditors.SimpleButton btnResetPageSize;
        private DevExpress.XtraEditors.TextEdit txtPage;
        private DevExpress.XtraEditors.LabelControl lblPageMessage;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnturn;
        private DevExpress.XtraEditors.SimpleButton btnPrev;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOnlineKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShopId;
        private System.Windows.Forms.DataGridViewTextBoxColumn bill_orderId;
        private System.Windows.Forms.DataGridViewImageColumn lblImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductShortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSellProp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNums;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPreferential;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotalPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn RefundState;
        private System.Windows.Forms.ToolStripMenuItem tsExpressTransferSet;
        private System.Windows.Forms.ToolStripMenuItem tsSetSFAccount;
        private System.Windows.Forms.ToolStripMenuItem tsWaybillCount;
        private System.Windows.Forms.ToolStripMenuItem tsCreateGYLOrder;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem tsdPrintDelivery;
        private System.Windows.Forms.ToolStripMenuItem tsSetDGVBackColor;
        private System.Windows.Forms.ToolStripMenuItem tsPrintBillOfLoading;
        private System.Windows.Forms.ToolStripMenuItem tsTMSInfoSet;
        private System.Windows.Forms.ToolStripMenuItem tsCancelMailNo;
        private System.Windows.Forms.ToolStripMenuItem tsCancelPddWaybillCode;
    }
}
