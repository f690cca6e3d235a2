/*
 * Holds the fields of a DevExpress XtraUserControl for browsing orders. There are two static slots
 * shared by every instance, a few per-instance values for the current order, shop list and system
 * settings, and a long list of WinForms and DevExpress controls: grids, tabs, a tool strip,
 * context menus and detail text boxes. The Dispose override releases the component container
 * before the base control disposes itself. Every field is only declared, so it keeps its default
 * value (null or 0) until something assigns it.
 */
using System.Collections.Generic;
using System.Collections;
using jalrero.OrderSaleQuery.IPresenter;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using jalrero.OrderSaleQuery.DbEntity.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using jalrero.OrderSaleQuery.DbEntity;
using Renrafen.ToolBox.CommonUtil;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.View;
using DevExpress.XtraTab;
using jalrero.OrderCommon.Common;
using jalrero.Tool;
using jalrero.DbEntity;
using DevExpress.XtraBars.Ribbon;
using jalrero.Controls;
using jalrero.Common;
using Renrafen.ToolBox.Web.Taobao;
using System.Collections.Concurrent;
using Taobao.Top.Api.Domain;

namespace jalrero.OrderSaleQuery.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Static, so one value is shared by every OrderListView instance rather than held per
        /// control. It starts as null, so any reader must handle the case where nothing has been
        /// stored yet.
        /// </summary>
        public static OrderAndProductDetailEntity preOrderEntity = null;
        /// <summary>
        /// Also static and shared across all instances, starting as null. Code that reads the list
        /// must allow for null as well as for an empty list.
        /// </summary>
        public static IList<Bill_order> sortingBillOrderList = null;

        /// <summary>
        /// Per-instance value. As an int field it defaults to 0, so 0 is what any reader sees
        /// before a value is assigned.
        /// </summary>
        private int _orderId;
        /// <summary>
        /// Starts as null because reference-type fields default to null. It stays null until a list
        /// is assigned.
        /// </summary>
        private IList<Sys_shop> _shopList;

        //系统设置
        int _sysId = 0;
        /// <summary>
        /// Belongs to the settings group under the comment above, alongside _sysId. Both start at 0
        /// until assigned.
        /// </summary>
        int _expressCompanyId = 0;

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
            // Both checks matter. When disposing is false the call comes from finalization, where
            // other managed objects must not be touched. The null check is needed because the
            // field initializer leaves components null unless something assigns a container.
            if (disposing && (components != null))
            {
                // Disposing a Container also disposes every component added to it. Components
                // registered there need no separate cleanup in this method.
                components.Dispose();
            }
            // Runs on both paths, including disposing == false, so the base XtraUserControl always
            // gets to release its own resources after the container.
            base.Dispose(disposing);
        }

        /// <summary>
        /// From here on the fields are references to controls, mixing DevExpress editors (TextEdit,
        /// LabelControl, SimpleButton, MemoEdit) with standard WinForms controls. Renaming one
        /// means updating every place that creates it, lays it out or handles its events.
        /// </summary>
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private System.Windows.Forms.SplitContainer splitContainerForAll;
        private System.Windows.Forms.SplitContainer splitContainerForBaseInfo;
        private DevExpress.XtraEditors.LabelControl lblSellerRemark;
        private DevExpress.XtraEditors.LabelControl lblBuyerMessage;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.LabelControl lblEmail;
        private DevExpress.XtraEditors.TextEdit txtEmail;
        private DevExpress.XtraEditors.TextEdit txtBuyerMessage;
        private DevExpress.XtraEditors.TextEdit txtTotalPrice;
        private DevExpress.XtraEditors.TextEdit txtPayType;
        private DevExpress.XtraEditors.TextEdit txtBuyerNick;
        private DevExpress.XtraEditors.LabelControl lblTotalPrice;
        private DevExpress.XtraEditors.LabelControl lblPayType;
        private DevExpress.XtraEditors.TextEdit txtPostFee;
        private DevExpress.XtraEditors.TextEdit txtPaypal;
        private DevExpress.XtraEditors.TextEdit txtOrderCode;
        private DevExpress.XtraEditors.LabelControl lblPostFee;
        private DevExpress.XtraEditors.LabelControl lblPaypal;
        private DevExpress.XtraEditors.LabelControl lblOrderCode;
        private DevExpress.XtraEditors.TextEdit txtPayTotalPrice;
        private DevExpress.XtraEditors.TextEdit txtPaypalAccount;
        private DevExpress.XtraEditors.LabelControl lblPayTotalPrice;
        private DevExpress.XtraEditors.LabelControl lblPaypalTadeAccount;
        private DevExpress.XtraEditors.LabelControl lblOrderTime;
        private System.Windows.Forms.DataGridView dgvOrderProduct;
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbEvolateImage;
        /// <summary>
        /// ToolStripSeparator fields in this list only divide a menu visually; they raise no click
        /// of their own.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuOrder;
        private System.Windows.Forms.ToolStripMenuItem tsMenuSelectOrderForOnePerson;
        /// <summary>
        /// Declared as a menu item. A separate ToolStripButton named tsdExport appears further
        /// down, and the two are distinct objects with separate click events.
        /// </summary>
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
        /// <summary>
        /// Despite its name this is a ToolStripSeparator, as are toolStripMenuItem4 and
        /// toolStripMenuItem6. By contrast, toolStripMenuItem13 above is a real ToolStripMenuItem.
        /// </summary>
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
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// A ToolStripDropDownButton such as tsdBatchEdit or tsdSysSetting shows its items in a
        /// drop-down. tsdPrintTogher, tsdPrintLogistics, tsdExport and tsdPrintDelivery share the
        /// tsd prefix but are plain ToolStripButton fields that act on a single click.
        /// </summary>
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripDropDownButton tsdBatchEdit;
        private System.Windows.Forms.ToolStripMenuItem tsPrintInfo;
        private System.Windows.Forms.ToolStripMenuItem tsSellerRemark;
        private System.Windows.Forms.ToolStripMenuItem tsSellerInfo;
        private System.Windows.Forms.ToolStripMenuItem tsBatchDelete;
        private System.Windows.Forms.ToolStripDropDownButton tsdSysSetting;
        private System.Windows.Forms.ToolStripMenuItem tsPrintSetting;
        private System.Windows.Forms.ToolStripMenuItem tsManageLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsManagerDelivery;
        private System.Windows.Forms.ToolStripMenuItem tsManagerSender;
        private System.Windows.Forms.ToolStripMenuItem tsColumnVisableSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// A standard WinForms ComboBox, not a DevExpress editor. Its value comes from
        /// SelectedIndex or SelectedItem rather than a DevExpress EditValue.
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
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl lblExpressCompany;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// A MemoEdit, the multi-line DevExpress editor, whereas the other detail inputs are
        /// single-line TextEdit controls.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit txtSellerRemark;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsdPrintTogher;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        /// <summary>
        /// This field is named TabControl, the same as the System.Windows.Forms.TabControl type.
        /// Because class members are found before imported types, the bare name inside this class
        /// means this XtraTabControl field, and code wanting the WinForms type must use its fully
        /// qualified name.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage tabBaseInfo;
        private DevExpress.XtraTab.XtraTabPage tabExpressInfo;
        /// <summary>
        /// The only control field declared public, so code outside this class can reach this grid
        /// directly. Its type, RenrafenDataGridViewWithCheckBox, comes from the Renrafen toolbox
        /// rather than from WinForms or DevExpress.
        /// </summary>
        public Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvOrderList;
        private System.Windows.Forms.ContextMenuStrip contextMenuOrderProduct;
        private System.Windows.Forms.ToolStripMenuItem tsCopyProductName;
        private System.Windows.Forms.Button btnFollowLogistic;
        private DevExpress.XtraTab.XtraTabPage tabExpressQuery;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblExpressCompanyName;
        private DevExpress.XtraEditors.TextEdit txtExpressCompanyName;
        private DevExpress.XtraEditors.TextEdit txtSendGoodsTime;
        private System.Windows.Forms.Label lblSendGoodsTime;
        /// <summary>
        /// colOperation and colOperationAddress are only column objects. A column appears in a grid
        /// once it is added to that grid's Columns collection.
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
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        /// <summary>
        /// The identifier is written in Chinese characters. It is a valid C# name and must be
        /// referenced exactly as written.
        /// </summary>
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
        /// <summary>
        /// These four tsb items are near-duplicates of the tsSet... items just above, differing in
        /// prefix; tsDeliveryNotPrint and tsbSetDeliveryNotPrinted also differ in wording. They are
        /// separate objects, so enabling, hiding or handling one set does not affect the other.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsbSetLogisticsPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsbSetLogisticsNotPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsbSetDeliveryPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsbSetDeliveryNotPrinted;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.PictureBox pbIM;
        private DevExpress.XtraEditors.TextEdit txtOrderTime;
        private System.Windows.Forms.ToolStripMenuItem tsCanDzmdManage;
        private System.Windows.Forms.ToolStripButton tsdPrintLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsCancelWaybillCode;
        private System.Windows.Forms.ToolStripMenuItem tsDefaultProvince;
        private System.Windows.Forms.ToolStripMenuItem tsGetNewWaybillCode;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem tsSetDzmdAccount;
        private System.Windows.Forms.ToolStripMenuItem tsCancelMailNo;
        private System.Windows.Forms.ToolStripButton tsdExport;
        private DevExpress.XtraEditors.LabelControl lblBuyerNick;
        /// <summary>
        /// labelControl1 through labelControl5, declared among the search inputs, keep generic
        /// names. Nothing in the names ties a label to txtNick, txtBuyerName, txtLogicNo, txtCode
        /// or txtTelPhone, so pairings must be read from the layout code.
        /// </summary>
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.ToolStripButton tsdPrintDelivery;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.TextEdit txtNick;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtBuyerName;
        private DevExpress.XtraEditors.TextEdit txtLogicNo;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtCode;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtTelPhone;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        /// <summary>
        /// Despite the lbl prefix this is a DataGridViewImageColumn, so its cells hold images
        /// rather than label text.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn lblImage;
        /// <summary>
        /// colId, colShopId, colOnlineKey and bill_orderId are declared as text-box columns. Any
        /// value bound to them is shown as formatted text and edited as text.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShopId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOnlineKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn bill_orderId;
        /// <summary>
        /// The only link column in this set. Its cells render as hyperlinks, and clicks on the link
        /// raise the grid's CellContentClick event instead of starting a text edit.
        /// </summary>
        private System.Windows.Forms.DataGridViewLinkColumn colProductName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductShortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSellProp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNums;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPreferential;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotalPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRefoundState;
        /// <summary>
        /// productState, like bill_orderId, does not use the col prefix of the other columns, so a
        /// search by that prefix will miss both.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn productState;
    }
}
