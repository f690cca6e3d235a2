/*
 * Hosts the order-list screen as a DevExpress user control and, alongside its grid, toolbar and
 * filter controls, runs two background polls and fills the filter combo boxes. OrderListPresenter
 * must be assigned before any timer or Init method runs, because every tick, worker thread and UI
 * callback here calls into it. The message poll starts with InitMessageShowView, first fires after
 * 100 ms and then every three hours, collects order codes on a worker thread into _dicOrderCode,
 * and hands display back to the UI thread with BeginInvoke. The refund poll follows the same
 * pattern on a configurable interval, and InitcmbShop rebinds the shop list only when its set of
 * values differs.
 */
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.View.Properties;
using jalrero.OrderCommon.Common.PublicControl;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace jalrero.DOUYINOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        private bool _isUnite;

        private string _expressCompany = string.Empty;

        private string _sendGoodsTime = string.Empty;

        private bool _isTurnPage;

        private bool _isPringRefund;

        private int _sysId;

        private int _orderId;

        private int _pageCount;

        private int _pageNum;

        private int _pageSize;

        private int _orderCount;

        private Color defaultColorForFirst = Color.White;

        private Color defaultColorForSecond = Color.White;

        private ToolTip _toolTip;

        private Thread _thread;

        private Timer _timerStartPreferential;

        private Timer _timer;

        private IList<Sys_shop> _shopList;

        private bool _IsPrintDZMD;

        private bool _IsSendGoods;

        private Thread _threadrefund;

        private Timer _timerRefund;

        /// <summary>
        /// Refund polling interval in milliseconds: the configured PollingMinute value times 60000,
        /// so 5 minutes gives 300000. A result of zero or less makes InitRefundShowView return
        /// without starting the refund timer.
        /// </summary>
        private int _Interval = DataConvert.ToInt(60000 * DataConvert.ToInt(ConfigData.GetSysConfig("AppConfig", "DouYinService", "PollingMinute", "")));

        /// <summary>
        /// Public and static, so a single value is shared by every instance of this control and can
        /// be read or replaced from outside it.
        /// </summary>
        public static OrderAndProductDetailEntity preOrderEntity;

        /// <summary>
        /// readonly fixes only the list reference; its contents can still be added to or cleared.
        /// </summary>
        private readonly List<string> _allColumns = new List<string>();

        private Dictionary<string, string> _dicUnite = new Dictionary<string, string>();

        /// <summary>
        /// Keyed by bool, so it can hold at most two entries, one for true and one for false.
        /// </summary>
        public Dictionary<bool, string> _dicProvinceId = new Dictionary<bool, string>();

        /// <summary>
        /// Holds the latest result of StartThread; it is written on the worker thread and read by
        /// show on the UI thread after BeginInvoke.
        /// </summary>
        private Dictionary<int, IList<string>> _dicOrderCode = new Dictionary<int, IList<string>>();

        private Dictionary<string ,Dictionary<string,IList<DeliveryDetails>>> expressInfoDic = new Dictionary<string, Dictionary<string, IList<DeliveryDetails>>>();

        private IContainer components;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private SplitContainer splitContainerForAll;
        private DevExpress.XtraEditors.SimpleButton btnRedownloadOrder;
        private DevExpress.XtraEditors.SimpleButton btnSave;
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
        private ToolStrip tsMain;
        private ToolStripButton tsbDownload;
        private ToolStripDropDownButton tsdBatchEdit;
        private ToolStripMenuItem tsPrintInfo;
        private ToolStripMenuItem tsSellerRemark;
        private ToolStripMenuItem tsSellerInfo;
        private ToolStripMenuItem tsBatchDelete;
        private ToolStripDropDownButton tsdSysSetting;
        private ToolStripMenuItem tsPrintSetting;
        private ToolStripMenuItem tsManageLogistics;
        private ToolStripMenuItem tsManagerDelivery;
        private ToolStripMenuItem tsManagerSender;
        private ToolStripMenuItem tsProductShortName;
        private ToolStripMenuItem tsColumnVisableSetting;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator5;
        private DevExpress.XtraEditors.SimpleButton btnHighSearch;
        private DevExpress.XtraEditors.TextEdit txtSearchCondition;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private RenrafenComboBoxWithImg cmbShop;
        private TableLayoutPanel tableLayoutPanel3;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tsdPrintTogher;
        private ToolStripSeparator toolStripSeparator8;
        public RenrafenDataGridViewWithCheckBox dgvOrderList;
        private ContextMenuStrip contextMenuOrderProduct;
        private ToolStripMenuItem tsCopyProductName;
        private ToolStripMenuItem tsbSetLogisticsPrinted;
        private ToolStripMenuItem tsbSetLogisticsNotPrinted;
        private ToolStripMenuItem tsbSetDeliveryPrinted;
        private ToolStripMenuItem tsbSetDeliveryNotPrinted;
        private ToolStripMenuItem tsCanDzmdManage;
        private ToolStripButton tsdPrintLogistics;
        private ToolStripMenuItem tsDefaultProvince;
        private ToolStripMenuItem tsSetDzmdAccount;
        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage tabBaseInfo;
        private SplitContainer splitContainerForBaseInfo;
        private TableLayoutPanel tableLayoutPanel2;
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
        private ComboBox cmbExpressCompany;
        private DevExpress.XtraEditors.TextEdit txtReceiver;
        private DevExpress.XtraEditors.TextEdit txtStreetAddress;
        private DataGridView dgvOrderProduct;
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
        private ToolStripMenuItem tsPrintedLogisticsNo;
        private DevExpress.XtraEditors.TextEdit txtBuyerMessage;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SimpleButton btnSearchMissedOrder;
        private ToolStripDropDownButton toolStripSplitBtDelete;
        private ToolStripMenuItem ToolStripMenuItemDeleteOrders;
        private ToolStripMenuItem 删除订单ToolStripMenuItem;
        private DevExpress.XtraEditors.SimpleButton btSortSetting;
        private Label lblSelectCount;
        private DevExpress.XtraEditors.SimpleButton btnResetPageSize;
        private DevExpress.XtraEditors.TextEdit txtPage;
        private DevExpress.XtraEditors.LabelControl lblPageMessage;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnturn;
        private DevExpress.XtraEditors.SimpleButton btnPrev;
        private ToolStripMenuItem tsExpressTransferSet;
        private ToolStripMenuItem tsSetSFAccount;
        private ToolStripMenuItem tsWaybillCount;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem tsdPrintDelivery;
        private ToolStripMenuItem tsPrintBillOfLoading;
        private ToolStripMenuItem tsTMSInfoSet;
        private ToolStripMenuItem tsKdnServiceSet;
        private ToolStripMenuItem tsNotPddInfoSet;
        private ToolStripMenuItem ToolSearchExpress;
        private ToolStripMenuItem tsSetJDCode;
        private ToolStripMenuItem tsExpressCheck;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem tsWaybillShare;
        private ToolStripMenuItem tstipSet;
        private ToolStripMenuItem tsPrintLogistics;
        private ToolStripMenuItem tsPrintDelivery;
        private ToolStripMenuItem tsPrintTogher;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem 批量修改ToolStripMenuItem;
        private ToolStripMenuItem tsBatchEditPrintInfo;
        private ToolStripMenuItem tsBatchEditSellerRemark;
        private ToolStripMenuItem tsBatchSenderInfo;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem tsSetLogisticsPrinted;
        private ToolStripMenuItem tsSetLogisticsNotPrinted;
        private ToolStripMenuItem tsSetDeliveryPrinted;
        private ToolStripMenuItem tsDeliveryNotPrint;
        private ToolStripMenuItem 设置订单已发货ToolStripMenuItem;
        private ToolStripMenuItem tsBatchSendGoods;
        private ToolStripMenuItem toolStripSmsSend;
        private ToolStripMenuItem tsBatchEovalute;
        private ToolStripMenuItem tsBatchCheckOrderDelivery;
        private ToolStripMenuItem tsbExport;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem tsCancelPddWaybillCode;
        private ToolStripMenuItem tsCancelWaybillCode;
        private ToolStripMenuItem tsCancelMailNo;
        private ToolStripMenuItem tsPrintSplitLogistics;
        private ToolStripMenuItem tsGetNewWaybillCode;
        private ToolStripMenuItem tsCreateGYLOrder;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem tsSelectAll;
        private ToolStripMenuItem tsReverseSelect;
        private ToolStripMenuItem tsClearSelect;
        private ToolStripMenuItem tsMenuSelectOrderForOnePerson;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem txMenuCopyOrderCode;
        private ToolStripMenuItem tsCopylogisticsNo;
        private ToolStripMenuItem tsReDownloadOrder;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem tsDeleteOrder;
        private ToolStripMenuItem tsAbandonOrder;
        private ToolStripMenuItem tsRecoveryOrder;
        private ContextMenuStrip contextMenuOrder;
        private ToolStripMenuItem tsSetAlphaInfo;
        private ToolStripMenuItem tsBatchProductSendGoods;
        private ToolStripDropDownButton tsbBatchSendGoods;
        private ToolStripMenuItem tsPageBatchSendGoods;
        private ToolStripMenuItem tsPageScanCodeSendGoods;
        private ToolStripSeparator toolStripSeparator16;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colShopId;
        private DataGridViewTextBoxColumn bill_orderId;
        private DataGridViewImageColumn lblImage;
        private DataGridViewTextBoxColumn colProductName;
        private DataGridViewTextBoxColumn colProductShortName;
        private DataGridViewTextBoxColumn colSellProp;
        private DataGridViewTextBoxColumn colProductCode;
        private DataGridViewTextBoxColumn colProductonlinekey;
        private DataGridViewTextBoxColumn colOnlineKey;
        private DataGridViewTextBoxColumn colPrice;
        private DataGridViewTextBoxColumn colNums;
        private DataGridViewTextBoxColumn colPreferential;
        private DataGridViewTextBoxColumn colTotalPrice;
        private DataGridViewTextBoxColumn ProductState;
        private DataGridViewTextBoxColumn RefundState;
        private DataGridViewTextBoxColumn logisticsName;
        private DataGridViewTextBoxColumn logisticscode;
        private DataGridViewTextBoxColumn logisticstime;
        private ToolStripMenuItem btnShipSorting;
        private ToolStripMenuItem tsPrintRefundOrder;
        private UcCustomizeComboBox cmbDistrictScreening;
        private UcCustomizeComboBox cmbOrderState;
        private UcCustomizeComboBox cmbship;
        private UcCustomizeComboBox cmbPrintState;
        private UcCustomizeComboBox cmbSorting;
        private UcCustomizeComboBox cmbOrderTime;
        private UcCustomizeComboBox cmbUnite;
        private UcCustomizeComboBox cmbSearchCondition;
        private ToolStripMenuItem tsTradeAddress;
        private ToolStripMenuItem tsBatchAfterSendGoods;
        private ToolStripMenuItem tsCancelDYWaybillCode;
        private DevExpress.XtraEditors.SimpleButton btnShowPlaintext;
        private DevExpress.XtraEditors.LabelControl lbDetail;
        private DevExpress.XtraEditors.TextEdit txtStreetName;
        private ToolStripMenuItem tsPrintLog;
        private ToolStripMenuItem tsDistributeOrder;
        private ToolStripMenuItem tsCancelDistributeOrder;

        /// <summary>
        /// Assigned from outside. The timers, worker threads and UI callbacks below all call
        /// through it, so it must be set before OnStartPreferetialView, InitMessageShowView or
        /// InitRefundShowView starts a timer.
        /// </summary>
        public IOrderListPresenter OrderListPresenter { get; set; }



        public OrderListView()
        {
            InitializeComponent();
            InitFrozenColumn();
            // the detail pane is pinned at its contents' height (down to 保存 and 重新下载该订单), which the font scaling (AutoScaleMode.Font)
            // makes taller than the 250 px that splitContainerForAll_Paint pins it at
            Jalrero.OrderCommon.Common.DetailPane.Pin(splitContainerForAll, splitContainerForAll_Paint, btnSave);
        }

        /// <summary>
        /// Schedules one delayed call, with secondTime in seconds, so 5 gives a 5000 ms interval.
        /// The tick handler stops the timer before calling the presenter, so
        /// OnStartPreferentialView runs once for each call of this method. Each call creates a new
        /// timer and replaces the one held in the field.
        /// </summary>
        public void OnStartPreferetialView(int secondTime)
        {
            _timerStartPreferential = new Timer();
            _timerStartPreferential.Interval = secondTime * 1000;
            _timerStartPreferential.Tick += _timerStartPreferential_Tick;
            _timerStartPreferential.Start();
        }

        private void _timerStartPreferential_Tick(object sender, EventArgs e)
        {
            _timerStartPreferential.Stop();
            OrderListPresenter.OnStartPreferentialView();
        }

        /// <summary>
        /// Returns an image compiled into the project's resources; nothing is read from disk here.
        /// </summary>
        public Image GetPreferentialImage()
        {
            return Resources.抖音;
        }

        /// <summary>
        /// The first tick comes after 100 ms, so the first poll starts almost at once. _timer_Tick
        /// then raises the interval to 10800000 ms (three hours) for every later tick.
        /// </summary>
        public void InitMessageShowView()
        {
            _timer = new Timer();
            _timer.Interval = 100;
            _timer.Tick += new EventHandler(_timer_Tick);
            _timer.Start();
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Every tick sets the same three-hour value, so only the first tick actually changes
            // the interval.
            _timer.Interval = 10800000;
            Addthread();
        }

        /// <summary>
        /// Each tick creates a new thread. IsBackground lets the process exit without waiting for
        /// it.
        /// </summary>
        private void Addthread()
        {
            _thread = new Thread(StartThread);
            _thread.IsBackground = true;
            _thread.Start();
        }

        /// <summary>
        /// Runs off the UI thread, so it touches no controls directly. It builds the code
        /// dictionary from the presenter and hands display to the UI thread through BeginInvoke.
        /// </summary>
        private void StartThread()
        {
            Dictionary<int, IList<string>> ordersList = new Dictionary<int, IList<string>>();
            try
            {
                // GetOrdersList supplies the codes grouped by integer key, and its result replaces
                // the empty dictionary created above.
                ordersList = OrderListPresenter.GetOrdersList();
                // This step is controlled by the DYExpressCheck AutoCheck user setting, which
                // defaults to false. When it is on, codes from GetDeliveryOrdersExpressCheck are
                // added under key 8 next to the presenter's other groups.
                if (DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "DYExpressCheck", "AutoCheck", "false")))
                {
                    IList<string> refreshDeliveryCodeList = OrderListPresenter.GetDeliveryOrdersExpressCheck();
                    if (refreshDeliveryCodeList != null && refreshDeliveryCodeList.Count > 0)
                    {
                        // Dictionary.Add throws if key 8 is already present. The catch below then
                        // logs the message, and nothing is shown for this round.
                        ordersList.Add(8, refreshDeliveryCodeList);
                    }
                }
                // Stored before the count check, so an empty result still replaces the previous
                // codes even though show is not queued.
                _dicOrderCode = ordersList;
                if (ordersList != null && ordersList.Count > 0)
                {
                    // BeginInvoke queues show on the thread that owns the control's handle and
                    // returns without waiting for it to run.
                    MethodInvoker show = new MethodInvoker(this.show);
                    this.BeginInvoke(show);
                }
            }
            catch (Exception ex)
            {
                // A failure in any presenter call ends this round with only a log entry. The timer
                // keeps running and starts another round three hours later.
                Log.WriteLog(ex.Message);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Runs on the UI thread and passes the dictionary last stored by StartThread to the
        /// presenter.
        /// </summary>
        private void show()
        {
            OrderListPresenter.show(_dicOrderCode, 10);
        }

        /// <summary>
        /// Does nothing when _Interval is zero or negative. Otherwise the first tick comes after
        /// 100 ms, and _timer_Refund then switches the timer to _Interval for later ticks.
        /// </summary>
        public void InitRefundShowView()
        {
            if (_Interval <= 0)
            {
                return;
            }

            _timerRefund = new Timer();
            _timerRefund.Interval = 100;
            _timerRefund.Tick += new EventHandler(_timer_Refund);
            _timerRefund.Start();
        }

        /// <summary>
        /// Switches the interval from the initial 100 ms to _Interval before starting the round, so
        /// with a PollingMinute of 2, later rounds come every 120000 ms.
        /// </summary>
        private void _timer_Refund(object sender, EventArgs e)
        {
            _timerRefund.Interval = _Interval;

            StateTask();
        }

        /// <summary>
        /// Skips this round while either _IsPrintDZMD or _IsSendGoods is true. The timer keeps
        /// running, so polling resumes at the first tick after both are false.
        /// </summary>
        private void StateTask()
        {
            if (!_IsPrintDZMD && !_IsSendGoods)
            {
                _threadrefund = new Thread(StartRefundThread);
                _threadrefund.IsBackground = true;
                _threadrefund.Start();
            }
        }

        /// <summary>
        /// Calls the presenter's polling service on the worker thread. Only a non-null out value
        /// leads to a UI callback; a null one ends the thread quietly.
        /// </summary>
        private void StartRefundThread()
        {
            object obj = null;
            OrderListPresenter.PollingSerivce(out obj);
            if (obj != null)
            {
                while (!this.IsHandleCreated) { };
                ShowTips ndt = new ShowTips(ShowCustom);

                this.BeginInvoke(ndt, obj);

            }
        }

        /// <summary>
        /// Runs on the UI thread and forwards the polled object unchanged to the presenter.
        /// </summary>
        private void ShowCustom(object obj)
        {
            OrderListPresenter.CustomMessaeShow(obj);
        }
        #region 初始化控件
        /// <summary>
        /// Draws the given states and selects value "0". With a null list the panel is left as it
        /// is, but the handler is still attached.
        /// </summary>
        public void InitcmbOrderState(IList<Bean> orderStateList)
        {
            if (orderStateList != null)
            {
                cmbOrderState.DrawPanel(orderStateList);
                cmbOrderState.SelectedValue = "0";
            }
            cmbOrderState.SelectedIndexChanged += new EventHandler(cmbOrderState_SelectedIndexChanged);
        }

        /// <summary>
        /// Detaches the handler first, so setting the default value "-1" does not run
        /// cmbship_SelectedIndexChanged and repeated calls leave a single subscription.
        /// </summary>
        public void InitcmbShipCompany(IList<Bean> shipCompanyList)
        {
            cmbship.SelectedIndexChanged -= cmbship_SelectedIndexChanged;
            if (shipCompanyList != null)
            {
                cmbship.DrawPanel(shipCompanyList);
                cmbship.SelectedValue = "-1";
            }
            cmbship.SelectedIndexChanged += new EventHandler(cmbship_SelectedIndexChanged);
        }

        /// <summary>
        /// Same pattern as the order-state box, with default value "-1". The handler is attached
        /// only after the default is set, so this call has not subscribed it yet when the selection
        /// is made.
        /// </summary>
        public void InitcmbPrintState(IList<Bean> printStateList)
        {
            if (printStateList != null)
            {
                cmbPrintState.DrawPanel(printStateList);
                cmbPrintState.SelectedValue = "-1";
            }
            cmbPrintState.SelectedIndexChanged += new EventHandler(cmbPrintState_SelectedIndexChanged);
        }

        /// <summary>
        /// Builds a fixed list of seven sort options valued "0" to "6". The DataSource is cleared
        /// before DrawPanel receives the new list.
        /// </summary>
        public void InitcmbSorting()
        {

            cmbSorting.DataSource = null;
            IList<Bean> sortList = new List<Bean>();
            sortList.Add(new Bean("按下单时间排序", "0"));
            sortList.Add(new Bean("按付款时间排序", "1"));
            sortList.Add(new Bean("按交易类型排序", "2"));
            sortList.Add(new Bean("按收货人所在地区排序", "3"));
            sortList.Add(new Bean("按配送方式排序", "4"));
            sortList.Add(new Bean("按快递单打印状态排序", "5"));
            sortList.Add(new Bean("按发货单打印状态排序", "6"));
            cmbSorting.DrawPanel(sortList);
            cmbSorting.SelectedIndexChanged += new EventHandler(cmbSorting_SelectedIndexChanged);
        }

        /// <summary>
        /// Default value "-1" is selected only when a list is supplied. The change handler is
        /// attached in both cases.
        /// </summary>
        public void InitcmbOrderTime(IList<Bean> allOrderTimeList)
        {
            if (allOrderTimeList != null)
            {
                cmbOrderTime.DrawPanel(allOrderTimeList);
                cmbOrderTime.SelectedValue = "-1";
            }
            cmbOrderTime.SelectedIndexChanged += new EventHandler(cmbOrderTime_SelectedIndexChanged);
        }

        /// <summary>
        /// Fixed filter list: an empty entry valued "0" plus twelve named filters. The values do
        /// not follow display order ("4" follows "1", and "2" and "3" come later), so code that
        /// reads the selection must go by SelectedValue, not by index.
        /// </summary>
        public void InitcmbUnite()
        {
            cmbUnite.DataSource = null;
            IList<Bean> uniteList = new List<Bean>();
            uniteList.Add(new Bean("", "0"));
            uniteList.Add(new Bean("仅显示可合并订单", "1"));
            uniteList.Add(new Bean("仅显示不可合并订单", "4"));
            uniteList.Add(new Bean("仅显示有卖家备注订单", "5"));
            uniteList.Add(new Bean("仅显示无卖家备注订单", "6"));
            uniteList.Add(new Bean("仅显示数量大于1的订单", "2"));
            uniteList.Add(new Bean("仅显示数量等于1的订单", "3"));
            uniteList.Add(new Bean("即将超时发货订单（12小时内）", "7"));
            uniteList.Add(new Bean("已超时发货订单", "8"));
            uniteList.Add(new Bean("仅显示买家申请修改地址订单", "9"));
            uniteList.Add(new Bean("仅显示自动变更地址订单", "10"));
            uniteList.Add(new Bean("仅显示自动处理售后订单", "11"));
            uniteList.Add(new Bean("仅显示自动处理取消订单", "12"));
            cmbUnite.DrawPanel(uniteList);
            cmbUnite.SelectedIndexChanged += new EventHandler(cmbUnite_SelectedIndexChanged);
        }

        /// <summary>
        /// Changes the caller's list in place: it appends a "-2" entry at the end and inserts a
        /// "-1" entry at the front. Three provinces therefore become five entries, with "-1" first
        /// and "-2" last. A null list leaves the box and its handler untouched.
        /// </summary>
        public void InitcmbDistrictScreening(IList<Bean> districtScreeningList)
        {
            if (districtScreeningList != null)
            {
                cmbDistrictScreening.SelectedIndexChanged -= cmbDistrictScreening_SelectedIndexChanged;
                Bean temp = new Bean();
                temp.Name = "设置筛选条件";
                temp.Value = "-2";
                districtScreeningList.Add(temp);
                temp = new Bean();
                temp.Name = "所有省份";
                temp.Value = "-1";
                districtScreeningList.Insert(0, temp);
                cmbDistrictScreening.DrawPanel(districtScreeningList);
                cmbDistrictScreening.SelectedIndexChanged += new EventHandler(cmbDistrictScreening_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Offers two choices: an empty entry "0" and a grouping option valued "2".
        /// </summary>
        public void InitcmbSearchCondition()
        {
            cmbSearchCondition.DataSource = null;
            IList<Bean> conditionList = new List<Bean>();
            conditionList.Add(new Bean("", "0"));
            conditionList.Add(new Bean("相同销售属性订单排在一起", "2"));
            cmbSearchCondition.DrawPanel(conditionList);
            cmbSearchCondition.SelectedIndexChanged += new EventHandler(cmbSearchCondition_SelectedIndexChanged);
        }

        /// <summary>
        /// Returns at once when ShopHasChange finds the same set of shop values, so the current
        /// binding and selection stay as they are.
        /// </summary>
        public void InitcmbShop(IList<BeanWithImg> shopListImg)
        {
            if (!ShopHasChange(shopListImg))
            {
                return;
            }

            string selectTag = string.Empty;
            try
            {
                cmbShop.SelectedIndexChanged -= new EventHandler(cmbShop_SelectedIndexChanged);
            }
            catch
            {

            }
            // Remembers the selected shop value before rebinding, so the same shop can be selected
            // again if it is still in the new list.
            if (cmbShop.SelectedIndex != -1)
            {
                selectTag = DataConvert.ToString(cmbShop.SelectedValue);
            }

            if (shopListImg != null)
            {

                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = shopListImg;


                // With no earlier selection the first shop is chosen; otherwise the remembered
                // value is set again.
                if (string.IsNullOrEmpty(selectTag))
                {
                    cmbShop.SelectedIndex = 0;
                }
                else
                {
                    cmbShop.SelectedValue = selectTag;
                }
            }
            // The handler is reattached only after the selection is restored, so rebinding and
            // reselecting happen while this method has it detached.
            cmbShop.SelectedIndexChanged += new EventHandler(cmbShop_SelectedIndexChanged);
        }

        /// <summary>
        /// Compares the bound list with the new one as sets of Value, using ==. A different count,
        /// or any old value missing from the new list, counts as a change; order does not. For
        /// example, old A,B and new B,A gives false, while old A,B and new A,C gives true.
        /// </summary>
        private bool ShopHasChange(IList<BeanWithImg> shopListImg)
        {
            // A first binding counts as a change whenever a list is supplied.
            if (cmbShop.DataSource == null && shopListImg != null)
            {
                return true;
            }
            IList<BeanWithImg> oldShopList = (IList<BeanWithImg>)cmbShop.DataSource;
            if (oldShopList == null && shopListImg == null)
            {
                return false;
            }
            if ((shopListImg == null && oldShopList != null) || (shopListImg != null && oldShopList == null))
            {
                return true;
            }
            // Counts must match before the value scan, which only checks that each old value
            // appears somewhere in the new list.
            if (oldShopList.Count != shopListImg.Count)
            {
                return true;
            }
            for (int i = 0; i < oldShopList.Count; i++)
            {
                bool _isExist = false;
                for (int j = 0; j < shopListImg.Count; j++)
                {
                    if (oldShopList[i].Value == shopListImg[j].Value)
                    {
                        _isExist = true;
                        break;
                    }
                }
                if (!_isExist)
                {
                    return true;
                }
            }

            // Reached only when the counts match and every old value was found in the new list.
            return false;
        }
        #endregion
    }
}
