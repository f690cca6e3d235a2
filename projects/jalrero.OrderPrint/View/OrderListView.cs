/*
 * Holds the state and setup code for an order-list user control: paging counters, filter strings,
 * shop and remote-area lists, merge and free-shipping bookkeeping, and the controls of its
 * toolbars, detail pane and grids. The constructor builds the controls, pins the detail pane, and
 * shows the export menu item only when a configured name matches one of the platform-1 shops. The
 * public Init methods then fill the filter drop-downs. Each one assigns its items and default
 * value before it attaches its SelectedIndexChanged handler, so setting the default does not reach
 * that handler. The shop drop-down is rebound only when its set of shop values has changed, and
 * its previous selection is restored when it had one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using jalrero.OrderPrint.DbEntity;
using DevExpress.XtraEditors;
using jalrero.OrderCommon.Common.PublicControl;

namespace jalrero.OrderPrint.View
{
    /// <summary>
    /// 订单列表视图
    /// </summary>
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Presenter this view works with. It is a settable property, so it stays null until
        /// assigned from outside, and nothing here assigns it.
        /// </summary>
        public jalrero.OrderPrint.IPresenter.IOrderListPresenter OrderListPresenter { get; set; }

        /// <summary>
        /// 高亮部分
        /// </summary>
        private string _highLight;
        /// <summary>
        /// 筛选条件
        /// </summary>
        private string _printFilter;
        /// <summary>
        /// 特殊地址
        /// </summary>
        private string _specialAddress;

        /// <summary>
        /// Remote-area records. It has no initializer, so it is null until assigned.
        /// </summary>
        private IList<Bill_remoteArea> _remoteAreaList;

        /// <summary>
        /// Marked readonly, which fixes the list instance but still lets items be added or removed.
        /// </summary>
        readonly List<String> _allColumns=new List<string>();

        /// <summary>
        /// 淘宝快递公司名称
        /// </summary>
        private string _expressCompany=string.Empty;

        /// <summary>
        /// 发货时间
        /// </summary>
        private string _sendGoodsTime = string.Empty;

        /// <summary>
        /// 物流信息
        /// </summary>
        private Dictionary<string, Dictionary<string, IList<DeliveryDetails>>> expressInfoDic = new Dictionary<string, Dictionary<string, IList<DeliveryDetails>>>();

        /// <summary>
        /// 在线订单主键
        /// </summary>
        private Int32 _orderId;
        /// <summary>
        /// 店铺列表
        /// </summary>
        private IList<Sys_shop> _shopList;
        /// <summary>
        /// 用户系统编号
        /// </summary>
        private Int32 _sysId;
        /// <summary>
        /// 快递公司编号
        /// </summary>
        private Int32 _expressCompanyId;
        /// <summary>
        /// 总页数
        /// </summary>
        private Int32 _pageCount;
        /// <summary>
        /// 当前页码
        /// </summary>
        private Int32 _pageNum;
        /// <summary>
        /// 订单列表是否发生了翻页操作
        /// </summary>
        private bool _isTurnPage;
        /// <summary>
        /// (筛选后的)订单数
        /// </summary>
        private Int32 _orderCount;
        /// <summary>
        /// 每页显示数量
        /// </summary>
        private Int32 _pageSize;
        /// <summary>
        /// 总数量
        /// </summary>
        private Int32 _totalCount;

        /// <summary>
        /// Starts as Color.White, the same value as defaultColorForSecond below.
        /// </summary>
        private Color defaultColorForFirst=Color.White;

        private Color defaultColorForSecond=Color.White;

        /// <summary>
        /// 本月订单数量 
        /// </summary>
        private Int32 _monthCount;
        /// <summary>
        /// 是否显示合并单
        /// </summary>
        private bool _isUnite = false;
        /// <summary>
        /// 维护可合并订单字典
        /// </summary>
        private Dictionary<string, string> _dicUnite = new Dictionary<string, string>();

        /// <summary>
        /// Public field with no initializer, so it is null until something sets it.
        /// </summary>
        public OrderAndProductDetailEntity preOrderEntity;
        /// <summary>
        /// 存放不满足包邮设置的订单
        /// </summary>
        private IList<string> _orderListNoMs = new List<string>();
        /// <summary>
        /// 是否允许查看申请退款订单
        /// </summary>
        private bool _isCheckRefund = true;
        /// <summary>
        /// 是否允许发货退款订单
        /// </summary>
        private bool _isSendRefund = true;

        /// <summary>
        /// Keyed by bool, so it can hold at most two entries, one for true and one for false.
        /// </summary>
        public Dictionary<bool, string> _dicProvinceId = new Dictionary<bool, string>();

        /// <summary>
        /// Public, and starts as an empty DataTable with no columns or rows.
        /// </summary>
        public DataTable _logisticList = new DataTable();

        /// <summary>
        /// No initializer, so it is null until a timer is assigned.
        /// </summary>
        private Timer _timerStartPreferential;

        /// <summary>
        /// The control fields from here down are plain references. They must be assigned before the
        /// constructor's later steps and the Init methods dereference them.
        /// </summary>
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private System.Windows.Forms.SplitContainer splitContainerForAll;
        private System.Windows.Forms.SplitContainer splitContainerForBaseInfo;
        private DevExpress.XtraEditors.LabelControl lblSellerRemark;
        private DevExpress.XtraEditors.LabelControl lblBuyerMessage;
        private DevExpress.XtraEditors.SimpleButton btnRedownloadOrder;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.LabelControl lblEmail;
        private DevExpress.XtraEditors.TextEdit txtEmail;
        private DevExpress.XtraEditors.TextEdit txtBuyerMessage;
        private DevExpress.XtraEditors.TextEdit txtTotalPrice;
        private DevExpress.XtraEditors.TextEdit txtPayType;
        private DevExpress.XtraEditors.TextEdit txtBuyerNick;
        private DevExpress.XtraEditors.LabelControl lblTotalPrice;
        private DevExpress.XtraEditors.LabelControl lblPayType;
        private DevExpress.XtraEditors.LabelControl lblBuyerNick;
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
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton tsbDownload;
        private System.Windows.Forms.ToolStripDropDownButton tsdBatchEdit;
        private System.Windows.Forms.ToolStripMenuItem tsPrintInfo;
        private System.Windows.Forms.ToolStripMenuItem tsSellerRemark;
        private System.Windows.Forms.ToolStripMenuItem tsSellerInfo;
        private System.Windows.Forms.ToolStripMenuItem tsBatchDelete;
        private System.Windows.Forms.ToolStripButton tsbBatchEovalute;
        private System.Windows.Forms.ToolStripDropDownButton tsdSysSetting;
        private System.Windows.Forms.ToolStripMenuItem tsPrintSetting;
        private System.Windows.Forms.ToolStripMenuItem tsManageLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsManagerDelivery;
        private System.Windows.Forms.ToolStripMenuItem tsManagerSender;
        private System.Windows.Forms.ToolStripMenuItem tsProductShortName;
        private System.Windows.Forms.ToolStripMenuItem tsColumnVisableSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ComboBox cmbExpressCompany;
        private DevExpress.XtraEditors.TextEdit txtCustomerThird;
        private DevExpress.XtraEditors.LabelControl lblCustomerThird;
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
        private DevExpress.XtraEditors.TextEdit txtCustomerSecond;
        private DevExpress.XtraEditors.TextEdit txtCompany;
        private DevExpress.XtraEditors.TextEdit txtStreetAddress;
        private DevExpress.XtraEditors.LabelControl lblCustomerSecond;
        private DevExpress.XtraEditors.LabelControl lblCompany;
        private DevExpress.XtraEditors.LabelControl lblStreeAddress;
        private DevExpress.XtraEditors.LabelControl lblLogisticsNo;
        private DevExpress.XtraEditors.TextEdit txtRegisterNo;
        private DevExpress.XtraEditors.TextEdit txtZipCode;
        private DevExpress.XtraEditors.SimpleButton btnSettingCity;
        private DevExpress.XtraEditors.TextEdit txtCity;
        private DevExpress.XtraEditors.LabelControl lblCustomerFirst;
        private DevExpress.XtraEditors.LabelControl lblZipCode;
        private DevExpress.XtraEditors.LabelControl lblCity;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl lblExpressCompany;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.SimpleButton btnHighSearch;
        private DevExpress.XtraEditors.TextEdit txtSearchCondition;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbShop;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.MemoEdit txtSellerRemark;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsdPrintShare;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage tabBaseInfo;
        private DevExpress.XtraTab.XtraTabPage tabExpressInfo;
        /// <summary>
        /// Public, unlike most controls here, so code outside the class can reach the order grid
        /// directly.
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
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitBtDelete;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemOrderDelete;
        private System.Windows.Forms.ToolStripMenuItem tstipSet;
        private System.Windows.Forms.ToolStripMenuItem toolStripmUpdateLogi;
        private System.Windows.Forms.ToolStripMenuItem tsPrintedLogisticsNo;
        private System.Windows.Forms.ToolStripMenuItem toolStripSmsSend;
        private DevExpress.XtraEditors.SimpleButton btnSearchMissedOrder;
        private System.Windows.Forms.ToolStripMenuItem tsPrintSplitLogistics;
        private DevExpress.XtraEditors.SimpleButton btnResetPageSize;
        private DevExpress.XtraEditors.TextEdit txtPage;
        private DevExpress.XtraEditors.LabelControl lblPageMessage;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnturn;
        private DevExpress.XtraEditors.SimpleButton btnPrev;
        private DevExpress.XtraEditors.SimpleButton btSortSetting;
        private System.Windows.Forms.ToolStripMenuItem 删除订单ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemUniteSetting;
        private DevExpress.XtraEditors.TextEdit txtSplitCode;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.ToolStripMenuItem tsExpressTransferSet;
        private System.Windows.Forms.ToolStripMenuItem tsSetSFAccount;
        private System.Windows.Forms.ToolStripMenuItem tsWaybillCount;
        private System.Windows.Forms.ToolStripMenuItem tsCreateGYLOrder;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem tsdPrintDelivery;
        private System.Windows.Forms.ToolStripMenuItem tsPrintBillOfLoading;
        private System.Windows.Forms.ToolStripMenuItem tsShipSorting;
        private System.Windows.Forms.ToolStripMenuItem tsSetJDCode;
        private System.Windows.Forms.ToolStripMenuItem tsPrintBottomSheet;
        private System.Windows.Forms.ToolStripMenuItem tsKdnServiceSet;
        private System.Windows.Forms.ToolStripMenuItem tsGetJDNewCode;
        private System.Windows.Forms.ToolStripMenuItem tsDownloadOrderInvoice;
        private System.Windows.Forms.Label lblSelectCount;
        private System.Windows.Forms.ToolStripMenuItem tsPrintRefundLogistics;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripDropDownButton tsbBatchSendGoods;
        private System.Windows.Forms.ToolStripMenuItem tsPageBatchSendGoods;
        private System.Windows.Forms.ToolStripMenuItem tsPageScanCodeSendGoods;
        private System.Windows.Forms.ToolStripMenuItem tsBatchRefundSendGoods;
        private System.Windows.Forms.Button btnShowPhone;
        private System.Windows.Forms.Button btnShowMobile;
        private System.Windows.Forms.Button btnShowName;
        private System.Windows.Forms.Button btnShowAdress;
        /// <summary>
        /// These custom combo boxes are the filter drop-downs that the Init methods below fill
        /// through DrawPanel and preset through SelectedValue.
        /// </summary>
        private UcCustomizeComboBox cmbDistrictScreening;
        private UcCustomizeComboBox cmbOrderState;
        private UcCustomizeComboBox cmbship;
        private UcCustomizeComboBox cmbPrintState;
        private UcCustomizeComboBox cmbSorting;
        private UcCustomizeComboBox cmbOrderTime;
        private UcCustomizeComboBox cmbUnite;
        private UcCustomizeComboBox cmbSearchCondition;
        private System.Windows.Forms.ToolStripMenuItem tsRemoteAreaSet;
        private System.Windows.Forms.DataGridViewImageColumn lblImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShopId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOnlineKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn skuonlinekey;
        private System.Windows.Forms.DataGridViewTextBoxColumn bill_orderId;
        private System.Windows.Forms.DataGridViewLinkColumn colProductName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductShortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWeight;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSellProp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNums;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPreferential;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotalPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRefoundState;
        private System.Windows.Forms.DataGridViewTextBoxColumn productState;
        private DevExpress.XtraEditors.LabelControl lblRecoDeliveryCps;
        private System.Windows.Forms.ComboBox cmbRecoDeliveryCps;
        private System.Windows.Forms.ToolStripMenuItem tsPrintLog;
        private System.Windows.Forms.ToolStripMenuItem tsPrintSendLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsPrintRefundSendLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsdeliveryMaping;

        /// <summary>
        /// Runs the setup in a fixed order: controls first, then frozen columns, then the
        /// detail-pane pin, then the export item's visibility.
        /// </summary>
        public OrderListView()
        {
            // The steps after this call dereference control fields such as splitContainerForAll,
            // btnSave and tsbExport, so it has to come first.
            InitializeComponent();
            InitFrozenColumn(); //初始化冻结列
            // the detail pane is pinned at its contents' height (down to 保存 and 重新下载该订单), which the font scaling (AutoScaleMode.Font)
            // makes taller than the 250 px that splitContainerForAll_Paint pins it at
            Jalrero.OrderCommon.Common.DetailPane.Pin(splitContainerForAll, splitContainerForAll_Paint, btnSave);

            // The export item's visibility follows the match result directly: true shows it and
            // false hides it. It is set here at construction time.
            if (GetExportShowValue())
            {
                tsbExport.Visible = true;
            }
            else
            {
                tsbExport.Visible = false;
            }
        }

        /// <summary>
        /// Returns true when any name from the three export settings equals the Username or Name of
        /// a shop on platform 1, and false otherwise, including when no platform-1 shop matches.
        /// </summary>
        public Boolean GetExportShowValue()
        {
            String tb_exportCusValue1 = ConfigData.GetSysConfig("AppConfig", "Taobao", "tb_exportCusValue1", "");
            String tb_exportCusValue2 = ConfigData.GetSysConfig("AppConfig", "Taobao", "tb_exportCusValue2", "");
            String tb_exportCusValue3 = ConfigData.GetSysConfig("AppConfig", "Taobao", "tb_exportCusValue3", "");
            // Joins the three settings with commas into one list of names. For example, values
            // "a", "" and "b" give "a,,b".
            String tb_exportCusValue = tb_exportCusValue1 + "," + tb_exportCusValue2 + "," + tb_exportCusValue3;
            int[] query ={1};//淘宝平台=1
            IList<Sys_shop> shopList = ShopData.GetShopsBySys(query);
            Boolean isExp = false;
            if (!String.IsNullOrEmpty(tb_exportCusValue))
            {
                // Because the two separators are always present, Split returns at least three
                // entries, one per setting. "a,,b" gives "a", "" and "b", and the empty entry
                // compares equal only to a shop whose Username or Name is also empty.
                String[] sers = tb_exportCusValue.Split(',');
                if (sers.Length > 0)
                {
                    foreach (String s in sers)
                    {
                        foreach (Sys_shop shop in shopList)
                        {
                            // A match on either the shop's Username or its Name is enough.
                            if (s == shop.Username || s == shop.Name)
                            {
                                isExp = true;
                                // break leaves only the inner shop loop, and the outer loop
                                // carries on. Nothing sets isExp back to false, so once a match is
                                // found the result stays true.
                                break;
                            }
                        }
                    }
                }
            }
            return isExp;
        }

        #region 初始化主界面控件

        #region 店铺\From\Vip

        /// <summary>
        /// Reports whether the new shop list differs from what cmbShop is bound to, comparing only
        /// each item's Value, so order and display names are ignored. Current values [1,2] against
        /// new [2,1] give false. Current [1,2] against [1,3] give true, because 2 is not found.
        /// </summary>
        private bool ShopHasChange(IList<BeanWithImg> shopListImg)
        {
            // An unbound drop-down counts as changed as soon as a non-null list arrives.
            if (cmbShop.DataSource == null && shopListImg != null)
            {
                return true;
            }
            // If DataSource holds something other than an IList<BeanWithImg>, the as-cast gives
            // null and it is treated like an unbound list.
            IList<BeanWithImg> Bean = cmbShop.DataSource as IList<BeanWithImg>;
            if (shopListImg == null && Bean == null)
            {
                return false;
            }
            // When exactly one side is null, one has a list and the other does not, which counts
            // as a change.
            if ((shopListImg == null && Bean != null) || (shopListImg != null && Bean == null))
            {
                return true;
            }
            // Different counts are a change with no further checks, so the membership loop below
            // only runs on lists of equal length.
            if (Bean.Count != shopListImg.Count)
            {
                return true;
            }
            // Each current value must appear somewhere in the new list, and the check runs one way
            // only. With equal counts, current [1,1] against new [1,2] finds every current value
            // and returns false.
            for (int i = 0; i < Bean.Count; i++)
            {
                bool flg = false;
                for (int j = 0; j < shopListImg.Count; j++)
                {
                    if (Bean[i].Value == shopListImg[j].Value)
                    {
                        flg = true;
                        break;
                    }
                }
                if (!flg)
                {
                    return true;
                }
            }
            // The counts are equal and every current value was found, so the existing binding is
            // treated as unchanged.
            return false;
        }

        /// <summary>
        /// 初始化店铺下拉列表
        /// </summary>
        /// <param name="shopListImg">携带用户图片的下拉列表</param>
        public void InitcmbShop(IList<BeanWithImg> shopListImg)
        {
            // When the values are unchanged the method returns at once and the current binding and
            // selection stay as they are.
            if (!ShopHasChange(shopListImg))
            {
                return;
            }
            String oldvalue = String.Empty;
            // Removing the handler first keeps the rebind and the selection restore below from
            // running cmbShop_SelectedIndexChanged. Any exception from the removal is swallowed.
            try
            {
                cmbShop.SelectedIndexChanged -= cmbShop_SelectedIndexChanged;
            }
            catch { }
            // The selected shop value is captured before rebinding, because replacing DataSource
            // resets the selection.
            if (cmbShop.SelectedIndex != -1)
            {
                oldvalue = DataConvert.ToString(cmbShop.SelectedValue);
            }
            if (shopListImg != null)
            {
                // Binding an empty list first means the later assignment always rebinds, even when
                // shopListImg is the same instance that was already bound. Assigning an identical
                // DataSource again would not refresh the items.
                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = shopListImg;
                // With no earlier selection the first shop is chosen. Otherwise the earlier value
                // is restored through SelectedValue.
                if (string.IsNullOrEmpty(oldvalue))
                {
                    cmbShop.SelectedIndex = 0; 
                }
                else
                {
                    cmbShop.SelectedValue = oldvalue;
                }
            }
            // The removal above and this addition leave one net subscription per call, so repeated
            // calls do not stack handlers. It is reattached whether or not a new list was bound.
            cmbShop.SelectedIndexChanged += cmbShop_SelectedIndexChanged;
        }

        #endregion

        #region 地区筛选

        /// <summary>
        /// 初始化地区筛选下拉列表
        /// </summary>
        /// <param name="districtScreeningList">地区筛选下拉列表</param>
        public void InitcmbDistrictScreening(IList<Bean> districtScreeningList)
        {
            // A null list leaves the drop-down and its handler untouched.
            if (districtScreeningList != null)
            {
                // The handler is detached so drawing the new items cannot reach
                // cmbDistrictScreening_SelectedIndexChanged.
                cmbDistrictScreening.SelectedIndexChanged -= cmbDistrictScreening_SelectedIndexChanged;
                // Two fixed entries are added to the caller's own list, which is changed in place:
                // "设置筛选条件" (-2) at the end and "所有省份" (-1) at the front. Three provinces become
                // five entries with "所有省份" first, and passing the same list again adds both
                // entries a second time.
                Bean b = new Bean();
                b.Name = "设置筛选条件";
                b.Value = "-2";
                districtScreeningList.Add(b);
                b = new Bean();
                b.Name = "所有省份";
                b.Value = "-1";
                districtScreeningList.Insert(0, b);
                cmbDistrictScreening.DrawPanel(districtScreeningList); 
                // Reattached only inside the null check, matching the detach above.
                cmbDistrictScreening.SelectedIndexChanged += cmbDistrictScreening_SelectedIndexChanged;
            }
        }

        #endregion

        #region 表单状态
       
        /// <summary>
        /// 初始化表单状态下拉列表
        /// </summary>
        /// <param name="orderStateList">表单状态下拉列表</param>
        public void InitcmbOrderState(IList<Bean> orderStateList)
        {
            // On a null list the items are left as they were, but the handler is still attached.
            if (orderStateList != null)
            {
                cmbOrderState.DrawPanel(orderStateList);
                // The default "0" is set before the handler exists, so it does not run
                // cmbOrderState_SelectedIndexChanged.
                cmbOrderState.SelectedValue = "0";
            }
            // There is no matching removal, so each call adds one more subscription, and calling
            // this twice makes the handler run twice per change.
            cmbOrderState.SelectedIndexChanged += cmbOrderState_SelectedIndexChanged;
        }

        #endregion

        #region 快递公司
       
        /// <summary>
        /// 初始化快递公司下拉列表
        /// </summary>
        /// <param name="shipCompanyList">快递公司下拉列表</param>
        public void InitcmbShipCompany(IList<Bean> shipCompanyList)
        {
            if (shipCompanyList != null)
            {
                cmbship.DrawPanel(shipCompanyList);
                // The default "-1" is chosen before the handler is added, so it does not reach
                // cmbship_SelectedIndexChanged.
                cmbship.SelectedValue = "-1";
            }
            // As with order state, the handler is added even when the list is null and is never
            // removed, so a second call doubles it.
            cmbship.SelectedIndexChanged += cmbship_SelectedIndexChanged;
        }

        #endregion

        #region 排序方式
        
        /// <summary>
        /// 初始化排序方式下拉列表
        /// </summary>
        public void InitcmbSorting()
        {
            cmbSorting.DataSource = null;
            IList<Bean> sortingList = new List<Bean>();
            // Seven fixed options whose values run from "0" to "6" in list order. No default value
            // is chosen here.
            sortingList.Add(new Bean("按下单时间排序", "0"));
            sortingList.Add(new Bean("按付款时间排序", "1"));
            sortingList.Add(new Bean("按付款方式排序", "2"));
            sortingList.Add(new Bean("按收货人所在地区排序", "3"));
            sortingList.Add(new Bean("按配送方式排序", "4"));
            sortingList.Add(new Bean("按快递单打印状态排序", "5"));
            sortingList.Add(new Bean("按发货单打印状态排序", "6"));
            cmbSorting.DrawPanel(sortingList);
            // Added after DrawPanel and without a matching removal, so each call adds another
            // subscription.
            cmbSorting.SelectedIndexChanged += cmbSorting_SelectedIndexChanged;
        }

        #endregion

        #region 搜索条件
        
        /// <summary>
        /// 初始化
        /// </summary>
        public void InitcmbSearchCondition()
        {
            cmbSearchCondition.DataSource = null;
            IList<Bean> searchConditionList = new List<Bean>();
            // The first option has an empty name and value "0". The only other choice carries
            // value "2", so "1" is not offered.
            searchConditionList.Add(new Bean("", "0"));
            searchConditionList.Add(new Bean("相同销售属性订单排在一起", "2"));
            cmbSearchCondition.DrawPanel(searchConditionList);
            // This uses the same one-way subscription as the other filters. It is attached after
            // drawing, and repeated calls stack.
            cmbSearchCondition.SelectedIndexChanged += cmbSearchCondition_SelectedIndexChanged;
        }

        #endregion

        #region 订单合并
        
        /// <summary>
        /// 初始化合并订单下拉列表
        /// </summary>
        public void InitcmbUnite()
        {
            cmbUnite.DataSource = null;
            IList<Bean> uniteList = new List<Bean>();
            // Twelve fixed options with values "0" to "11". "0" has an empty name, and each other
            // value selects one "仅显示" condition covering 合并, 卖家备注, 数量, 天猫直送, 留言备注 or 处方药审核.
            uniteList.Add(new Bean("", "0"));
            uniteList.Add(new Bean("仅显示可合并订单", "1"));
            uniteList.Add(new Bean("仅显示不可合并订单", "2"));
            uniteList.Add(new Bean("仅显示有卖家备注订单", "3"));
            uniteList.Add(new Bean("仅显示无卖家备注订单", "4"));
            uniteList.Add(new Bean("仅显示数量大于1的订单", "5"));
            uniteList.Add(new Bean("仅显示数量等于1订单", "6"));
            uniteList.Add(new Bean("仅显示天猫直送订单", "7"));
            uniteList.Add(new Bean("仅显示非天猫直送订单", "8"));
            uniteList.Add(new Bean("仅显示无留言无备注订单", "9"));
            uniteList.Add(new Bean("仅显示处方药审核未通过订单", "10"));
            uniteList.Add(new Bean("仅显示处方药审核已通过订单", "11"));
            cmbUnite.DrawPanel(uniteList);//合并订单下拉列表
            // Attached after DrawPanel, so drawing the items does not reach
            // cmbUnite_SelectedIndexChanged.
            cmbUnite.SelectedIndexChanged += cmbUnite_SelectedIndexChanged;
        }

        #endregion

        #region 打印状态

        /// <summary>
        /// 初始化打印状态下拉列表
        /// </summary>
        /// <param name="printStateList">打印状态下拉列表</param>
        public void InitcmbPrintState(IList<Bean> printStateList)
        {
            // As with the other filters, a null list skips the items, but the handler below is
            // still attached.
            if (printStateList != null)
            {
                cmbPrintState.DrawPanel(printStateList);
                // The default "-1" is selected before the handler exists, so it does not run
                // cmbPrintState_SelectedIndexChanged.
                cmbPrintState.SelectedValue = "-1";
            }
            // Never removed, so repeated calls stack subscriptions.
            cmbPrintState.SelectedIndexChanged += cmbPrintState_SelectedIndexChanged;
        }

        #endregion

        #region 时间维度

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="allOrderTimeList">订单时间状态</param>
        public void InitcmbOrderTime(IList<Bean> allOrderTimeList)
        {
            // A null list leaves the items as they were, and the default "-1" is set only when new
            // items are drawn.
            if (allOrderTimeList != null)
            {
                cmbOrderTime.DrawPanel(allOrderTimeList);
                cmbOrderTime.SelectedValue = "-1";
            }
            // Attached after the default is set, adding one more subscription on each call.
            cmbOrderTime.SelectedIndexChanged += cmbOrderTime_SelectedIndexChanged;
        }

        #endregion

        #endregion
    }
}
