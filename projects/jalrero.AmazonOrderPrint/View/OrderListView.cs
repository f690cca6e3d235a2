/*
 * Declares the parts of an order list screen built as a DevExpress user control. It has a main
 * toolbar, two context menus, a row of search filters, a checkbox grid of orders, a grid of
 * product lines, and tabbed panels that pair labels with text editors plus a package tracking
 * grid. Alongside the controls it keeps a few integers, a shop list and a flag as per-instance
 * state, and one static order entity that every instance shares. Dispose releases the components
 * container and then hands off to the base control.
 */
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.Controls;
using jalrero.DbEntity;
using jalrero.Tool;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.View;

namespace jalrero.AmazonOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Container for non-visual components, which Dispose frees together with everything
        /// registered in it. It stays null when nothing is registered, which is why Dispose checks
        /// it before use.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// DevExpress controller that holds shared look-and-feel settings for the bars and docking
        /// elements that point to it.
        /// </summary>
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        /// <summary>
        /// The two split containers divide the control into resizable regions. Users can drag their
        /// splitters, so code that reads panel sizes cannot assume fixed values.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainerForAll;
        private System.Windows.Forms.SplitContainer splitContainerForBaseInfo;
        /// <summary>
        /// Editors and labels for the selected order's fields. Most TextEdit fields have a matching
        /// LabelControl, so adding a field usually means declaring both and placing them side by
        /// side.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnRedownloadOrder;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.LabelControl lblEmail;
        private DevExpress.XtraEditors.TextEdit txtEmail;
        private DevExpress.XtraEditors.TextEdit txtTotalPrice;
        private DevExpress.XtraEditors.TextEdit txtBuyerNick;
        private DevExpress.XtraEditors.LabelControl lblTotalPrice;
        private DevExpress.XtraEditors.LabelControl lblBuyerNick;
        private DevExpress.XtraEditors.TextEdit txtPostFee;
        private DevExpress.XtraEditors.TextEdit txtOrderCode;
        private DevExpress.XtraEditors.LabelControl lblPostFee;
        private DevExpress.XtraEditors.LabelControl lblOrderCode;
        private DevExpress.XtraEditors.TextEdit txtPayTotalPrice;
        private DevExpress.XtraEditors.LabelControl lblPayTotalPrice;
        private DevExpress.XtraEditors.LabelControl lblOrderTime;
        /// <summary>
        /// Plain WinForms grid for product lines, separate from the checkbox order grid. Its column
        /// fields appear further down, from the product code through the total price.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvOrderProduct;
        /// <summary>
        /// Menu entries for order, stock and settings actions. The ToolStripSeparator fields only
        /// group entries visually and raise no click events.
        /// </summary>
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
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Main toolbar. ToolStripDropDownButton fields such as tsdBatchEdit and tsdSysSetting own
        /// their menu items through their DropDownItems collections.
        /// </summary>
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
        /// <summary>
        /// Express company choice. The integer _expressCompanyId below is a separate field, so the
        /// combo selection and that id can differ unless code keeps them in step.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbExpressCompany;
        private DevExpress.XtraEditors.TextEdit txtCustomer_3;
        private DevExpress.XtraEditors.LabelControl lblCustomer_3;
        private DevExpress.XtraEditors.TextEdit txtInvoiceType;
        private DevExpress.XtraEditors.LabelControl lblInvoiceType;
        private DevExpress.XtraEditors.TextEdit txtPhone;
        private DevExpress.XtraEditors.LabelControl lblPhone;
        private DevExpress.XtraEditors.TextEdit txtCellPhone;
        private DevExpress.XtraEditors.LabelControl lblCellPhone;
        private DevExpress.XtraEditors.TextEdit txtInvoiceHead;
        private DevExpress.XtraEditors.LabelControl lblInvoiceHead;
        private DevExpress.XtraEditors.TextEdit txtReceiver;
        private DevExpress.XtraEditors.LabelControl lblReceiver;
        private DevExpress.XtraEditors.TextEdit txtlogisticsNo;
        private DevExpress.XtraEditors.TextEdit txtCustomer_2;
        private DevExpress.XtraEditors.TextEdit txtCompany;
        private DevExpress.XtraEditors.TextEdit txtStreetAddress;
        private DevExpress.XtraEditors.LabelControl lblCustomer_2;
        private DevExpress.XtraEditors.LabelControl lblCompany;
        private DevExpress.XtraEditors.LabelControl lblStreeAddress;
        private DevExpress.XtraEditors.LabelControl lblLogisticsNo;
        private DevExpress.XtraEditors.TextEdit txtCustomer_1;
        private DevExpress.XtraEditors.TextEdit txtZipCode;
        private DevExpress.XtraEditors.SimpleButton btnSettingCity;
        private DevExpress.XtraEditors.TextEdit txtCity;
        private DevExpress.XtraEditors.LabelControl lblCustomer_1;
        private DevExpress.XtraEditors.LabelControl lblZipCode;
        private DevExpress.XtraEditors.LabelControl lblCity;
        /// <summary>
        /// Table layout panels place labels and editors by row and column. Moving a control here
        /// means changing its cell, not its Location.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl lblExpressCompany;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.SimpleButton btnHighSearch;
        /// <summary>
        /// Filter inputs: a free-text editor plus standard combo boxes for state, print state,
        /// order time and sorting, and separate buttons to run the searches.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtSearchCondition;
        private System.Windows.Forms.ComboBox cmbPrintState;
        private System.Windows.Forms.ComboBox cmbOrderState;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        /// <summary>
        /// The shop filter uses an image-capable combo from the Renrafen toolbox instead of
        /// System.Windows.Forms.ComboBox, so its members may differ from those of the other filter
        /// combos.
        /// </summary>
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbShop;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsdPrintTogher;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        /// <summary>
        /// Inside this class the simple name TabControl binds to this XtraTabControl field, not to
        /// the System.Windows.Forms.TabControl type. Code here that needs the WinForms type must
        /// write it fully qualified.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage tabBaseInfo;
        private DevExpress.XtraTab.XtraTabPage tabExpressInfo;
        /// <summary>
        /// The only public control field, so code outside this class can reach the order grid
        /// directly. Renaming or replacing it breaks those callers, unlike the private fields.
        /// </summary>
        public Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvOrderList;
        private System.Windows.Forms.ToolStripMenuItem tsCopyProductName;
        private System.Windows.Forms.Button btnFollowLogistic;
        private DevExpress.XtraTab.XtraTabPage tabExpressQuery;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblExpressCompanyName;
        private DevExpress.XtraEditors.TextEdit txtExpressCompanyName;
        private DevExpress.XtraEditors.TextEdit txtSendGoodsTime;
        private System.Windows.Forms.Label lblSendGoodsTime;
        /// <summary>
        /// Tracking grid with two text columns declared right after it. Rows added by position must
        /// supply values in that column order.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvPackageFollowing;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOperation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOperationAddress;
        private System.Windows.Forms.Button btnSearchOutlets;
        private System.Windows.Forms.Label lblLogisticNumber;
        private DevExpress.XtraEditors.TextEdit txtLogististNumber;
        private DevExpress.XtraEditors.SimpleButton btnRefresh;
        private DevExpress.XtraEditors.SimpleButton btnGotoPageSearch;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem tsDeleteOrder;
        private System.Windows.Forms.ToolStripMenuItem tsAbandonOrder;
        private System.Windows.Forms.ToolStripMenuItem tsRecoveryOrder;
        private System.Windows.Forms.ToolStripMenuItem tsBatchSendGoods;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        /// <summary>
        /// This identifier uses non-Latin letters, which C# allows. Every reference must use it
        /// exactly as written.
        /// </summary>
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
        private DevExpress.XtraEditors.TextEdit txtOrderTime;
        private System.Windows.Forms.ComboBox cmbSorting;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// A LinkLabel reports clicks on its link through LinkClicked, so handlers for the link
        /// text belong there rather than on Click.
        /// </summary>
        private System.Windows.Forms.LinkLabel lkTalkWithSeller;
        private DevExpress.XtraEditors.TextEdit txtOrderState;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
        /// <summary>
        /// A ContextMenuStrip shows only on controls whose ContextMenuStrip property points to it.
        /// Which grid gets contextMenuOrder and which gets contextMenuOrderProduct decides where
        /// each right-click menu appears.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuOrder;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem16;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem17;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem18;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem19;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem20;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem21;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem22;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem23;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem24;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem25;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem26;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem27;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem28;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem29;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem30;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem31;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem32;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem33;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem34;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem35;
        private System.Windows.Forms.ContextMenuStrip contextMenuOrderProduct;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem36;
        private DevExpress.XtraEditors.TextEdit txtSendType;
        private System.Windows.Forms.ToolStripButton tsbConfirmInvoice;
        /// <summary>
        /// Columns of the product-line grid. colProductName is a DataGridViewLinkColumn, so its
        /// cells draw as links and clicks on them arrive through the grid's CellContentClick event.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderPrdCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShopId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOnlineKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn bill_orderId;
        private System.Windows.Forms.DataGridViewLinkColumn colProductName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductShortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn invoiceRequirement;
        private System.Windows.Forms.DataGridViewTextBoxColumn buyerSelectedInvoiceCategory;
        private System.Windows.Forms.DataGridViewTextBoxColumn invoiceTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn invoiceInformation;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrdASIN;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrdSKU;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNums;
        private System.Windows.Forms.DataGridViewTextBoxColumn postFee;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotalPrice;
        private System.Windows.Forms.ToolStripMenuItem tsCanDzmdManage;
        private System.Windows.Forms.ToolStripButton tsdPrintLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsCancelWaybillCode;
        private System.Windows.Forms.ToolStripMenuItem tsDefaultProvince;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem tsGetNewWaybillCode;
        private System.Windows.Forms.ToolStripMenuItem tsSetDzmdAccount;
        private System.Windows.Forms.ToolStripMenuItem tsCancelMailNo;
        private System.Windows.Forms.ToolStripMenuItem tsSetDGVBackColor;
        private System.Windows.Forms.ToolStripMenuItem tsPrintedLogisticsNo;
        private System.Windows.Forms.ComboBox cmbSearchCondition;
        private System.Windows.Forms.ToolStripMenuItem toolStripSmsSend;
        private System.Windows.Forms.ToolStripMenuItem toolStripTradeRate;
        private DevExpress.XtraEditors.SimpleButton btnSearchMissedOrder;
        private System.Windows.Forms.ComboBox cmbUnite;
        private System.Windows.Forms.ToolStripMenuItem tsPrintSplitLogistics;
        private System.Windows.Forms.ToolStripDropDownButton toolStripSplitBtDelete;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDelateOrders;
        private DevExpress.XtraEditors.SimpleButton btSortSetting;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem37;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUniteSetting;
        private DevExpress.XtraEditors.TextEdit txtSplitCode;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.ToolStripMenuItem tsExpressTransferSet;
        private System.Windows.Forms.ToolStripMenuItem tsSetSFAccount;
        private System.Windows.Forms.ToolStripMenuItem tsWaybillCount;
        private System.Windows.Forms.ToolStripMenuItem tsCreateGYLOrder;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem tsdPrintDelivery;
        private System.Windows.Forms.ToolStripMenuItem tsPrintBillOfLoading;
        private System.Windows.Forms.ToolStripMenuItem tsTMSInfoSet;
        private System.Windows.Forms.ToolStripMenuItem tsSetJDCode;
        private System.Windows.Forms.ToolStripMenuItem tsPrintBottomSheet;
        /// <summary>
        /// Per-instance state. The integers start at 0 and _shopList starts as null until assigned,
        /// so any code that reads them before assignment must handle those defaults.
        /// </summary>
        private int _orderId;
        private System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_shop> _shopList;
        private int _sysId;
        private int _expressCompanyId;
        private int _totalCount;
        private int _monthCount;
        /// <summary>
        /// Starts as false until something assigns it.
        /// </summary>
        private bool _isUnite;//是否合并显示下载订单商品
        /// <summary>
        /// A static field is a single slot shared by every OrderListView instance and reachable
        /// from other classes. Its value outlives any one view and stays null until something
        /// assigns it.
        /// </summary>
        public static DbEntity.ViewEntity.OrderAndProductDetailEntity preOrderEntity = null;
        /// <summary>
        /// With disposing true, it frees managed components and then lets the base class finish.
        /// With disposing false, it touches no managed objects and only calls the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both conditions are required: disposing guards against touching managed objects when
            // disposing is false, and the null test covers a view that never created a container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called last so the base XtraUserControl completes its own cleanup after this class's
            // components are released, whichever path was taken above.
            base.Dispose(disposing);
        }
    }
}
