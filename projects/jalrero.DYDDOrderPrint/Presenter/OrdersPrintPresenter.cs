/*
 * Opens modal order-printing dialogs for a list of orders: logistics single and combined print,
 * delivery print, delivery-plus-logistics single and combined print, and a logistics
 * print-settings dialog. Each Start method initializes its view with the orders, hands sub-views
 * to shared sub-presenters (seller choice, ship template and logistics number, printer and
 * template), and calls ShowDialog last, after every sub-presenter has been started. Views and
 * sub-presenters are created on first property read and cached in fields, so repeated Start calls
 * reuse the same instances and any state they kept. Most sub-presenters are resolved through
 * ObjectGetter.GetPresenter, and several views receive this instance as their Presenter when they
 * are created. The class also declares kernel32 LoadLibrary, GetProcAddress and FreeLibrary
 * imports for loading a native library and resolving its functions by name.
 */
using jalrero.Common;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DzmdInfo = Jalrero.OrderCommon.DzmdInfo;
using LogisticsTmp = Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
namespace jalrero.DYDDOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        private List<EventWaitHandle> _waits;
        /// <summary>
        /// Injected service dependencies; being readonly, they are set only in the constructor and
        /// can't be replaced afterwards.
        /// </summary>
        private readonly IOrdersPrintDeliveryService _ordersPrintDeliveryService;
        private readonly IOrdersPrintLogisticsPluralityService _ordersPrintLogisticsPluralityService;
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        private readonly IPrintSetService _printSetService;
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IOrderListService _orderListService;
        private readonly IGetGoodsPrintService _getGoodsPrintService;
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;

        /// <summary>
        /// Stores each injected service exactly as given; no argument is checked here, so a null
        /// service shows up only when code in this class calls it.
        /// </summary>
        public OrdersPrintPresenter(IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService
            , IOrdersPrintDeliveryService ordersPrintDeliveryService
            , IOrdersPrintLogisticsPluralityService ordersPrintLogisticsPluralityService
            , IPrintSetService printSetService
            , IManageDeleveryService manageDeleveryService
            , IOrderListService orderListService
            , IGetGoodsPrintService getGoodsPrintService
            , IBatchEditPrintInfoService batchEditPrintInfoService)
        {
            _ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
            _ordersPrintDeliveryService = ordersPrintDeliveryService;
            _ordersPrintLogisticsPluralityService = ordersPrintLogisticsPluralityService;
            _printSetService = printSetService;
            _manageDeleveryService = manageDeleveryService;
            _orderListService = orderListService;
            _getGoodsPrintService = getGoodsPrintService;
            _batchEditPrintInfoService = batchEditPrintInfoService;
        }

        #region Views
        /// <summary>
        /// Each view below is created on the first read of its property and then cached, so every
        /// later Start call gets the same instance back; assigning null through the setter makes
        /// the next read build a fresh view.
        /// </summary>
        private JDProvinceNoDeleveryView _jdProvinceNoDeleveryView;
        public JDProvinceNoDeleveryView JdProvinceNoDeleveryView
        {
            get
            {
                if (_jdProvinceNoDeleveryView == null)
                {
                    _jdProvinceNoDeleveryView = new JDProvinceNoDeleveryView();
                }
                return _jdProvinceNoDeleveryView;
            }
            set { _jdProvinceNoDeleveryView = value; }
        }
        private BatchEditPrintInfoView _batchEditPrintInfoView;
        public BatchEditPrintInfoView BatchEditPrintInfoView
        {
            get
            {
                if (_batchEditPrintInfoView == null)
                {
                    _batchEditPrintInfoView = new BatchEditPrintInfoView();
                }
                return _batchEditPrintInfoView;
            }
            set { _batchEditPrintInfoView = value; }
        }

        private ProvincesOrderListView _provincesOrderListView;

        public ProvincesOrderListView ProvincesOrderListView
        {
            get
            {
                if (_provincesOrderListView == null)
                {
                    _provincesOrderListView = new ProvincesOrderListView();
                }
                return _provincesOrderListView;
            }
            set { _provincesOrderListView = value; }
        }

        /// <summary>
        /// This getter, like the other print views below, sets Presenter = this only when it
        /// creates the view itself; a view assigned through the setter keeps whatever Presenter it
        /// already had.
        /// </summary>
        private LogisticsSinglePrintView _logisticsSinglePrintView;
        public LogisticsSinglePrintView LogisticsSinglePrintView
        {
            get
            {
                if (_logisticsSinglePrintView == null)
                {
                    _logisticsSinglePrintView = new LogisticsSinglePrintView();
                    _logisticsSinglePrintView.Presenter = this;
                }
                return _logisticsSinglePrintView;
            }
            set { _logisticsSinglePrintView = value; }
        }
        private LogisticsPluralityPrintView _logisticsPluralityPrintView;
        public LogisticsPluralityPrintView LogisticsPluralityPrintView
        {
            get
            {
                if (_logisticsPluralityPrintView == null)
                {
                    _logisticsPluralityPrintView = new LogisticsPluralityPrintView();
                    _logisticsPluralityPrintView.Presenter = this;
                }
                return _logisticsPluralityPrintView;
            }
            set { _logisticsPluralityPrintView = value; }
        }
        private DeliveryPrintView _deliveryPrintView;
        public DeliveryPrintView DeliveryPrintView
        {
            get
            {
                if (_deliveryPrintView == null)
                {
                    _deliveryPrintView = new DeliveryPrintView();
                    _deliveryPrintView.Presenter = this;
                }
                return _deliveryPrintView;
            }
            set { _deliveryPrintView = value; }
        }
        private DeliveryAndLogisticsSinglePrintView _deliveryAndLogisticsSinglePrintView;
        public DeliveryAndLogisticsSinglePrintView DeliveryAndLogisticsSinglePrintView
        {
            get
            {
                if (_deliveryAndLogisticsSinglePrintView == null)
                {
                    _deliveryAndLogisticsSinglePrintView = new DeliveryAndLogisticsSinglePrintView();
                    _deliveryAndLogisticsSinglePrintView.Presenter = this;
                }
                return _deliveryAndLogisticsSinglePrintView;
            }
            set { _deliveryAndLogisticsSinglePrintView = value; }
        }
        private DeliveryAndLogisticsPluralityPrintView _deliveryAndLogisticsPluralityPrintView;
        public DeliveryAndLogisticsPluralityPrintView DeliveryAndLogisticsPluralityPrintView
        {
            get
            {
                if (_deliveryAndLogisticsPluralityPrintView == null)
                {
                    _deliveryAndLogisticsPluralityPrintView = new DeliveryAndLogisticsPluralityPrintView();
                    _deliveryAndLogisticsPluralityPrintView.Presenter = this;
                }
                return _deliveryAndLogisticsPluralityPrintView;
            }
            set { _deliveryAndLogisticsPluralityPrintView = value; }
        }
        private LogisticsPrintSetView _logisticsPrintSetView;
        public LogisticsPrintSetView LogisticsPrintSetView
        {
            get
            {
                if (_logisticsPrintSetView == null)
                {
                    _logisticsPrintSetView = new LogisticsPrintSetView();
                    _logisticsPrintSetView.Presenter = this;
                }
                return _logisticsPrintSetView;
            }
            set { _logisticsPrintSetView = value; }
        }
        /// <summary>
        /// Like the province, batch-edit and order-list views above, this view is created without
        /// being given a Presenter.
        /// </summary>
        private ShowLogisticsNoRecordView _showLogisticsNoRecordView;
        public ShowLogisticsNoRecordView ShowLogisticsNoRecordView
        {
            get
            {
                if (_showLogisticsNoRecordView == null)
                {
                    _showLogisticsNoRecordView = new ShowLogisticsNoRecordView();
                }
                return _showLogisticsNoRecordView;
            }
            set { _showLogisticsNoRecordView = value; }
        }
        #endregion
        #region Presenters
        /// <summary>
        /// Cached sub-presenters, each filled on the first read of its property below and reused
        /// afterwards.
        /// </summary>
        private IChoosePrinterAndTmpPresenter _choosePrinterAndTmpPresenter;
        private IChooseSalerPresenter _chooseSalerPresenter;
        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;
        private IPrintSetPresenter _printSetPresenter;
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private IAddDzmdInfoPresenter _addDzmdInfoPresenter;
        private LogisticsTmp.IPresenter.IDefaultProvincePresenter _defaultProvincePresenter;
        private DzmdInfo.IPresenter.IOrderPrintByCaiNiaoPresenter _orderPrintByCaiNiaoPresenter;
        private IOrderListPresenter _orderListPresenter;
        private LogisticsTmp.IPresenter.ILogisticsSplitSinglePrintPresenter _logisticsSplitSinglePrintPresenter;
        private LogisticsTmp.IPresenter.ILogisticsAddressReachablePresenter _logisticsAddressReachablePresenter;
        private DzmdInfo.IPresenter.ITmsWaybillCodeGetPresenter _tmsWaybillCodeGetPresenter;
        private DzmdInfo.IPresenter.IWjWaybillCodeGetPresenter _wjWaybillCodeGetPresenter;
        private DzmdInfo.IPresenter.IPddWaybillCodeGetPresenter _pddWaybillCodeGetPresenter;
        private DzmdInfo.IPresenter.IWdWaybillCodeGetPresenter _wdWaybillCodeGetPresenter;
        private DzmdInfo.IPresenter.IKdnWaybillCodeGetPresenter _kdnWaybillCodeGetPresenter;
        private DzmdInfo.IPresenter.ICNWaybillCodeGetPresenter _cnWaybillCodeGetPresenter;
        private DzmdInfo.IPresenter.IDYXDWaybillCodeGetPresenter _melledorWaybillCodeGetPresenter;
        private DzmdInfo.Presenter.NewDYDDWaybillAndPrintPresenter _newDyddWaybillAndPrintPresenter;
        private DzmdInfo.IPresenter.ISetAlphaInfoPresenter _setAlphaInfoPresenter;
        private IEditMerchantCodePresenter _editMerchantCodePresenter;
        private MelledorTipsView _melledorTipsView;
        private DzmdInfo.IPresenter.IAddKdInfoPresenter _addKdInfoPresenter;
        /// <summary>
        /// Resolved once through ObjectGetter.GetPresenter and cached; unlike the views, these
        /// presenter properties have no setter, so the cached instance can't be swapped from
        /// outside the class.
        /// </summary>
        public DzmdInfo.IPresenter.IDYXDWaybillCodeGetPresenter MELLEDORWaybillCodeGetPresenter
        {
            get
            {
                if (_melledorWaybillCodeGetPresenter == null)
                {
                    _melledorWaybillCodeGetPresenter = ObjectGetter.GetPresenter<DzmdInfo.IPresenter.IDYXDWaybillCodeGetPresenter>();
                }
                return _melledorWaybillCodeGetPresenter;
            }
        }
        public DzmdInfo.Presenter.NewDYDDWaybillAndPrintPresenter NewDYDDWaybillAndPrintPresenter
        {
            get
            {
                if (_newDyddWaybillAndPrintPresenter == null)
                {
                    // The only sub-presenter built with new instead of ObjectGetter.GetPresenter,
                    // which is why its field and property use the concrete class rather than an
                    // interface.
                    _newDyddWaybillAndPrintPresenter = new DzmdInfo.Presenter.NewDYDDWaybillAndPrintPresenter();
                }
                return _newDyddWaybillAndPrintPresenter;
            }
        }
        public DzmdInfo.IPresenter.ISetAlphaInfoPresenter SetAlphaInfoPresenter
        {
            get
            {
                if (_setAlphaInfoPresenter == null)
                {
                    _setAlphaInfoPresenter = ObjectGetter.GetPresenter<DzmdInfo.IPresenter.ISetAlphaInfoPresenter>();
                }
                return _setAlphaInfoPresenter;
            }
        }
        /// <summary>
        /// A view kept among the presenters; it is lazily created like the others and gets no
        /// Presenter assignment.
        /// </summary>
        public MelledorTipsView MelledorTipsView
        {
            get
            {
                if (_melledorTipsView == null)
                {
                    _melledorTipsView = new MelledorTipsView();
                }
                return _melledorTipsView;
            }
            set { _melledorTipsView = value; }
        }
        public IEditMerchantCodePresenter EditMerchantCodePresenter
        {
            get
            {
                if (_editMerchantCodePresenter == null)
                {
                    _editMerchantCodePresenter = ObjectGetter.GetPresenter<IEditMerchantCodePresenter>();
                }
                return _editMerchantCodePresenter;
            }
        }
        public DzmdInfo.IPresenter.ICNWaybillCodeGetPresenter CNWaybillCodeGetPresenter
        {
            get
            {
                if (_cnWaybillCodeGetPresenter == null)
                {
                    _cnWaybillCodeGetPresenter = ObjectGetter.GetPresenter<DzmdInfo.IPresenter.ICNWaybillCodeGetPresenter>();
                }
                return _cnWaybillCodeGetPresenter;
            }
        }
        public DzmdInfo.IPresenter.IWdWaybillCodeGetPresenter WdWaybillCodeGetPresenter
        {
            get
            {
                if (_wdWaybillCodeGetPresenter == null)
                {
                    _wdWaybillCodeGetPresenter = ObjectGetter.GetPresenter<DzmdInfo.IPresenter.IWdWaybillCodeGetPresenter>();
                }
                return _wdWaybillCodeGetPresenter;
            }
        }
        public DzmdInfo.IPresenter.IKdnWaybillCodeGetPresenter KdnWaybillCodeGetPresenter
        {
            get
            {
                if (_kdnWaybillCodeGetPresenter == null)
                {
                    _kdnWaybillCodeGetPresenter = ObjectGetter.GetPresenter<DzmdInfo.IPresenter.IKdnWaybillCodeGetPresenter>();
                }
                return _kdnWaybillCodeGetPresenter;
            }
        }
        public DzmdInfo.IPresenter.IPddWaybillCodeGetPresenter PddWaybillCodeGetPresenter
        {
            get
            {
                if (_pddWaybillCodeGetPresenter == null)
                {
                    _pddWaybillCodeGetPresenter = ObjectGetter.GetPresenter<DzmdInfo.IPresenter.IPddWaybillCodeGetPresenter>();
                }
                return _pddWaybillCodeGetPresenter;
            }
        }
        public DzmdInfo.IPresenter.IWjWaybillCodeGetPresenter WjWaybillCodeGetPresenter
        {
            get
            {
                if (_wjWaybillCodeGetPresenter == null)
                {
                    _wjWaybillCodeGetPresenter = ObjectGetter.GetPresenter<DzmdInfo.IPresenter.IWjWaybillCodeGetPresenter>();
                }
                return _wjWaybillCodeGetPresenter;
            }
        }
        public DzmdInfo.IPresenter.ITmsWaybillCodeGetPresenter TmsWaybillCodeGetPresenter
        {
            get
            {
                if (_tmsWaybillCodeGetPresenter == null)
                {
                    _tmsWaybillCodeGetPresenter = ObjectGetter.GetPresenter<DzmdInfo.IPresenter.ITmsWaybillCodeGetPresenter>();
                }
                return _tmsWaybillCodeGetPresenter;
            }
        }
        public LogisticsTmp.IPresenter.ILogisticsAddressReachablePresenter LogisticsAddressReachablePresenter
        {
            get
            {
                if (_logisticsAddressReachablePresenter == null)
                {
                    _logisticsAddressReachablePresenter = ObjectGetter.GetPresenter<LogisticsTmp.IPresenter.ILogisticsAddressReachablePresenter>();
                }
                return _logisticsAddressReachablePresenter;
            }
        }
        public LogisticsTmp.IPresenter.ILogisticsSplitSinglePrintPresenter LogisticsSplitSinglePrintPresenter
        {
            get
            {
                if (_logisticsSplitSinglePrintPresenter == null)
                {
                    _logisticsSplitSinglePrintPresenter = ObjectGetter.GetPresenter<LogisticsTmp.IPresenter.ILogisticsSplitSinglePrintPresenter>();
                }
                return _logisticsSplitSinglePrintPresenter;
            }
        }
        public IOrderListPresenter OrderListPresenter
        {
            get
            {
                if (_orderListPresenter == null)
                {
                    _orderListPresenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return _orderListPresenter;
            }
        }
        public DzmdInfo.IPresenter.IOrderPrintByCaiNiaoPresenter OrderPrintByCaiNiaoPresenter
        {
            get
            {
                if (_orderPrintByCaiNiaoPresenter == null)
                {
                    _orderPrintByCaiNiaoPresenter = ObjectGetter.GetPresenter<DzmdInfo.IPresenter.IOrderPrintByCaiNiaoPresenter>();
                }
                return _orderPrintByCaiNiaoPresenter;
            }
        }
        public LogisticsTmp.IPresenter.IDefaultProvincePresenter DefaultProvincePresenter
        {
            get
            {
                if (_defaultProvincePresenter == null)
                {
                    _defaultProvincePresenter = ObjectGetter.GetPresenter<LogisticsTmp.IPresenter.IDefaultProvincePresenter>();
                }
                return _defaultProvincePresenter;
            }
        }
        /// <summary>
        /// Started by StartLogisticsSingleView, StartDeliveryAndLogisticsSingleView and
        /// StartLogisticsPrintSetView, each time on that dialog's own ShipTmpAndLogisticNoView.
        /// </summary>
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter
        {
            get
            {
                if (_shipTmpAndLogisticNoPresenter == null)
                {
                    _shipTmpAndLogisticNoPresenter = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>();
                }
                return _shipTmpAndLogisticNoPresenter;
            }
        }
        /// <summary>
        /// Shared by every Start method except StartLogisticsPrintSetView; since the instance is
        /// cached, each call restarts the same presenter on a different dialog's seller sub-view.
        /// </summary>
        public IChooseSalerPresenter _ChooseSalerPresenter
        {
            get
            {
                if (_chooseSalerPresenter == null)
                {
                    _chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>();
                }
                return _chooseSalerPresenter;
            }
        }
        /// <summary>
        /// Used only by the three delivery dialogs (delivery, delivery-plus-logistics single and
        /// combined), never by the logistics-only ones.
        /// </summary>
        public IChoosePrinterAndTmpPresenter _ChoosePrinterAndTmpPresenter
        {
            get
            {
                if (_choosePrinterAndTmpPresenter == null)
                {
                    _choosePrinterAndTmpPresenter = ObjectGetter.GetPresenter<IChoosePrinterAndTmpPresenter>();
                }
                return _choosePrinterAndTmpPresenter;
            }
        }
        public IPrintSetPresenter PrintSetPresenter
        {
            get
            {
                if (_printSetPresenter == null)
                {
                    _printSetPresenter = ObjectGetter.GetPresenter<IPrintSetPresenter>();
                }
                return _printSetPresenter;
            }
        }
        public IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter
        {
            get
            {
                if (_invoiceTemplateManagePresenter == null)
                {
                    _invoiceTemplateManagePresenter = ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>();
                }
                return _invoiceTemplateManagePresenter;
            }
        }
        public IAddDzmdInfoPresenter AddDzmdInfoPresenter
        {
            get
            {
                if (_addDzmdInfoPresenter == null)
                {
                    _addDzmdInfoPresenter = ObjectGetter.GetPresenter<IAddDzmdInfoPresenter>();
                }
                return _addDzmdInfoPresenter;
            }
        }
        public DzmdInfo.IPresenter.IAddKdInfoPresenter AddKdInfoPresenter
        {
            get
            {
                if (_addKdInfoPresenter == null)
                {
                    _addKdInfoPresenter = ObjectGetter.GetPresenter<DzmdInfo.IPresenter.IAddKdInfoPresenter>();
                }
                return _addKdInfoPresenter;
            }
        }
        #endregion

        /// <summary>
        /// 启动物流单打
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            // Reading ShipTmpAndLogisticNoPresenter here already resolves and caches that
            // sub-presenter, and its DisplayView is handed to the view along with the orders
            // before the template picker is started below.
            LogisticsSinglePrintView.InitView(billOrderList, ShipTmpAndLogisticNoPresenter.DisplayView);
            // Collects each distinct shop id in first-seen order, e.g. shop ids 5, 3, 5, 7 give
            // [5, 3, 7]; Contains is a linear scan, so the cost grows with orders times distinct
            // shops, and an empty order list gives an empty id list.
            var saleridlist = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!saleridlist.Contains(billOrderList[i].Shopid)) saleridlist.Add(billOrderList[i].Shopid);
            }
            _ChooseSalerPresenter.Start(LogisticsSinglePrintView.ChooseSalerView, saleridlist);
            // When the DefaultProvinceCheck user setting doesn't convert to true, the template
            // picker starts with no preselected template.
            if (!Renrafen.CommonUtil.DataConvert.ToBoolean(  ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultProvinceCheck", "DefaultProvinceCheck", "false")))
            {
                ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
            }
            else
            {
                // Only the first order decides the preselected template, so this branch expects at
                // least one order; a result of 0 means no template matched and falls back to the
                // plain start.
                int tempid = getTempIdByBillorder(billOrderList[0]);
                if (tempid==0) {
                    ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
                }
                else
                {
                    ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false,tempid);
                }
            }
            // Shown only after the seller and template sub-presenters have been started, so their
            // sub-views are already filled when the dialog appears.
            LogisticsSinglePrintView.ShowDialog();
        }
        /// <summary>
        /// Walks the templates from DefaultProvincePresenter in the order returned, splits each
        /// Provinces value on ';', and returns the Id of the first template having any segment
        /// found inside the order's Receiverdistrict. For example, Provinces "A;B" and a district
        /// containing "B" gives that template's Id. Because 0 doubles as not found, a matching
        /// template whose Id is 0 doesn't stop the search. A trailing ';' yields an empty segment,
        /// and IndexOf of an empty string returns 0, so such a template matches every order.
        /// </summary>
        private int getTempIdByBillorder(Bill_order order)
        {
            IList<Sys_shipTemplate> notNullUsesShipTemplate = this.DefaultProvincePresenter.GetNotNullUsesShipTemplate();
            int tempid = 0;
            foreach (Sys_shipTemplate item in notNullUsesShipTemplate)
            {
                string[] provinces = item.Provinces.Split(new char[] { ';' });
                foreach (string s in provinces)
                {
                    // Substring test, not equality: a segment matches wherever it appears inside
                    // the district text.
                    if (order.Receiverdistrict.IndexOf(s) >= 0)
                    {
                        tempid = item.Id;
                        break;
                    }
                }
                // Leaves the outer loop on the first hit, so a template earlier in the list wins
                // over later ones that would also match.
                if (tempid!=0)
                {
                    break;
                }
            }
            return tempid;
        }
        /// <summary>
        /// 启动物流组合单打
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            // The combined logistics dialog gets only the orders and a seller choice; no
            // ship-template or printer sub-presenter is started for it.
            LogisticsPluralityPrintView.InitView(billOrderList);
            var saleridlist = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                // Same first-seen distinct shop id collection as in StartLogisticsSingleView.
                if (!saleridlist.Contains(billOrderList[i].Shopid)) saleridlist.Add(billOrderList[i].Shopid);
            }
            _ChooseSalerPresenter.Start(LogisticsPluralityPrintView.ChooseSalerView1, saleridlist);
            LogisticsPluralityPrintView.ShowDialog();
        }
        /// <summary>
        /// 启动发货物流单打
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            // Starts seller choice, then the ship template with the same flags as the logistics
            // single dialog but without a preselected template, then printer and template choice,
            // and shows the dialog last.
            DeliveryAndLogisticsSinglePrintView.InitView(billOrderList);
            var saleridlist = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                // Same first-seen distinct shop id collection as in StartLogisticsSingleView.
                if (!saleridlist.Contains(billOrderList[i].Shopid)) saleridlist.Add(billOrderList[i].Shopid);
            }
            _ChooseSalerPresenter.Start(DeliveryAndLogisticsSinglePrintView.ChooseSalerView1, saleridlist);
            ShipTmpAndLogisticNoPresenter.Start(DeliveryAndLogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
            _ChoosePrinterAndTmpPresenter.Start(DeliveryAndLogisticsSinglePrintView.ChoosePrinterAndTmpView1);
            DeliveryAndLogisticsSinglePrintView.ShowDialog();
        }
        /// <summary>
        /// 启动发货物流组合单打
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            // Combined delivery-plus-logistics: seller choice and printer choice only, with no
            // ship-template sub-presenter.
            DeliveryAndLogisticsPluralityPrintView.InitView(billOrderList);
            var saleridlist = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                // Same first-seen distinct shop id collection as in StartLogisticsSingleView.
                if (!saleridlist.Contains(billOrderList[i].Shopid)) saleridlist.Add(billOrderList[i].Shopid);
            }
            _ChooseSalerPresenter.Start(DeliveryAndLogisticsPluralityPrintView.ChooseSalerView1, saleridlist);
            _ChoosePrinterAndTmpPresenter.Start(DeliveryAndLogisticsPluralityPrintView.ChoosePrinterAndTmpView1);
            DeliveryAndLogisticsPluralityPrintView.ShowDialog();
        }
        /// <summary>
        /// 启动发货单打
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartDeliveryView(IList<Bill_order> billOrderList)
        {
            // Delivery-only dialog: the same seller and printer steps as the combined delivery
            // dialog, on this view's own sub-views.
            DeliveryPrintView.InitView(billOrderList);
            var saleridlist = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                // Same first-seen distinct shop id collection as in StartLogisticsSingleView.
                if (!saleridlist.Contains(billOrderList[i].Shopid)) saleridlist.Add(billOrderList[i].Shopid);
            }
            _ChooseSalerPresenter.Start(DeliveryPrintView.ChooseSalerView1, saleridlist);
            _ChoosePrinterAndTmpPresenter.Start(DeliveryPrintView.ChoosePrinterAndTmpView1);
            DeliveryPrintView.ShowDialog();
        }
        /// <summary>
        /// 启动物流删除界面
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartLogisticsPrintSetView(IList<Bill_order> billOrderList)
        {
            // No seller choice here; it is the only Start method that passes true as the second
            // ship-template flag (true, true, false), while every other call passes false there.
            LogisticsPrintSetView.InitView(billOrderList);
            ShipTmpAndLogisticNoPresenter.Start(LogisticsPrintSetView.ShipTmpAndLogisticNoView, true, true, false);
            LogisticsPrintSetView.ShowDialog();
        }

        #region 打印机相关
        /// <summary>
        /// LoadLibrary returns a module handle, or IntPtr.Zero on failure; with SetLastError set,
        /// Marshal.GetLastWin32Error gives the reason. Names are marshaled as ANSI strings, and
        /// GetProcAddress likewise returns IntPtr.Zero when the named function isn't exported. A
        /// handle from LoadLibrary should be released with FreeLibrary once no pointer obtained
        /// from it is called any more.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)]string lpLibFileName);
        //调用dll里的方法

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)]string lpProcName);
        /// <summary>
        /// Declared without SetLastError, so Marshal.GetLastWin32Error isn't reliable after this
        /// call; the bool result alone reports success.
        /// </summary>
        [DllImport("kernel32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool FreeLibrary(IntPtr hModule);
        #endregion

    }
}
