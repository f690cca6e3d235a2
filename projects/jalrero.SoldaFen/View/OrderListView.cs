/*
 * Declares the fields of a DevExpress XtraUserControl as one part of a partial class, and its
 * Dispose override. The fields are mostly child controls: a check-box grid, a second grid with
 * typed columns, a tab page of labelled text boxes, search combo boxes and buttons, a tool strip
 * with drop-down buttons, and two context menus holding menu items and separators. Beside the
 * controls sit a few private state values, a list of Sys_shop records and one public static
 * OrderAndProductDetailEntity. Dispose releases the components container and then defers to the
 * base control. Type aliases such as Timer = System.Threading.Timer keep names that
 * System.Windows.Forms also defines pointing at one chosen type.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using AxgrproLib;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;
using jalrero.SoldaFen.DbEntity.Business;
using jalrero.SoldaFen.DbEntity.Common;
using jalrero.SoldaFen.DbEntity.DbEntity;
using jalrero.SoldaFen.DbEntity.PrintSetting.View.Logistics;
using jalrero.SoldaFen.IPresenter;
using jalrero.SoldaFen.View.UserControls;
using jalrero.Tool;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using jalrero.SoldaFen.DbEntity.ViewEntity;
using Renrafen.PublicTool;
using Renrafen.ToolBox.DbEntity;

using RenrafenCommonUtil;
using TopSdk.Top.Api.Response;
using Application = grproLib.Application;
using CheckBox = System.Windows.Forms.CheckBox;
using ComboBox = System.Windows.Forms.ComboBox;
using ContextMenuStrip = System.Windows.Forms.ContextMenuStrip;
using DataGridViewCell = System.Windows.Forms.DataGridViewCell;
using DataGridViewComboBoxColumn = System.Windows.Forms.DataGridViewComboBoxColumn;
using MessageBox = System.Windows.Forms.MessageBox;
using Panel = System.Windows.Forms.Panel;
using Timer = System.Threading.Timer;
using ToolStripSeparator = System.Windows.Forms.ToolStripSeparator;
using ToolStripMenuItem = System.Windows.Forms.ToolStripMenuItem;
using ToolStripButton = System.Windows.Forms.ToolStripButton;
using ToolStripDropDownButton = System.Windows.Forms.ToolStripDropDownButton;
using jalrero.SoldaFen.Common;
using jalrero.SoldaFen.View.OrderList;
using jalrero.SoldaFen.DbEntity.AreasCodePrint;
using jalrero.Controls.Images;
namespace jalrero.SoldaFen.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Container for components that are not controls; it can be null, which is why Dispose
        /// checks it before calling Dispose on it.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Every control field from here to tsPrintBillOfLoading is only a reference, so each stays
        /// null until it is created and assigned; reading one before that throws a
        /// NullReferenceException.
        /// </summary>
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private SplitContainer splitContainerForAll;
        private DevExpress.XtraEditors.SimpleButton btnRedownloadOrder;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        /// <summary>
        /// Context menu whose items are the ToolStripMenuItem and ToolStripSeparator fields that
        /// follow; a separator only draws a divider line and carries no command.
        /// </summary>
        private ContextMenuStrip contextMenuOrder;
        private ToolStripMenuItem tsbExport;
        private ToolStripMenuItem txMenuCopyOrderCode;
        private ToolStripMenuItem tsCopylogisticsNo;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem tsSelectAll;
        private ToolStripMenuItem tsReverseSelect;
        private ToolStripMenuItem tsClearSelect;
        private ToolStripMenuItem tsReDownloadOrder;
        private ToolStripMenuItem tsPruIn;
        private ToolStripMenuItem tsPurOut;
        private ToolStripMenuItem tsSOut;
        private ToolStripMenuItem tsSIn;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem tsNewDownloadTask1;
        private ToolStripMenuItem tsNewUploadTask1;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripMenuItem tsStockSearch;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem tsPurchaseIn;
        private ToolStripMenuItem tsPurchaseOut;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem tsSaleOut;
        private ToolStripMenuItem tsSaleIn;
        private ToolStripMenuItem tsbLogisticsTmp;
        private ToolStripMenuItem tsmStockDeliveryTmpSet;
        private ToolStripMenuItem tsbStocksSetting;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem tsbSysSetting;
        private Panel panelSearch;
        private Panel panel1;
        /// <summary>
        /// Tool strip that can host the ToolStripButton and ToolStripDropDownButton fields below; a
        /// drop-down button shows its own ToolStripMenuItem children when clicked rather than
        /// acting itself.
        /// </summary>
        private ToolStrip tsMain;
        private ToolStripButton tsbDownload;
        private ToolStripDropDownButton tsdBatchEdit;
        private ToolStripMenuItem tsPrintInfo;
        private ToolStripMenuItem tsSellerRemark;
        private ToolStripMenuItem tsSellerInfo;
        private ToolStripMenuItem tsBatchDelete;
        private ToolStripButton tsbBatchSendGoods;
        private ToolStripDropDownButton tsdSysSetting;
        private ToolStripMenuItem tsPrintSetting;
        private ToolStripMenuItem tsManageLogistics;
        private ToolStripMenuItem tsManagerDelivery;
        private ToolStripMenuItem tsManagerSender;
        private ToolStripMenuItem tsProductShortName;
        private ToolStripMenuItem tsColumnVisableSetting;
        private ToolStripSeparator toolStripSeparator3;

        private DevExpress.XtraEditors.SimpleButton btnHighSearch;
        private DevExpress.XtraEditors.TextEdit txtSearchCondition;
        private ComboBox cmbPrintState;
        private ComboBox cmbOrderState;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbShop;
        private TableLayoutPanel tableLayoutPanel3;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton tsdPrintTogher;
        private ToolStripSeparator toolStripSeparator8;
        /// <summary>
        /// Unlike the other controls, this grid is public, so code outside the class can reach it
        /// directly; renaming, retyping or hiding it changes what those callers see.
        /// </summary>
        public Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvOrderList;
        /// <summary>
        /// Second context menu, separate from contextMenuOrder, so each can be attached to a
        /// different control and show its own item set.
        /// </summary>
        private ContextMenuStrip contextMenuOrderProduct;
        private ToolStripMenuItem tsCopyProductName;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem tsDeleteOrder;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem tsbSetLogisticsPrinted;
        private ToolStripMenuItem tsbSetLogisticsNotPrinted;
        private ToolStripMenuItem tsbSetDeliveryPrinted;
        private ToolStripMenuItem tsbSetDeliveryNotPrinted;
        private ComboBox cmbOrderTime;
        private ToolStripMenuItem tsLogisticsNoFollow;
        private ToolStripMenuItem tsPrintLogistics;
        private ToolStripMenuItem tsPrintDelivery;
        private ToolStripMenuItem tsPrintTogher;
        private ToolStripMenuItem tsDeliveryNotPrint;

        private ToolStripMenuItem tsBatchEditPrintInfo;
        private ToolStripMenuItem tsBatchEditSellerRemark;
        private ToolStripMenuItem tsBatchSenderInfo;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem tsSetLogisticsPrinted;
        private ToolStripMenuItem tsSetLogisticsNotPrinted;
        private ToolStripMenuItem tsSetDeliveryPrinted;
        private ToolStripMenuItem tsDeliveryNotPrints;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsBatchSendGoods;
        private ToolStripMenuItem tsAbandonOrder;
        private ToolStripMenuItem tsRecoveryOrder;

        private ComboBox cmbSorting;
        private ToolStripMenuItem tsCanDzmdManage;
        private ToolStripButton tsdPrintLogistics;
        private ToolStripMenuItem tsCancelWaybillCode;
        private ToolStripMenuItem tsDefaultProvince;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem tsGetNewWaybillCode;
        private ToolStripMenuItem tsSetDzmdAccount;
        private ToolStripMenuItem tsCancelMailNo;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem tsSetDGVBackColor;
        private ToolStripMenuItem tsPrintedLogisticsNo;
        private ComboBox cmbSearchCondition;
        /// <summary>
        /// The field shares its name with the Windows Forms TabControl type; in expressions inside
        /// this class an unqualified TabControl resolves to this field, so qualify the type name
        /// when the Forms type is meant.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage tabBaseInfo;
        private SplitContainer splitContainerForBaseInfo;

        private TableLayoutPanel tableLayoutPanel2;
        private ComboBox cmbExpressCompany;
        private DevExpress.XtraEditors.TextEdit txtStreetAddress;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btnSettingCity;
        private DevExpress.XtraEditors.TextEdit txtCity;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtPayTotalPrice;
        private DevExpress.XtraEditors.TextEdit txtOrderCode;
        private DevExpress.XtraEditors.LabelControl lblBuyerMessage;
        private DevExpress.XtraEditors.TextEdit txtOrderTime;
        private DevExpress.XtraEditors.LabelControl lblShippingCompany;
        private DevExpress.XtraEditors.LabelControl lblPayTotalPrice;
        private DevExpress.XtraEditors.LabelControl lblFXPhone;
        private DevExpress.XtraEditors.TextEdit txtBuyerMessage;
        private DevExpress.XtraEditors.LabelControl lblOrderTime;
        private DevExpress.XtraEditors.TextEdit txtFXPhone;
        private DevExpress.XtraEditors.TextEdit txtPostFee;
        private DevExpress.XtraEditors.LabelControl lblBuyerNick;
        private DevExpress.XtraEditors.LabelControl lblTotalPrice;
        private DevExpress.XtraEditors.LabelControl lblPostFee;
        private DevExpress.XtraEditors.TextEdit txtTotalPrice;
        private DevExpress.XtraEditors.TextEdit txtReceiver;
        private DevExpress.XtraEditors.LabelControl lblOrderCode;
        private DevExpress.XtraEditors.LabelControl lblShppingCode;
        private DevExpress.XtraEditors.TextEdit txtlogisticsNo;
        /// <summary>
        /// Grid whose column fields follow; lblImage, despite its prefix, is an image column,
        /// colProductName is a link column and the rest are text columns, so changing a column's
        /// kind changes what its cells hold and which cell events fire.
        /// </summary>
        private DataGridView dgvOrderProduct;
        private DataGridViewImageColumn lblImage;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colShopId;
        private DataGridViewTextBoxColumn colOnlineKey;
        private DataGridViewTextBoxColumn SkuId;
        private DataGridViewTextBoxColumn bill_orderId;
        private DataGridViewLinkColumn colProductName;
        private DataGridViewTextBoxColumn colProductShortName;
        private DataGridViewTextBoxColumn colSellProp;
        private DataGridViewTextBoxColumn colProductCode;
        private DataGridViewTextBoxColumn colPrice;
        private DataGridViewTextBoxColumn colNums;
        private DataGridViewTextBoxColumn colPreferential;
        private DataGridViewTextBoxColumn colTotalPrice;
        private DataGridViewTextBoxColumn DetailUrl;
        private ToolStripMenuItem toolStripSmsSend;
        private ComboBox cmbUnite;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private ToolStripMenuItem tsPrintSplitLogistics;
        private ToolStripDropDownButton toolStripSplitBtDelete;
        private ToolStripMenuItem ToolStripMenuItemDeleteOrders;
        private DevExpress.XtraEditors.SimpleButton btSortSetting;
        /// <summary>
        /// The identifier keeps its non-ASCII spelling; C# accepts Unicode letters in names, so
        /// every reference must use exactly the same characters.
        /// </summary>
        private ToolStripMenuItem 删除订单ToolStripMenuItem;
        private ToolStripMenuItem ToolStripMenuItemUniteSetting;
        private DevExpress.XtraEditors.TextEdit txtSplitCode;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private ToolStripMenuItem tsSetSFAccount;
        private ToolStripMenuItem tsWaybillCount;
        private ToolStripMenuItem tsCreateGYLOrder;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem tsdPrintDelivery;
        private ToolStripMenuItem tsPrintBillOfLoading;
        /// <summary>
        /// Value fields start at the C# defaults: _orderId, _sysId and _expressCompanyId are 0 and
        /// _isUnite is false until something assigns them, so a 0 id can mean either unset or a
        /// real id of 0.
        /// </summary>
        private int _orderId;
        /// <summary>
        /// Typed as the IList interface, so any list implementation can be assigned; it starts as
        /// null, so code reading it needs a null check until it is set.
        /// </summary>
        private IList<Sys_shop> _shopList;
        private int _sysId;
        private int _expressCompanyId;
        private bool _isUnite;
        /// <summary>
        /// Static, so one value is shared by every OrderListView instance and outlives any single
        /// control; Dispose below leaves it untouched, and since it is public any code can read or
        /// replace it.
        /// </summary>
        public static OrderAndProductDetailEntity preOrderEntity;

        /// <summary>
        /// Dispose(bool) pattern: disposing is true when Dispose is called explicitly, when managed
        /// objects such as components may still be released, and false during finalization, when
        /// only the base cleanup should run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both conditions matter: checking disposing keeps finalization from touching managed
            // objects that may already be gone, and the null test covers an instance whose
            // components container was never created.
            if (disposing && (components != null))
            {
                // Disposes every component added to the container, so components owned here must
                // not be disposed a second time elsewhere.
                components.Dispose();
            }
            // Runs last and on every path, so the base XtraUserControl still releases its own
            // handle and child controls when components is null or disposing is false.
            base.Dispose(disposing);
        }
    }
}
