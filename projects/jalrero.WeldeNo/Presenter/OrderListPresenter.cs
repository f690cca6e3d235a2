/*
 * Acts as the presenter for the order list screen, sitting between the list and detail views and
 * the order, print-set, column and order-entry services given to the constructor. Start must run
 * first: it runs any due data backup, shows the view, fills the filter combos and issues the first
 * search, and the View getter it reads is what assigns the _orderListView field most other methods
 * call into. Dozens of secondary presenters and dialogs are fetched lazily from ObjectGetter and
 * cached in fields. Most user actions follow one path: delegate to a service or sub-presenter,
 * then redraw the affected grid rows or rerun the current search. Long operations run through
 * ExcuteUseProgessBar with params-object callbacks that unpack their arguments by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;
using jalrero.WeldeNo.DbEntity.ViewEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.WeldeNo.DbEntity.Enum;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;
using IPrintSetPresenter = jalrero.WeldeNo.IPresenter.IPrintSetPresenter;
using IInvoiceTemplateManagePresenter = jalrero.WeldeNo.IPresenter.IInvoiceTemplateManagePresenter;

using jalrero.WeldeNo.View.Logistics.Ali;
using jalrero.WeldeNo.View.Logistics.System;
using jalrero.WeldeNo.View.Logistics.SF;
using jalrero.WeldeNo.View.Logistics.BS;
using jalrero.WeldeNo.View.Logistics.YunDa;
using jalrero.WeldeNo.View.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using Jalrero.OrderCommon.DzmdInfo.View;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.Presenter;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.ItermInfo;
using Jalrero.OrderCommon.DeliveryTmp.View;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using jalrero.WeldeNo.View.Logistics.JD;
using jalrero.WeldeNo.View.Logistics.FaQi;
using jalrero.WeldeNo.View.Logistics;
using jalrero.WeldeNo.View.Logistics.Alpha;
using jalrero.WeldeNo.View.Logistics.TMS;
using jalrero.WeldeNo.View.Logistics.PDD;
using Jalrero.OrderCommon.PrintInfo.Presenter;
using Jalrero.OrderCommon.PrintInfo.View;
using Jalrero.OrderCommon.PrintInfo.IPresenter;
using jalrero.WeldeNo.View.Logistics.DY;

namespace jalrero.WeldeNo.Presenter
{
    /// <summary>
    /// View objects hold a back-reference to this presenter through their OrderListPresenter or
    /// Presenter properties, so calls run both ways: the views invoke the public methods here, and
    /// these methods push results back through _orderListView.
    /// </summary>
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        /// <summary>
        /// The four services arrive through the constructor and are never reassigned; order reads
        /// and writes go through _orderListService, while print settings, column updates and order
        /// inserts use the other three.
        /// </summary>
        private readonly IOrderListService _orderListService;
        private readonly IPrintSetService _printSetService;
        private readonly IColumnShowsSetService _columnShowsSetService;
        private readonly IOrderEnterService _orderEnterService;
        /// <summary>
        /// Created lazily by the View getter and released by Dispose; while it is null the next
        /// View read builds a fresh instance.
        /// </summary>
        private OrderListAndDetailView _orderListAndDetailView;
        /// <summary>
        /// Inner list control taken from the combined view. Only the View getter assigns it, so
        /// every method that calls into it needs Start, or another View read, to have run first;
        /// Dispose does not clear it.
        /// </summary>
        private OrderListView _orderListView;
        /// <summary>
        /// Region system id used by the city and district lookups below. It starts at 0 and is only
        /// ever set to 1, by SettingLocationCity or by SetSysId(true).
        /// </summary>
        private int _sysId;
        /// <summary>
        /// Backing fields for lazily created sub-presenters; each is filled on the first read of
        /// its property and then kept.
        /// </summary>
        private IOrderEnterPresenter _orderEnterPresenter;
        private IBatchDeleteOrderPresenter _batchDeleteOrderPresenter;
        private IBatchEditPrintInfoPresenter _batchEditPrintInfoPresenter;
        private IBuyerMessagePresenter _buyerMessagePresenter;
        private IBatchEditSalerInfoPresenter _batchEditSalerInfoPresenter;
        private IBatchEditSellerNotePresenter _batchEditSellerNotePresenter;
        private IBatchSendItemPresenter _batchSendItemPresenter;
        private IBatchTradeRatePresenter _batchTradeRatePresenter;
        private ScanInputView _scanInputView;
        /// <summary>
        /// Built on first read and reused by ShowScan, so the same dialog instance is reinitialised
        /// and shown each time; assigning null through the setter makes the next read build a new
        /// one.
        /// </summary>
        public ScanInputView ScanInputView
        {
            get
            {
                if (_scanInputView == null)
                {
                    _scanInputView = new ScanInputView();
                }
                return _scanInputView;
            }
            set { _scanInputView = value; }
        }

        private IBatchDeleteOrderListPresenter _batchDeleteOrderListPresenter;
        /// <summary>
        /// Every presenter property in this class follows one pattern: the first read asks
        /// ObjectGetter.GetPresenter for an instance and caches it, and later reads return the
        /// cached one. This one is started by OnBatchDeleteOrderList, which then reruns the current
        /// search.
        /// </summary>
        public IBatchDeleteOrderListPresenter BatchDeleteOrderListPresenter
        {
            get
            {
                if (_batchDeleteOrderListPresenter == null)
                {
                    _batchDeleteOrderListPresenter = ObjectGetter.GetPresenter<IBatchDeleteOrderListPresenter>();
                }
                return _batchDeleteOrderListPresenter;
            }
        }

        private IBackUpOrderDataPresenter _backUpOrderDataPresenter;
        /// <summary>
        /// Shared by two paths: the BackUpData progress callback that Start triggers through
        /// BackUpOrderData, and ShowBackUpHistorySearchView, which calls Dispose after its dialog
        /// but leaves the cached reference in place.
        /// </summary>
        public IBackUpOrderDataPresenter BackUpOrderDataPresenter
        {
            get
            {
                if (_backUpOrderDataPresenter == null)
                {
                    _backUpOrderDataPresenter = ObjectGetter.GetPresenter<IBackUpOrderDataPresenter>();
                }
                return _backUpOrderDataPresenter;
            }
        }
        private IWayBillCodeSharePresenter _wayBillCodeSharePresenter;
        /// <summary>
        /// One cached instance serves ShowShareView, ShowShareListView and ShowBeSharedView, so the
        /// State read by ShowShareView comes from the same object that just ran Show.
        /// </summary>
        public IWayBillCodeSharePresenter WayBillCodeSharePresenter
        {
            get
            {
                if (_wayBillCodeSharePresenter == null)
                {
                    _wayBillCodeSharePresenter = ObjectGetter.GetPresenter<IWayBillCodeSharePresenter>();
                }
                return _wayBillCodeSharePresenter;
            }
        }
        private IKdnServiceSetPresenter _KdnServiceSetPresenter;
        /// <summary>
        /// Read only by ShowKdnServiceView, which starts it with no arguments.
        /// </summary>
        public IKdnServiceSetPresenter KdnServiceSetPresenter
        {
            get
            {
                if (_KdnServiceSetPresenter == null)
                {
                    _KdnServiceSetPresenter = ObjectGetter.GetPresenter<IKdnServiceSetPresenter>();
                }
                return _KdnServiceSetPresenter;
            }
        }



        private IJDSuperZoneSetPresenter _JDSuperZoneSetPresenter;
        /// <summary>
        /// Read only by ShowJDSuperZoneSet.
        /// </summary>
        public IJDSuperZoneSetPresenter JDSuperZoneSetPresenter
        {
            get
            {
                if (_JDSuperZoneSetPresenter == null)
                {
                    _JDSuperZoneSetPresenter = ObjectGetter.GetPresenter<IJDSuperZoneSetPresenter>();
                }
                return _JDSuperZoneSetPresenter;
            }
        }

        private IEditMerchantCodePresenter _editMerchantCodePresenter;
        /// <summary>
        /// Read only by ShowJDCodeView, which starts it with no arguments.
        /// </summary>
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

        private IWaybillCountPresenter _waybillCountPresenter;
        /// <summary>
        /// Private and settable, unlike most presenter properties here; ShowWaybillCount starts it
        /// with the argument 0.
        /// </summary>
        private IWaybillCountPresenter WaybillCountPresenter
        {
            get
            {
                if (_waybillCountPresenter == null)
                {
                    _waybillCountPresenter = ObjectGetter.GetPresenter<IWaybillCountPresenter>();
                }
                return _waybillCountPresenter;
            }
            set { _waybillCountPresenter = value; }
        }
        private IAddDzmdInfoPresenter _addDzmdInfoPresenter;
        /// <summary>
        /// Started by ShowSFSet with no arguments.
        /// </summary>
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
        private IExpressTransferSetPresenter _expressTransferSetPresenter;
        /// <summary>
        /// Started by ShowExperessTransferSet with no arguments.
        /// </summary>
        public IExpressTransferSetPresenter ExpressTransferSetPresenter
        {
            get
            {
                if (_expressTransferSetPresenter == null)
                {
                    _expressTransferSetPresenter = ObjectGetter.GetPresenter<IExpressTransferSetPresenter>();
                }
                return _expressTransferSetPresenter;
            }
        }

        private PrintBottomSheetView _printBottomSheetView;
        /// <summary>
        /// Differs from the other lazy properties: Presenter is set to this on every read, not only
        /// on creation, so a view passed in through the setter is wired to this presenter before
        /// ShowPrintBottomSheetView uses it.
        /// </summary>
        public PrintBottomSheetView PrintBottomSheetView
        {
            get
            {
                if (_printBottomSheetView == null)
                {
                    _printBottomSheetView = new PrintBottomSheetView();
                }
                _printBottomSheetView.Presenter = this;
                return _printBottomSheetView;
            }
            set { _printBottomSheetView = value; }
        }
        private ShowLogisticsNoRecordView _showLogisticsNoRecordView;
        /// <summary>
        /// One form instance is shared by GetNewDzmdCode and GetNewAlphaDzmdCode; both call Start
        /// with the error text and then ShowDialog, so each call refills the same form.
        /// </summary>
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
        private ILogisticsNoCountPresenter _logisticsNoCountPresenter;
        /// <summary>
        /// Private and settable; ShowLogisticsNoCount passes its sysId argument straight to Start.
        /// </summary>
        private ILogisticsNoCountPresenter LogisticsNoCountPresenter
        {
            get
            {
                if (_logisticsNoCountPresenter == null)
                {
                    _logisticsNoCountPresenter = ObjectGetter.GetPresenter<ILogisticsNoCountPresenter>();
                }
                return _logisticsNoCountPresenter;
            }
            set { _logisticsNoCountPresenter = value; }
        }
        private IPrintInfoPresenter _printInfoPresenter;
        /// <summary>
        /// Private property with a lower-case name; ShowPrintInfo is its only reader and hands it
        /// the sysId.
        /// </summary>
        private IPrintInfoPresenter printInfoPresenter
        {
            get
            {
                if (_printInfoPresenter == null)
                {
                    _printInfoPresenter = ObjectGetter.GetPresenter<IPrintInfoPresenter>();
                }
                return _printInfoPresenter;
            }
            set { _printInfoPresenter = value; }
        }

        private IShipTemplateManagePresenter _shipTemplateManagePresenter;
        /// <summary>
        /// Opened by OnShipTemplateManage; unlike the batch edit dialogs it is not disposed after
        /// use.
        /// </summary>
        public IShipTemplateManagePresenter ShipTemplateManagePresenter
        {
            get
            {
                if (_shipTemplateManagePresenter == null)
                {
                    _shipTemplateManagePresenter = ObjectGetter.GetPresenter<IShipTemplateManagePresenter>();
                }
                return _shipTemplateManagePresenter;
            }
            set { _shipTemplateManagePresenter = value; }
        }

        /// <summary>
        /// Backs both ShowOrderEnterView and ShowOrderImportView, which share one instance and
        /// rerun the list search whether or not anything was entered.
        /// </summary>
        public IOrderEnterPresenter OrderEnterPresenter
        {
            get
            {
                if (_orderEnterPresenter == null)
                {
                    _orderEnterPresenter = ObjectGetter.GetPresenter<IOrderEnterPresenter>();
                }
                return _orderEnterPresenter;
            }
        }

        private IDefaultProvincePresenter _defaultProvincePresenter;
        /// <summary>
        /// ShowDefaultProvince calls ShowView on it rather than Start.
        /// </summary>
        public IDefaultProvincePresenter DefaultProvincePresenter
        {
            get
            {
                if (_defaultProvincePresenter == null)
                {
                    _defaultProvincePresenter = ObjectGetter.GetPresenter<IDefaultProvincePresenter>();
                }
                return _defaultProvincePresenter;
            }
            set { _defaultProvincePresenter = value; }
        }
        /// <summary>
        /// Lazily builds the combined list-and-detail view and links it to this presenter.
        /// </summary>
        private OrderListAndDetailView View
        {
            get
            {
                if (_orderListAndDetailView == null)
                {
                    _orderListAndDetailView = new OrderListAndDetailView();
                    _orderListAndDetailView.OrderListPresenter = this;
                }
                // These lines run on every read, not only at creation: the inner list view is
                // fetched again and rewired to this presenter. Reading View is therefore what
                // assigns _orderListView, which Start relies on.
                _orderListView = _orderListAndDetailView.GetOrderListView();
                _orderListView.OrderListPresenter = this;
                return _orderListAndDetailView;
            }
        }

        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;
        /// <summary>
        /// Opened by OnInvoiceTmpManage with no arguments.
        /// </summary>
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

        /// <summary>
        /// OnBatchEditPrintInfo starts it with the selected ids and disposes it afterwards, while
        /// the cached reference stays for the next call.
        /// </summary>
        public IBatchEditPrintInfoPresenter BatchEditPrintInfoPresenter
        {
            get
            {
                if (_batchEditPrintInfoPresenter == null)
                {
                    _batchEditPrintInfoPresenter = ObjectGetter.GetPresenter<IBatchEditPrintInfoPresenter>();
                }
                return _batchEditPrintInfoPresenter;
            }
        }

        /// <summary>
        /// Started by showBuyerMessage.
        /// </summary>
        public IBuyerMessagePresenter BuyerMessagePresenter
        {
            get
            {
                if (_buyerMessagePresenter == null)
                {
                    _buyerMessagePresenter = ObjectGetter.GetPresenter<IBuyerMessagePresenter>();
                }
                return _buyerMessagePresenter;
            }
        }
        public void showBuyerMessage()
        {
            BuyerMessagePresenter.Start();
        }
        /// <summary>
        /// Used by OnBatchEditSalerInfo in the same start, redraw, dispose sequence as the other
        /// batch edit presenters.
        /// </summary>
        public IBatchEditSalerInfoPresenter BatchEditSalerInfoPresenter
        {
            get
            {
                if (_batchEditSalerInfoPresenter == null)
                {
                    _batchEditSalerInfoPresenter = ObjectGetter.GetPresenter<IBatchEditSalerInfoPresenter>();
                }
                return _batchEditSalerInfoPresenter;
            }
        }
        /// <summary>
        /// Serves two callers: OnBatchEditSellerNote runs its dialog, and SaveOrderDetail calls
        /// UploadRemark on the same cached instance.
        /// </summary>
        public IBatchEditSellerNotePresenter BatchEditSellerNotePresenter
        {
            get
            {
                if (_batchEditSellerNotePresenter == null)
                {
                    _batchEditSellerNotePresenter = ObjectGetter.GetPresenter<IBatchEditSellerNotePresenter>();
                }
                return _batchEditSellerNotePresenter;
            }
        }
        /// <summary>
        /// OnBatchDeleteOrder starts it with the selected ids and disposes it after the dialog
        /// closes.
        /// </summary>
        public IBatchDeleteOrderPresenter BatchDeleteOrderPresenter
        {
            get
            {
                if (_batchDeleteOrderPresenter == null)
                {
                    _batchDeleteOrderPresenter = ObjectGetter.GetPresenter<IBatchDeleteOrderPresenter>();
                }
                return _batchDeleteOrderPresenter;
            }
        }

        private IExportOrderPresenter _exportOrderPresenter;
        /// <summary>
        /// ShowExportView must assign ExportOrderIdList before Start, because both go to the one
        /// cached instance.
        /// </summary>
        public IExportOrderPresenter ExportOrderPresenter
        {
            get
            {
                if (_exportOrderPresenter == null)
                {
                    _exportOrderPresenter = ObjectGetter.GetPresenter<IExportOrderPresenter>();
                }
                return _exportOrderPresenter;
            }
        }

        /// <summary>
        /// OnBatchSendItem passes it the count of orders that cannot be sent along with the order
        /// list.
        /// </summary>
        public IBatchSendItemPresenter BatchSendItemPresenter
        {
            get
            {
                if (_batchSendItemPresenter == null)
                {
                    _batchSendItemPresenter = ObjectGetter.GetPresenter<IBatchSendItemPresenter>();
                }
                return _batchSendItemPresenter;
            }
        }

        /// <summary>
        /// OnBatchTradeRateItem passes it the count of orders that cannot be rated along with their
        /// ids.
        /// </summary>
        public IBatchTradeRatePresenter BatchTradeRatePresenter
        {
            get
            {
                if (_batchTradeRatePresenter == null)
                {
                    _batchTradeRatePresenter = ObjectGetter.GetPresenter<IBatchTradeRatePresenter>();
                }
                return _batchTradeRatePresenter;
            }
        }

        private IPrintSetPresenter _printSetPresenter;
        /// <summary>
        /// Opened directly by OnPrintSet and also by the print methods when no print set is stored
        /// yet.
        /// </summary>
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

        private IBillOfLoadingPresenter _billOfLoadingPresenter;
        /// <summary>
        /// BillOfLoading hands it the selected orders.
        /// </summary>
        public IBillOfLoadingPresenter BillOfLoadingPresenter
        {
            get
            {
                if (_billOfLoadingPresenter == null)
                {
                    _billOfLoadingPresenter = ObjectGetter.GetPresenter<IBillOfLoadingPresenter>();
                }
                return _billOfLoadingPresenter;
            }
        }

        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        /// <summary>
        /// CanDzmdManage starts it with the argument 0; the setter allows replacing the cached
        /// instance.
        /// </summary>
        public IDzmdShipTemplatePresenter DzmdShipTemplatePresenter
        {
            get
            {
                if (_dzmdShipTemplatePresenter == null)
                {
                    _dzmdShipTemplatePresenter = ObjectGetter.GetPresenter<IDzmdShipTemplatePresenter>();
                }
                return _dzmdShipTemplatePresenter;
            }
            set { _dzmdShipTemplatePresenter = value; }
        }
        private IModifyKdInfoPresenter _modifyKdInfoPresenter;
        /// <summary>
        /// Started by ModifyKdInfo with no arguments.
        /// </summary>
        public IModifyKdInfoPresenter ModifyKdInfoPresenter
        {
            get
            {
                if (_modifyKdInfoPresenter == null)
                {
                    _modifyKdInfoPresenter = ObjectGetter.GetPresenter<IModifyKdInfoPresenter>();
                }
                return _modifyKdInfoPresenter;
            }
        }
        private CommonHelper _commonhelp;
        public CommonHelper CommonHelper
        {
            get
            {
                if (_commonhelp == null)
                {
                    _commonhelp = new CommonHelper(0);
                }
                return _commonhelp;
            }
        }
        private IOrdersPrintPresenter _ordersPrintPresenter;
        /// <summary>
        /// Hub for printing and waybill-number work: the print methods open its views, and the
        /// cancel and re-fetch methods pass it the chosen orders plus a needRefresh list that it
        /// fills by ref with the rows to redraw.
        /// </summary>
        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            get
            {
                if (_ordersPrintPresenter == null)
                {
                    _ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                }
                return _ordersPrintPresenter;
            }
        }

        private IColumnShowsSetPresenter _ColumnShowsSetPresenter;
        /// <summary>
        /// OnColumnShowSetting reruns the search only when its dialog returns OK, then disposes it.
        /// </summary>
        public IColumnShowsSetPresenter ColumnShowSetPresenter
        {
            get
            {
                if (_ColumnShowsSetPresenter == null)
                {
                    _ColumnShowsSetPresenter = ObjectGetter.GetPresenter<IColumnShowsSetPresenter>();
                }
                return _ColumnShowsSetPresenter;
            }
        }
        
        private IManageShortTitlePresenter _ManageShortTitlePresenter;
        /// <summary>
        /// OnManageShortTitle starts it and disposes it straight after.
        /// </summary>
        public IManageShortTitlePresenter ManageShortTitlePresenter
        {
            get
            {
                if (_ManageShortTitlePresenter == null)
                {
                    _ManageShortTitlePresenter = ObjectGetter.GetPresenter<IManageShortTitlePresenter>();
                }
                return _ManageShortTitlePresenter;
            }
        }

        private IManageDeleveryPresenter _manageDeleveryPresenter;

        /// <summary>
        /// OnManageDelevery starts it and disposes it straight after.
        /// </summary>
        public IManageDeleveryPresenter ManageDeleveryPresenter
        {
            get
            {
                if (_manageDeleveryPresenter == null)
                {
                    _manageDeleveryPresenter = ObjectGetter.GetPresenter<IManageDeleveryPresenter>();
                }
                return _manageDeleveryPresenter;
            }
        }

        /// <summary>
        /// Only stores the services; no view or sub-presenter is created here, so all UI work waits
        /// until Start.
        /// </summary>
        public OrderListPresenter(IOrderListService orderListService, IPrintSetService printSetService, IColumnShowsSetService columnShowsSetService, IOrderEnterService orderEnterService)
        {
            _orderListService = orderListService;
            _printSetService = printSetService;
            _columnShowsSetService = columnShowsSetService;
            _orderEnterService = orderEnterService;
        }

        /// <summary>
        /// Entry point for the screen. The order matters: backup, then View.ShowView, which assigns
        /// _orderListView, then the combo setup, then the first search.
        /// </summary>
        public void Start()
        {
            // Runs before the view appears, so a due data move completes under its own progress
            // bar before the first search. Its returned message is discarded here; failures are
            // only logged inside BackUpOrderData.
            BackUpOrderData();
            // The View getter assigns _orderListView, which every following line uses.
            View.ShowView();
            _orderListView.InitcmbOrderState(GetOrderStates());
            _orderListView.InitcmbSorting();
            _orderListView.InitcmbSearchCondition();
            // Express company choices come from the service; the other combos are filled from the
            // fixed lists built further down in this class or by the view itself.
            _orderListView.InitcmbExpressCompany(_orderListService.GetAllExpressCompany());
            _orderListView.InitcmbPrintState(GetAllPrintState());
            _orderListView.InitcmbOrderTime(GetAllOrderDayList());
            _orderListView.InitcmbEvolateImage();
            _orderListView.InitcmbUnite();
            // Initial filter: orderState 0 matches the first item after the all entry in
            // GetOrderStates, and printState and orderTimeValue -1 match the leading entries of
            // GetAllPrintState and GetAllOrderDayList. unite 0 would skip the merge branch of
            // SearchColumnsAndData, which needs 1 or -1.
            OrderListSearchConditionEntity _orderListSearchCondition = new OrderListSearchConditionEntity
            {
                shopId = 0,
                orderState = 0,
                printState = -1,
                keyWord = "",
                orderTimeValue = -1,
                sortingStyle = 0,
                printType = -1,
                unite = 0,
                combinationSort = "0"
            };
            _orderListView.SearchData(_orderListSearchCondition);
            _orderListView.sortingByShop();
            _orderListView.OrderListPresenter = this;
        }

        /// <summary>
        /// Detaches the combined view from its parent control before disposing it, then clears the
        /// field so a later View read would build a new one. _orderListView keeps its old
        /// reference.
        /// </summary>
        public void Dispose()
        {
            if (_orderListAndDetailView != null)
            {
                _orderListAndDetailView.Parent = null;
                _orderListAndDetailView.Dispose();
                _orderListAndDetailView = null;
            }
        }

        /// <summary>
        /// Fetches order and product details by id and hands them to the list view's detail panel.
        /// </summary>
        public void LoadOrderDetails(int orderId)
        {
            OrderAndProductDetailEntity orderAndProductDetailEntity = _orderListService.GetOrderDetailInfoByOrderId(orderId);
            _orderListView.LoadOrderAndProductDetails(orderAndProductDetailEntity);
        }

        /// <summary>
        /// Saves the order and pushes the seller note upstream only when it may have changed. The
        /// service's returned order replaces the argument, so the remark compared is the saved one.
        /// Returns UploadRemark's result when an upload happens, otherwise true.
        /// </summary>
        public bool SaveOrderDetail(Bill_order billOrder)
        {
            billOrder = _orderListService.SaveOrderDetail(billOrder);
            if (_orderListView.getPreOrderEntity() != null)
            {
                // Example: the previously shown order had remark A and the saved one has B, so the
                // note is uploaded; if both are A, nothing is uploaded and the method returns
                // true.
                if (_orderListView.getPreOrderEntity().billOrder.Orderremark != billOrder.Orderremark)
                {
                    return BatchEditSellerNotePresenter.UploadRemark(billOrder);
                }
            }
            else
            {
                // With no previously shown order there is nothing to compare, so the note is
                // always uploaded.
                return BatchEditSellerNotePresenter.UploadRemark(billOrder);
            }
            return true;

        }

        public IList<BeanWithImg> GetAllShopWithImage()
        {
            return _orderListService.GetShop();
        }

        public IList<Sys_shop> GetAllShop()
        {
            return _orderListService.GetAllShop();
        }

        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _orderListService.SaveProductShortName(orderProductShrtName);
        }

        public void SaveProductDetail(Bill_orderProduct product)
        {
            _orderListService.SaveProductDetail(product);
        }

        /// <summary>
        /// Loads grid columns and rows for a search, first checking for orders that could be
        /// merged. unite 1 forces the merge view, -1 offers it only when the ZYIsUnite user setting
        /// is false, and any other value goes straight to the normal search.
        /// </summary>
        public void SearchColumnsAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            Dictionary<string, string> uniteDic = new Dictionary<string, string>();
            OrderGridColumnAndDataEntity billOrderGridColumnAndData = new OrderGridColumnAndDataEntity();
            // User setting read as a boolean; when it is true a -1 request skips the merge check
            // entirely.
            bool isUnite = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "ZYUnite", "ZYIsUnite", ""));
            // Example: unite -1 with the setting false runs the merge search for the given shop;
            // unite -1 with the setting true, or unite 0, skips this block.
            if (orderListSearchCondition.unite == 1 || (orderListSearchCondition.unite == -1 && !isUnite))
            {
                //分拣合并订单
                billOrderGridColumnAndData = ExcuteUseProgessBar.Excute("分拣合并订单",
                                            new ExcuteDelegate(SearchUniteBillOrderList), orderListSearchCondition.shopId) as OrderGridColumnAndDataEntity;
                IList<Bill_order> billOrderList = billOrderGridColumnAndData.billOrderList;//合并订单结果
                // More than one candidate order is needed before the merge view is offered; with
                // one or none the dictionary stays empty and the view is not told.
                if (billOrderList != null && billOrderList.Count > 1)
                {
                    if (orderListSearchCondition.unite == -1)
                    {//待发货的合并订单
                        // When the ZYUniteShow setting is true the question is not asked, Unite
                        // stays false, and the normal search below replaces this result.
                        bool isShow = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "ZYUniteShow", "ZYUniteShow", ""));
                        if (!isShow)
                        {
                            if (ShowUniteMessage(DataConvert.ToString("待发货订单中存在可合并订单，是否优先处理？"), true) == DialogResult.OK)
                            {
                                // Only an OK answer switches to the merge view; any other result
                                // leaves Unite false.
                                billOrderGridColumnAndData.Unite = true;
                            }
                        }
                    }
                    else if (orderListSearchCondition.unite == 1)
                    {//点击分拣合并
                        // An explicit merge request needs no confirmation.
                        billOrderGridColumnAndData.Unite = true;
                    }
                    // Both paths pass the address dictionary and the Unite flag to the view, even
                    // when the user declined and Unite is false.
                    uniteDic = GetUniteBillorderList(billOrderList);
                    billOrderGridColumnAndData.dicUnite = uniteDic;//可合并地址和订单列表的字典
                    _orderListView.SetUniteView(billOrderGridColumnAndData.dicUnite, billOrderGridColumnAndData.Unite);
                }
            }
            // Runs unless the merge view was chosen. With unite 1 it never runs, so the grid shows
            // the merge result even when that held one order or none; otherwise the normal search
            // result replaces whatever the merge step returned.
            if (!billOrderGridColumnAndData.Unite && orderListSearchCondition.unite != 1)
            {
                //查询订单
                billOrderGridColumnAndData = ExcuteUseProgessBar.Excute("查询",
                            new ExcuteDelegate(SearchColumnsAndData), orderListSearchCondition) as OrderGridColumnAndDataEntity;
            }


            // Whichever entity survived the steps above supplies both the column set and the rows.
            _orderListView.LoadOrderListGridColumns(billOrderGridColumnAndData.billGridColumnList, billOrderGridColumnAndData.billColumnList);
            _orderListView.LoadOrderListGridData(billOrderGridColumnAndData.billOrderList);
            _orderListView.LoadOrderListGridColumns(billOrderGridColumnAndData.billGridColumnList, billOrderGridColumnAndData.billColumnList);
            _orderListView.LoadOrderListGridData(billOrderGridColumnAndData.billOrderList);
        }

        /// <summary>
        /// Progress-bar callback; parms[0] must be the search condition, and the service result is
        /// returned untyped for the caller to cast back.
        /// </summary>
        private object SearchColumnsAndData(params object[] parms)
        {
            OrderListSearchConditionEntity parm1 = parms[0] as OrderListSearchConditionEntity;
            return _orderListService.GetOrderListColumnAndData(parm1);
        }

        /// <summary>
        /// Progress-bar callback; parms[0] is the shop id, converted with DataConvert.ToInt.
        /// </summary>
        private object SearchUniteBillOrderList(params object[] parms)
        {
            return _orderListService.GetUniteBillorderList(DataConvert.ToInt(parms[0]));
        }
        /// <summary>
        /// Shows the merge question modally and returns the button the user pressed;
        /// SearchColumnsAndData treats only OK as consent.
        /// </summary>
        public DialogResult ShowUniteMessage(string message, bool unite)
        {
            var searchMessageShow = new SearchMessageShow();
            searchMessageShow.InitView(message, unite);
            return searchMessageShow.ShowDialog();
        }
        /// <summary>
        /// 获取合并订单的字典
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetUniteBillorderList(IList<Bill_order> orderList)
        {
            // Groups orders by receiver name, mobile and street address joined with semicolons;
            // each key maps to the order codes at that address, also joined with semicolons in
            // list order. Example: orders A1 and A2 to the same receiver give one entry whose
            // value is A1;A2, while an order to another street gets its own key. A null or empty
            // list yields an empty dictionary.
            Dictionary<string, string> uniteDic = new Dictionary<string, string>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order order in orderList)
                {
                    string address = order.Receivername + ";" + order.Receivermobile + ";" + order.Receiverstreetaddress;
                    if (uniteDic.ContainsKey(address))
                    {
                        uniteDic[address] += ";" + order.Ordercode;
                    }
                    else
                    {
                        uniteDic.Add(address, order.Ordercode);
                    }
                }
            }
            return uniteDic;
        }
        /// <summary>
        /// Opens the district dialog and, on OK, passes the chosen location text and district id to
        /// the list view. The sysId argument is replaced with 1 before use, so provinces come from
        /// system id 1 and _sysId is set to 1.
        /// </summary>
        public void SettingLocationCity(int sysId)
        {
            sysId = 1;
            _sysId = sysId;
            DistinctSettingView _view = new DistinctSettingView();
            // The dialog gets this presenter; the city and district lookup methods below read the
            // _sysId stored just above.
            _view.OrderListPresenter = this;
            _view.LoadProvince(_orderListService.GetProvince(sysId));
            if (_view.ShowDialog() == DialogResult.OK)
            {
                _orderListView.SettingDistinct(_view._locationCity, _view._distinctId);
                _view.Close();
            }
        }

        public IList<Bean> GetAllCityByProvinceId(int provinceId)
        {
            return _orderListService.GetAllCityByProvinceId(_sysId, provinceId);
        }

        public IList<Bean> GetAllDistrictByCityId(int cityId)
        {
            return _orderListService.GetAllDistrictByCityId(_sysId, cityId);
        }

        /// <summary>
        /// Opens the help address from the system config in the default browser; an empty or
        /// missing setting does nothing.
        /// </summary>
        public void FollowLogistisc()
        {
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "LogisticsFollowing", "");
            if (!String.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        /// <summary>
        /// Runs the advanced search dialog and loads the matching orders into the grid on OK.
        /// GetPrintState is reused for the express, delivery and bill-of-loading print combos, and
        /// GetAllDayList for both the order and pay time ranges.
        /// </summary>
        public void ShowHighSearchView()
        {
            HighSearchView view = new HighSearchView();
            view.InitcmbOrderState(GetHighSearchOrderStates());
            view.InitcmbExpressPrintState(GetPrintState());
            view.InitcmbSendPrintState(GetPrintState());
            view.InitcmbBillOfLoading(GetPrintState());
            view.InitcmbOrderTime(GetAllDayList());
            view.InitcmbPayTime(GetAllDayList());
            view.InitCmbPrintTime();
            if (view.ShowDialog() == DialogResult.OK)
            {
                OrderListHighSearchConditionEntity condition = view.GetAllCondition();
                // Chosen provinces are moved to the end of the ZYDefaultProvince user setting:
                // each one is removed from the stored text, the separators left behind are
                // collapsed, and the comma-separated selection is appended after a semicolon.
                if (!String.IsNullOrEmpty(condition.Province))
                {
                    string defalutPrinvce = ToolServer.ConfigData.GetUserConfig("AppConfig", "ZYDefaultProvince", "ZYDefaultProvince", "");
                    foreach (string item in condition.Province.Split(','))
                    {
                        if (!String.IsNullOrEmpty(item))
                        {
                            // Example: stored A;B,C with selection B gives A;,C after removal,
                            // then A;C after the ;, collapse, and finally A;C;B once the selection
                            // is appended.
                            defalutPrinvce = defalutPrinvce.Replace(item, "");
                            defalutPrinvce = defalutPrinvce.Replace(",,", ",");
                            defalutPrinvce = defalutPrinvce.Replace(";,", ";");
                            defalutPrinvce = defalutPrinvce.Replace(";;", ";");
                        }
                    }
                    defalutPrinvce = defalutPrinvce + ";" + condition.Province;
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYDefaultProvince", "ZYDefaultProvince", defalutPrinvce);
                }
                // Only LoadOrderListGridData is called here, with no column reload.
                IList<Bill_order> billOrders = _orderListService.GetOrderListColumnAndDataByHighCondition(condition);

                _orderListView.LoadOrderListGridData(billOrders);
                view.Close();
            }
        }

        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _orderListService.GetOrdersByPageCondition(printTime, printIndex);
        }
        /// <summary>
        /// 获取所有打印批次
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetPrintBatchTimes()
        {
            // Builds one combo item per order that has a PrintBatchTime, with the batch time as
            // value and the time plus a printed suffix as text. Orders without a batch time are
            // skipped and duplicates are kept, so two orders from one batch give two items; a null
            // or empty service result gives an empty list.
            IList<Bean> printTimes = new List<Bean>();
            IList<Bill_order> billOrders = _orderListService.GetOrdersByState();
            if (billOrders != null && billOrders.Count > 0)
            {
                foreach (Bill_order billOrder in billOrders)
                {
                    if (!String.IsNullOrEmpty(billOrder.PrintBatchTime))
                    {
                        Bean td = new Bean();
                        td.Name = billOrder.PrintBatchTime + " 已打印";
                        td.Value = billOrder.PrintBatchTime;
                        printTimes.Add(td);
                    }
                }
            }

            return printTimes;
        }
        /// <summary>
        /// Searches orders by the print batch and index chosen in the dialog and loads them into
        /// the grid on OK.
        /// </summary>
        public void MissedOrderSearchView()
        {
            var view = new MissedOrderView();
            view.InitalView(GetPrintBatchTimes());
            if (view.ShowDialog() == DialogResult.OK)
            {
                string printTime = string.Empty;
                string printIndex = string.Empty;
                OrderMissedViewEntity condition = view.GetAllCondition();
                // A null condition leaves both strings empty and the service is still queried with
                // them.
                if (condition != null)
                {
                    // An index holding both a comma and a dash, such as 1,3-5, ends the method
                    // with no search; either separator alone is passed on to the service.
                    if (condition.printIndex.Contains(",") && condition.printIndex.Contains("-"))
                    {
                        return;
                    }
                    printTime = condition.printTime;
                    printIndex = condition.printIndex;
                }

                IList<Bill_order> billOrders = _orderListService.GetOrdersByPageCondition(printTime, printIndex);
                _orderListView.LoadOrderListGridData(billOrders);
                view.Close();
            }
        }

        /// <summary>
        /// Sets the ids to export on the cached presenter, then opens it.
        /// </summary>
        public void ShowExportView(IList<int> exportOrderIdList)
        {
            ExportOrderPresenter.ExportOrderIdList = exportOrderIdList;
            ExportOrderPresenter.Start();
        }

        /// <summary>
        /// Items for the advanced search state combo: an all entry with value -1 followed by six
        /// states, each with its display name from OrderStateGetter and its enum number as value.
        /// </summary>
        private IList<Bean> GetHighSearchOrderStates()
        {
            List<Bean> orderStateList = new List<Bean>();
            Bean bean = new Bean
            {
                Name = "全部订单状态",
                Value = "-1"
            };
            orderStateList.Add(bean);

            Bean bean1 = new Bean
            {
                Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.PrintedOrder),
                Value = ((int)OrderStateEnum.PrintedOrder).ToString()
            };
            orderStateList.Add(bean1);

            Bean bean2 = new Bean
            {
                Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.UnPrintOrder),
                Value = ((int)OrderStateEnum.UnPrintOrder).ToString()
            };
            orderStateList.Add(bean2);

            Bean bean3 = new Bean
            {
                Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.UnPrintDelivery),
                Value = ((int)OrderStateEnum.UnPrintDelivery).ToString()
            };
            orderStateList.Add(bean3);

            Bean bean4 = new Bean
            {
                Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.PrintedDelivery),
                Value = ((int)OrderStateEnum.PrintedDelivery).ToString()
            };
            orderStateList.Add(bean4);

            Bean bean5 = new Bean
            {
                Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.TradeCancel),
                Value = ((int)OrderStateEnum.TradeCancel).ToString()
            };
            orderStateList.Add(bean5);

            Bean bean6 = new Bean
            {
                Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.AbandonOrder),
                Value = ((int)OrderStateEnum.AbandonOrder).ToString()
            };
            orderStateList.Add(bean6);

            return orderStateList;
        }

        /// <summary>
        /// Items for the main state combo, with fixed text and values -1 through 4; Start's initial
        /// condition uses 0, the first item after the all entry.
        /// </summary>
        private IList<Bean> GetOrderStates()
        {
            List<Bean> orderStateList = new List<Bean>();
            Bean bean = new Bean
            {
                Name = "所有订单",
                Value = "-1"
            };
            orderStateList.Add(bean);

            Bean bean1 = new Bean
            {
                Name = "待打印(快递单)",
                Value = "0"
            };
            orderStateList.Add(bean1);

            Bean bean2 = new Bean
            {
                Name = "已打印(快递单)",
                Value = "1"
            };
            orderStateList.Add(bean2);

            Bean bean3 = new Bean
            {
                Name = "待打印(发货单)",
                Value = "2"
            };
            orderStateList.Add(bean3);

            Bean bean4 = new Bean
            {
                Name = "已打印(发货单)",
                Value = "3"
            };
            orderStateList.Add(bean4);

            Bean bean6 = new Bean
            {
                Name = "已作废订单",
                Value = "4"
            };
            orderStateList.Add(bean6);

            return orderStateList;
        }

        /// <summary>
        /// Three items taken from PrintStateEnum, ShowAll, NowNotPrinted and NowPrinted, with names
        /// from PrintStateGetter and enum numbers as values.
        /// </summary>
        private IList<Bean> GetPrintState()
        {
            List<Bean> printStateList = new List<Bean>();
            Bean bean = new Bean
            {
                Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.ShowAll),
                Value = ((int)PrintStateEnum.ShowAll).ToString()
            };
            printStateList.Add(bean);

            Bean bean1 = new Bean
            {
                Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.NowNotPrinted),
                Value = ((int)PrintStateEnum.NowNotPrinted).ToString()
            };
            printStateList.Add(bean1);

            Bean bean2 = new Bean
            {
                Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.NowPrinted),
                Value = ((int)PrintStateEnum.NowPrinted).ToString()
            };
            printStateList.Add(bean2);

            return printStateList;
        }

        /// <summary>
        /// Items for the main print-state combo with values -1 to 3; the -1 entry matches the
        /// printState Start sends in its first search.
        /// </summary>
        private IList<Bean> GetAllPrintState()
        {
            List<Bean> printStateList = new List<Bean>();
            Bean bean = new Bean
            {
                Name = "全部打印状态",
                Value = "-1"
            };
            printStateList.Add(bean);

            Bean bean1 = new Bean
            {
                Name = "快递/发货单都未打印",
                Value = "0"
            };
            printStateList.Add(bean1);

            Bean bean2 = new Bean
            {
                Name = "仅快递单已打印",
                Value = "1"
            };
            printStateList.Add(bean2);

            Bean bean3 = new Bean
            {
                Name = "仅发货单已打印",
                Value = "2"
            };
            printStateList.Add(bean3);

            Bean bean4 = new Bean
            {
                Name = "都已打印",
                Value = "3"
            };
            printStateList.Add(bean4);

            return printStateList;
        }

        /// <summary>
        /// Seven remark-colour items, All first, each named by RemarkColorGetter and valued by its
        /// RemarkColorEnum number.
        /// </summary>
        private IList<Bean> GetAllRemarkColors()
        {
            List<Bean> remarkColorList = new List<Bean>();
            Bean bean = new Bean
            {
                Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.All),
                Value = ((int)RemarkColorEnum.All).ToString()
            };
            remarkColorList.Add(bean);

            Bean bean1 = new Bean
            {
                Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.RemarkBlue),
                Value = ((int)RemarkColorEnum.RemarkBlue).ToString()
            };
            remarkColorList.Add(bean1);

            Bean bean2 = new Bean
            {
                Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.RemarkRed),
                Value = ((int)RemarkColorEnum.RemarkRed).ToString()
            };
            remarkColorList.Add(bean2);

            Bean bean3 = new Bean
            {
                Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.RemarkGreen),
                Value = ((int)RemarkColorEnum.RemarkGreen).ToString()
            };
            remarkColorList.Add(bean3);

            Bean bean4 = new Bean
            {
                Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.RemarkYellow),
                Value = ((int)RemarkColorEnum.RemarkYellow).ToString()
            };
            remarkColorList.Add(bean4);

            Bean bean5 = new Bean
            {
                Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.RemarkPurple),
                Value = ((int)RemarkColorEnum.RemarkPurple).ToString()
            };
            remarkColorList.Add(bean5);

            Bean bean6 = new Bean
            {
                Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.RemarkGray),
                Value = ((int)RemarkColorEnum.RemarkGray).ToString()
            };
            remarkColorList.Add(bean6);

            return remarkColorList;
        }

        /// <summary>
        /// An all entry with value -1 followed by four pay types from PayTypeEnum, named through
        /// PayTypeGetter.
        /// </summary>
        private IList<Bean> GetAllPayType()
        {
            List<Bean> payTypeList = new List<Bean>();
            Bean bean = new Bean
            {
                Name = "全部交易类型",
                Value = "-1"
            };
            payTypeList.Add(bean);

            Bean bean1 = new Bean
            {
                Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.OrderGuarantee),
                Value = ((int)PayTypeEnum.OrderGuarantee).ToString()
            };
            payTypeList.Add(bean1);

            Bean bean2 = new Bean
            {
                Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.OrderTransfer),
                Value = ((int)PayTypeEnum.OrderTransfer).ToString()
            };
            payTypeList.Add(bean2);

            Bean bean3 = new Bean
            {
                Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.OrderPOST),
                Value = ((int)PayTypeEnum.OrderPOST).ToString()
            };
            payTypeList.Add(bean3);

            Bean bean4 = new Bean
            {
                Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.OrderEMS),
                Value = ((int)PayTypeEnum.OrderEMS).ToString()
            };
            payTypeList.Add(bean4);

            return payTypeList;
        }

        /// <summary>
        /// The leading all entry uses -2, not -1, and is followed by RefundStateEnum.RefundAll and
        /// five more refund states, each valued by its enum number.
        /// </summary>
        private IList<Bean> GetAllRefundSate()
        {
            List<Bean> refundStateList = new List<Bean>();
            Bean bean = new Bean
            {
                Name = "全部状态",
                Value = "-2"
            };
            refundStateList.Add(bean);

            Bean bean1 = new Bean
            {
                Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.RefundAll),
                Value = ((int)RefundStateEnum.RefundAll).ToString()
            };
            refundStateList.Add(bean1);

            Bean bean2 = new Bean
            {
                Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.WaitBuyerApply),
                Value = ((int)RefundStateEnum.WaitBuyerApply).ToString()
            };
            refundStateList.Add(bean2);

            Bean bean3 = new Bean
            {
                Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.WaitBuyerShipped),
                Value = ((int)RefundStateEnum.WaitBuyerShipped).ToString()
            };
            refundStateList.Add(bean3);

            Bean bean4 = new Bean
            {
                Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.WaitBuyerConfirm),
                Value = ((int)RefundStateEnum.WaitBuyerConfirm).ToString()
            };
            refundStateList.Add(bean4);

            Bean bean5 = new Bean
            {
                Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.WaitSellerConfirm),
                Value = ((int)RefundStateEnum.WaitSellerConfirm).ToString()
            };
            refundStateList.Add(bean5);

            Bean bean6 = new Bean
            {
                Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.RefundSuccess),
                Value = ((int)RefundStateEnum.RefundSuccess).ToString()
            };
            refundStateList.Add(bean6);

            return refundStateList;
        }

        /// <summary>
        /// Three fixed items: the all entry with -1, then 1 and 0 in that order.
        /// </summary>
        private IList<Bean> GetAllEvaluateState()
        {
            List<Bean> evaluateStateList = new List<Bean>();
            Bean bean = new Bean
            {
                Name = "全部状态",
                Value = "-1"
            };
            evaluateStateList.Add(bean);

            Bean bean1 = new Bean
            {
                Name = "已评价",
                Value = "1"
            };
            evaluateStateList.Add(bean1);

            Bean bean2 = new Bean
            {
                Name = "未评价",
                Value = "0"
            };
            evaluateStateList.Add(bean2);

            return evaluateStateList;
        }

        /// <summary>
        /// Time-range items whose values are day counts: -1 for none chosen, then 1, 3, 7, 15, 30
        /// and 90, so the month entries count as 30 and 90 days.
        /// </summary>
        private IList<Bean> GetAllDayList()
        {
            List<Bean> dayList = new List<Bean>();
            Bean bean = new Bean
            {
                Name = "未选择",
                Value = "-1"
            };
            dayList.Add(bean);

            Bean bean1 = new Bean
            {
                Name = "近1天",
                Value = "1"
            };
            dayList.Add(bean1);

            Bean bean2 = new Bean
            {
                Name = "近3天",
                Value = "3"
            };
            dayList.Add(bean2);

            Bean bean3 = new Bean
            {
                Name = "近7天",
                Value = "7"
            };
            dayList.Add(bean3);

            Bean bean4 = new Bean
            {
                Name = "近15天",
                Value = "15"
            };
            dayList.Add(bean4);

            Bean bean5 = new Bean
            {
                Name = "近1月",
                Value = "30"
            };
            dayList.Add(bean5);

            Bean bean6 = new Bean
            {
                Name = "近3月",
                Value = "90"
            };
            dayList.Add(bean6);

            return dayList;
        }

        /// <summary>
        /// Values pick which print time a time filter applies to: -1 for none chosen, 0 for the
        /// express slip, 1 for the delivery slip.
        /// </summary>
        private IList<Bean> GetAllOrderDayList()
        {
            List<Bean> dayList = new List<Bean>();
            Bean bean = new Bean
            {
                Name = "请选择",
                Value = "-1"
            };
            dayList.Add(bean);

            Bean bean1 = new Bean
            {
                Name = "快递单打印时间",
                Value = "0"
            };
            dayList.Add(bean1);

            Bean bean2 = new Bean
            {
                Name = "发货单打印时间",
                Value = "1"
            };
            dayList.Add(bean2);

            return dayList;
        }

        /// <summary>
        /// Opens the batch print-info edit; on OK only the orders the dialog reports as changed are
        /// redrawn, and a null or empty list redraws nothing. Dispose runs after OK or cancel
        /// alike.
        /// </summary>
        public void OnBatchEditPrintInfo(IList<int> codeList)
        {
            IList<Bill_order> needRefresh;
            if (BatchEditPrintInfoPresenter.Start(codeList, out needRefresh) == DialogResult.OK)
            {
                if (needRefresh != null && needRefresh.Count > 0)
                {
                    _orderListView.BatchEditRefresh(needRefresh);
                }
            }
            BatchEditPrintInfoPresenter.Dispose();
        }

        /// <summary>
        /// Same start, redraw-on-OK, dispose sequence as OnBatchEditPrintInfo, for seller notes.
        /// </summary>
        public void OnBatchEditSellerNote(IList<int> codeList)
        {
            IList<Bill_order> needRefresh;
            if (BatchEditSellerNotePresenter.Start(codeList, out needRefresh) == DialogResult.OK)
            {
                if (needRefresh != null && needRefresh.Count > 0)
                {
                    _orderListView.BatchEditRefresh(needRefresh);
                }
            }
            BatchEditSellerNotePresenter.Dispose();
        }

        /// <summary>
        /// Same start, redraw-on-OK, dispose sequence, for seller info.
        /// </summary>
        public void OnBatchEditSalerInfo(IList<int> codeList)
        {
            IList<Bill_order> needRefresh;
            if (BatchEditSalerInfoPresenter.Start(codeList, out needRefresh) == DialogResult.OK)
            {
                if (needRefresh != null && needRefresh.Count > 0)
                {
                    _orderListView.BatchEditRefresh(needRefresh);
                }
            }
            BatchEditSalerInfoPresenter.Dispose();
        }

        /// <summary>
        /// On OK the detail panel is cleared first, then the deleted ids are removed from the grid
        /// rows; the presenter is disposed either way.
        /// </summary>
        public void OnBatchDeleteOrder(IList<int> codeList)
        {
            if (BatchDeleteOrderPresenter.Start(codeList) == DialogResult.OK)
            {
                _orderListView.ClearOrderProductDetail();
                _orderListView.BatchDeleteRefresh(codeList);
            }
            BatchDeleteOrderPresenter.Dispose();
        }
        /// <summary>
        /// 作废订单
        /// </summary>
        public void AbandonOrder(IList<int> codeList)
        {
            // Marks the orders abandoned through the service, then refreshes those ids in the list
            // view; the service call returns nothing to check, so the refresh follows unless it
            // throws.
            _orderListService.AbandonOrder(codeList);

            _orderListView.RefreshUserfulOrderList(codeList);
        }
        /// <summary>
        /// 有效订单
        /// </summary>
        public void RecoveryOrder(IList<int> codeList)
        {
            // Reverse of AbandonOrder: restores the orders through the service, then refreshes
            // them in the abandoned list.
            _orderListService.RecoveryOrder(codeList);

            _orderListView.RefreshAbandonOrderList(codeList);
        }
        /// <summary>
        /// 设置快递单或发货单的打印状态
        /// </summary>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // The view is updated with the new print state even when the service reports failure;
            // the service result is only handed back to the caller.
            bool isSuccess = _orderListService.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
            _orderListView.RefreshPrintState(orderIdList, isPrinted, isLogistisc);
            return isSuccess;
        }

        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList)
        {

            // The list is searched again after the dialog regardless of its outcome.
            BatchSendItemPresenter.Start(cannotSendCount, orderList);
            RefreshBatchEdit();
        }

        public void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList)
        {
            // Same pattern as OnBatchSendItem: start, then rerun the search.
            BatchTradeRatePresenter.Start(cannotTradeRateCount, orderIdList);
            RefreshBatchEdit();
        }

        public void OnPrintSet()
        {
            PrintSetPresenter.Start();
        }

        public void OnShipTemplateManage()
        {
            ShipTemplateManagePresenter.Start();
        }
        /// <summary>
        /// 默认选择城市
        /// </summary>
        public void ShowDefaultProvince()
        {
            DefaultProvincePresenter.ShowView();
        }

        public void OnInvoiceTmpManage()
        {
            InvoiceTemplateManagePresenter.Start();
        }

        public void OnManageShortTitle()
        {
            ManageShortTitlePresenter.Start();
            ManageShortTitlePresenter.Dispose();
        }
        public void OnColumnShowSetting()
        {
            if (ColumnShowSetPresenter.Start() == DialogResult.OK)
            {
                RefreshBatchEdit();
            }
            ColumnShowSetPresenter.Dispose();
        }

        public void OnManageDelevery()
        {
            ManageDeleveryPresenter.Start();
            ManageDeleveryPresenter.Dispose();
        }

        /// <summary>
        /// Reruns the list view's current search with no condition argument; called after dialogs
        /// that may add, delete or alter orders.
        /// </summary>
        private void RefreshBatchEdit()
        {
            _orderListView.SearchData();
        }

        /// <summary>
        /// Looks up one order by its code through the list-based service call and returns the first
        /// match, or null when none is found. CopeOrder uses it to read back the id of an order it
        /// just inserted.
        /// </summary>
        public Bill_order GetBillOrder(string orderId)
        {
            IList<string> orderCodeList = new List<string>();
            IList<Bill_order> billOrders = new List<Bill_order>();
            orderCodeList.Add(orderId);
            billOrders = _orderListService.GetOrderListByOrderCodes(orderCodeList);
            if (billOrders.Count == 0)
            {
                return null;
            }

            return billOrders[0];
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _orderListService.GetOrderListByOrderCodes(orderCodes);
        }

        public void UpdateBillColumn(Bill_column column)
        {
            _columnShowsSetService.UpdateBillColumn(column);
        }
        /// <summary>
        /// 菜鸟电子面单管理
        /// </summary>
        public void CanDzmdManage()
        {
            DzmdShipTemplatePresenter.Start(0);
        }

        public void BillOfLoading(IList<Bill_order> selectedOrders)
        {
            BillOfLoadingPresenter.Start(selectedOrders);
        }
        /// <summary>
        /// 菜鸟取消速递单号
        /// </summary>
        public void Cancel(IList<Bill_order> _billOrderList)
        {
            // Cancels the electronic waybill numbers of the given orders through
            // OrdersPrintPresenter; rows it reports in needRefresh are redrawn before any message.
            // An empty error string shows the success text, anything else shows the error.
            IList<Bill_order> needRefresh = new List<Bill_order>();
            string errorMessage = OrdersPrintPresenter.Cancel(_billOrderList, ref needRefresh);
            _orderListView.BatchEditRefresh(needRefresh);
            if (String.IsNullOrEmpty(errorMessage))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(errorMessage);
            }
        }
        /// <summary>
        /// 其他物流取消快递单号
        /// </summary>
        public void CancelMailNo(IList<Bill_order> _billOrderList)
        {
            // Same flow as Cancel, routed through CancelMailNo.
            IList<Bill_order> needRefresh = new List<Bill_order>();
            string errorMessage = OrdersPrintPresenter.CancelMailNo(_billOrderList, ref needRefresh);
            _orderListView.BatchEditRefresh(needRefresh);
            if (String.IsNullOrEmpty(errorMessage))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(errorMessage);
            }
        }
        /// <summary>
        /// 电子面单重新获取运单号
        /// </summary>
        public void GetNewDzmdCode(IList<Bill_order> _billOrderList)
        {
            // Requests a fresh waybill number for each order and redraws the reported rows. An
            // empty message shows the success text, the one literal compared below is shown
            // nowhere, and any other message opens the shared ShowLogisticsNoRecordView.
            IList<Bill_order> needRefresh = new List<Bill_order>();
            string errorMessage = OrdersPrintPresenter.GetNewDzmdCodeLogic(_billOrderList, ref needRefresh);
            _orderListView.BatchEditRefresh(needRefresh);
            if (String.IsNullOrEmpty(errorMessage))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else if (errorMessage != "未订购")
            {
                ShowLogisticsNoRecordView.Start(errorMessage);
                ShowLogisticsNoRecordView.ShowDialog();
            }
        }
        /// <summary>
        /// 电子面单订单信息修改
        /// </summary>
        public void ModifyKdInfo()
        {
            ModifyKdInfoPresenter.Start();
        }

        public void ShowLogisticsNoCount(int sysId)
        {
            LogisticsNoCountPresenter.Start(sysId);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _orderListService.GetOrderByLogisticNo(logisticNo);
        }

        public Bill_order GetOrderByOrderCode(string orderCode)
        {
            return _orderListService.GetOrderByOrderCode(orderCode);
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _orderListService.GetOrderListByIds(ids);
        }



        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return _orderListService.GetLogisticsNoCountByOrderCode(orderCode);
        }

        /// <summary>
        /// Delivery slips open straight in OrdersPrintPresenter with no print-set check, unlike the
        /// logistics print methods below.
        /// </summary>
        public void PrintDelivery(IList<Bill_order> selectedOrders)
        {
            OrdersPrintPresenter.StartDeliveryView(selectedOrders);
        }

        public void PrintLogistics(IList<Bill_order> selectedOrders)
        {
            // Stores false under the PrintBottomSheet user setting before each logistics print.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");
            Bill_printSet printSet = _printSetService.GetPrintSet();
            // Without a stored print set the setup dialog opens first; the set is read again
            // afterwards, and if it is still missing nothing is printed.
            if (printSet == null)
            {
                PrintSetPresenter.Start();
            }

            printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {
                // Usemultiprinter picks the plurality view over the single view.
                if (printSet.Usemultiprinter)
                {
                    OrdersPrintPresenter.StartLogisticsPluralityView(selectedOrders);
                }
                else
                {
                    OrdersPrintPresenter.StartLogisticsSingleView(selectedOrders);
                }
            }
        }

        /// <summary>
        /// Same setting reset, print-set checks and branching as PrintLogistics, opening the
        /// combined delivery-and-logistics views.
        /// </summary>
        public void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");
            Bill_printSet printSet = _printSetService.GetPrintSet();
            if (printSet == null)
            {
                PrintSetPresenter.Start();
            }

            printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {
                if (printSet.Usemultiprinter)
                {
                    OrdersPrintPresenter.StartDeliveryAndLogisticsPluralityView(selectedOrders);
                }
                else
                {
                    OrdersPrintPresenter.StartDeliveryAndLogisticsSingleView(selectedOrders);
                }
            }
        }

        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            return _orderListService.GetPackageDeliveryInfo(logistisctNo, shipCompanyId, ref message);
        }

        #region 物流网点查询
        /// <summary>
        /// 物流网点查询
        /// </summary>
        /// <param name="address">收件地址</param>
        public void ShowOutletsSearchPage(string address, int companyId)
        {
            // Builds the outlet search address: the configured base, with a built-in default, plus
            // the URL-encoded receiver address as searchText, plus the company's Kd100CompanyId
            // when the id matches a known ship company; otherwise no company part is added.
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "OutletsSearch", "http://www.kuaidi100.com/network.jsp");
            url = url + "?searchText=" + System.Web.HttpUtility.UrlEncode(address);

            Sys_shipCompany dbCompany = ToolServer.BaseData.GetShipCompanyById(companyId);
            if (dbCompany != null)
            {
                url = url + "&company=" + dbCompany.Kd100CompanyId;
            }

            if (!String.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }
        #endregion

        /// <summary>
        /// Only a true argument sets _sysId to 1; false leaves it unchanged rather than resetting
        /// it.
        /// </summary>
        public void SetSysId(bool isZYorder)
        {
            if (isZYorder)
            {
                _sysId = 1;
            }
        }

        public bool ShowOrderEnterView()
        {
            // The search is rerun whatever the dialog result, and the result is passed back.
            bool isEntered = OrderEnterPresenter.showEnterView();
            RefreshBatchEdit();
            return isEntered;
        }

        public bool ShowOrderImportView()
        {
            bool isImported = OrderEnterPresenter.showImportView();
            RefreshBatchEdit();
            return isImported;
        }

        /// <summary>
        /// Copies each order found for the codes: the clone gets a new order code and id 0, is
        /// inserted, and is read back by that code to learn its database id, which its cloned
        /// product lines need. Products are copied only when the read-back id is non-zero, and the
        /// list is refreshed once after all orders.
        /// </summary>
        public void CopeOrder(IList<string> orderCodeList)
        {
            foreach (Bill_order order in _orderListService.GetOrderListByOrderCodes(orderCodeList))
            {
                #region 新订单
                Bill_order newOrder = order.Clone();
                newOrder.Ordercode = jalrero.WeldeNo.Common.CommonHelper.GetNewOrderCode();
                newOrder.Id = 0;
                IList<Bill_order> newOrderList = new List<Bill_order>();

                newOrderList.Add(newOrder);
                _orderEnterService.InsertBillOrder(newOrderList);
                // The id is read back by the new code rather than taken from the insert call.
                newOrder = GetBillOrder(newOrder.Ordercode);
                if (newOrder.Id != 0)
                {
                    IList<Bill_orderProduct> oldProductList = _orderListService.GetOrderProductListByOrderCode(order.Ordercode);
                    IList<Bill_orderProduct> orderProductList = new List<Bill_orderProduct>();
                    foreach (Bill_orderProduct orderProduct in oldProductList)
                    {
                        // Each product clone is pointed at the new order's id and code, with its
                        // own id cleared, before the batch insert.
                        Bill_orderProduct newOrderProduct = orderProduct.Clone();
                        newOrderProduct.Bill_order_id = newOrder.Id;
                        newOrderProduct.Id = 0;
                        newOrderProduct.Ordercode = newOrder.Ordercode;
                        orderProductList.Add(newOrderProduct);
                    }
                    _orderEnterService.InsertBillOrderProductList(orderProductList);
                }
                #endregion
            }
            RefreshBatchEdit();
        }


        /// <summary>
        /// Unlike PrintLogistics, this neither rereads the print set nor checks Usemultiprinter:
        /// after the optional setup dialog it always opens the single split view.
        /// </summary>
        public void PrintSplitLogistics(IList<Bill_order> selectedOrders)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");
            Bill_printSet printSet = _printSetService.GetPrintSet();
            if (printSet == null)
            {
                PrintSetPresenter.Start();
            }
            OrdersPrintPresenter.StartSplitLogisticsSingleView(selectedOrders);
        }
        #region 获取随机密码
        /// <summary>
        /// 获取随机密码
        /// </summary>
        /// <param name="pwdlen">密码长度</param>
        /// <returns></returns>
        private static string MakePassword(int pwdlen)
        {
            // Builds a string of pwdlen characters, each chosen by reading four bytes from the
            // cryptographic generator as an unsigned integer and taking it modulo the 62-character
            // alphabet. Example: a value of 65 gives index 3, the letter d. A length of 0 or less
            // returns the empty string.
            string sPassword = "";
            //生成字符串,0~Z
            string allChar = "abcdefghijklmnopqrstuvwxyz0123456789" + "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            using (var random = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[4];
                int i;
                for (var count = 0; count < pwdlen; count++)
                {
                    random.GetBytes(buffer);
                    i = (int)(BitConverter.ToUInt32(buffer, 0) % (uint)allChar.Length);
                    sPassword = sPassword + allChar[i];
                }
            }
            return sPassword;
        }
        #endregion

        #region 快递公司传单开关管理
        /// <summary>
        /// 快递公司传单开关管理
        /// </summary>
        public void ShowExperessTransferSet()
        {
            ExpressTransferSetPresenter.Start();
        }
        #endregion

        #region 顺丰秘钥设置
        /// <summary>
        /// 顺丰秘钥设置
        /// </summary>
        public void ShowSFSet()
        {
            AddDzmdInfoPresenter.Start();
        }
        #endregion

        #region 运单个数统计
        /// <summary>
        /// 运单个数统计
        /// </summary>
        public void ShowWaybillCount()
        {
            WaybillCountPresenter.Start(0);
        }
        #endregion

        #region 百世电子面单下单
        /// <summary>
        /// 百世电子面单下单
        /// </summary>
        public string CreateBSOrder(IList<int> orderIdList)
        {
            // Returns whatever message OrdersPrintPresenter.CreateBSOrder produces; nothing is
            // redrawn here, so any refresh is left to the caller.
            return OrdersPrintPresenter.CreateBSOrder(orderIdList);
        }



        #endregion
        #region 盘古-取消电子面单号
        /// <summary>
        /// 取消电子面单号
        /// </summary>
        public void TMSDisCard(IList<Bill_order> _billOrderList)
        {
            // Same cancel flow as Cancel, through OrdersPrintPresenter.TMSDisCard.
            IList<Bill_order> needRefresh = new List<Bill_order>();
            string errorMessage = OrdersPrintPresenter.TMSDisCard(_billOrderList, ref needRefresh);
            _orderListView.BatchEditRefresh(needRefresh);
            if (String.IsNullOrEmpty(errorMessage))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(errorMessage);
            }
        }
        #endregion
        #region 盘古-重新获取运单号
        /// <summary>
        /// 获取重新获取运单号
        /// </summary>
        public void TMSNewWaybillGet(IList<Bill_order> _billOrderList)
        {
            // Re-fetch flow like GetNewDzmdCode, but every non-empty error goes to a plain
            // MessageBox rather than to the view or the record form.
            IList<Bill_order> needRefresh = new List<Bill_order>();
            string errorMessage = OrdersPrintPresenter.TMSNewWaybillCodeGet(_billOrderList, ref needRefresh);
            _orderListView.BatchEditRefresh(needRefresh);
            if (String.IsNullOrEmpty(errorMessage))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                MessageBox.Show(errorMessage);
            }
        }
        #endregion

        #region 盘古物流-菜鸟交易接口错误代码参数设置
        /// <summary>
        /// 获取盘古物流-菜鸟交易接口错误代码参数设置视图
        /// </summary>
        public void ShowTMSSetView()
        {
            OrdersPrintPresenter.ShowTMSSetView();
        }
        #endregion


        public Bill_order GetOrder(int id)
        {
            return _orderListService.GetOrder(id);
        }
        #region 菜鸟三合一底单
        /// <summary>
        /// 菜鸟三合一底单
        /// </summary>
        public void ShowPrintBottomSheetView(Bill_order order)
        {
            // Initialises the shared bottom-sheet view with the order, then shows it modally; the
            // getter has already set this presenter on it.
            PrintBottomSheetView.InitialView(order);
            PrintBottomSheetView.ShowDialog();
        }
        #endregion

        #region 重打
        public void RepeatPrint(Bill_order order)
        {
            OrdersPrintPresenter.RepeatPrint(order);
        }

        #endregion

        #region 重看
        public void RepeatView(Bill_order order)
        {
            OrdersPrintPresenter.RepeatView(order);
        }

        #endregion

        #region 京东商家编码
        /// <summary>
        /// 京东商家编码
        /// </summary>
        public void ShowJDCodeView()
        {
            EditMerchantCodePresenter.Start();
        }
        #endregion

        #region 京东三公里设置
        /// <summary>
        /// 京东三公里设置
        /// </summary>
        public void ShowJDSuperZoneSet()
        {
            JDSuperZoneSetPresenter.Start();
        }
        #endregion

        #region 全速获取电子面单编码
        /// <summary>
        /// 全速获取重新获取运单号
        /// </summary>
        public void GetNewAlphaDzmdCode(IList<Bill_order> _billOrderList)
        {
            // Mirrors GetNewDzmdCode through AlphaNewWaybillCodeGet, with the same silent case for
            // the one compared literal and the same record form for other errors.
            IList<Bill_order> needRefresh = new List<Bill_order>();
            string errorMessage = OrdersPrintPresenter.AlphaNewWaybillCodeGet(_billOrderList, ref needRefresh);
            _orderListView.BatchEditRefresh(needRefresh);
            if (String.IsNullOrEmpty(errorMessage))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else if (errorMessage != "未订购")
            {
                ShowLogisticsNoRecordView.Start(errorMessage);
                ShowLogisticsNoRecordView.ShowDialog();
            }
        }
        #endregion

        #region 全速信息设置
        /// <summary>
        /// 全速信息设置
        /// </summary>
        public void ShowSetAlphaInfoView()
        {
            OrdersPrintPresenter.ShowAlphaSetView();
        }
        #endregion
        #region 快递鸟快递服务开通
        /// <summary>
        /// 快递鸟快递服务开通
        /// </summary>
        public void ShowKdnServiceView()
        {
            KdnServiceSetPresenter.Start();
        }
        #endregion
        #region 拼多多-重新获取运单号
        /// <summary>
        /// 获取重新获取运单号
        /// </summary>
        public void PddWaybillNewGet(IList<Bill_order> _billOrderList,bool isPddNot)
        {
            IList<Bill_order> needRefresh = new List<Bill_order>();
            string errorMessage = string.Empty;
            // Both branches pass the flag's own value as the third argument, so the call is the
            // same as passing isPddNot directly.
            if (isPddNot)
            {
                errorMessage = OrdersPrintPresenter.PddWaybillNewCodeGet(_billOrderList, ref needRefresh, true);
            }
            else
            {
                errorMessage = OrdersPrintPresenter.PddWaybillNewCodeGet(_billOrderList, ref needRefresh, false);
            }
            // Reported rows are redrawn first; then errors go to a MessageBox and success to the
            // view.
            _orderListView.BatchEditRefresh(needRefresh);
            if (String.IsNullOrEmpty(errorMessage))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                MessageBox.Show(errorMessage);
            }
        }
        #endregion
        #region 拼多多-取消电子面单号
        /// <summary>
        /// 取消电子面单号
        /// </summary>
        public void PddWaybillDisCard(IList<Bill_order> _billOrderList, bool isPddNot)
        {
            // Same flag handling as PddWaybillNewGet; here messages go to the view in both cases.
            IList<Bill_order> needRefresh = new List<Bill_order>();
            string errorMessage = string.Empty;
            if (isPddNot)
            {
                errorMessage = OrdersPrintPresenter.PddWaybillDisCard(_billOrderList, ref needRefresh, true);
            }
            else
            {
                errorMessage = OrdersPrintPresenter.PddWaybillDisCard(_billOrderList, ref needRefresh, false);
            }
            _orderListView.BatchEditRefresh(needRefresh);
            if (String.IsNullOrEmpty(errorMessage))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(errorMessage);
            }
        }
        #endregion

        public void ShowScan()
        {
            // The cached scan form is reinitialised before each modal show.
            ScanInputView.InitialView();
            ScanInputView.ShowDialog();
        }

        public DialogResult OnStartPageSizeView()
        {
            // A new page-size dialog is built on every call, and its result goes back to the
            // caller.
            var view = new BatchPageSizeSetView();
            view.InitView();
            return view.ShowDialog();
        }

        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            // The service returns the page count and sets the total order count through the out
            // parameter.
            return _orderListService.GetTotalPageCount(orderListSearchCondition, out orderCount);
        }

        public void ShowBackUpHistorySearchView()
        {
            // Starts the backup history view, then disposes the cached presenter that the startup
            // backup also uses.
            BackUpOrderDataPresenter.Start();
            BackUpOrderDataPresenter.Dispose();
        }

        /// <summary>
        /// Moves order data when the backup setting is on and the configured number of days has
        /// passed since the last move. Returns an empty string on success or when nothing was due,
        /// otherwise an error message; exceptions are logged and turned into that message instead
        /// of escaping.
        /// </summary>
        private string BackUpOrderData()
        {
            string message = string.Empty;
            try
            {
                if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "IsDataBackUp", "ZYIsDataBackUp", "")))
                {
                    // Interval in days and the date of the last move, both read from user settings
                    // through DataConvert.
                    int backUpTime = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "DataBackUpDate", "ZYDataBackUpDate", ""));
                    DateTime lastBackUpDate = DataConvert.ToDateTime(ToolServer.ConfigData.GetUserConfig("AppConfig", "DataBackUp", "ZYDataBackUp", ""));
                    //第一次的的设置
                    if (DataConvert.ToString(lastBackUpDate).Contains("0001"))
                    {
                        // A date whose text contains 0001, as DateTime.MinValue does, counts as no
                        // previous move; backdating it by the interval makes the day difference
                        // equal the interval, so the first run always moves data.
                        lastBackUpDate = DateTime.Now.AddDays(-backUpTime);
                    }
                    DateTime nowDay = DateTime.Now;
                    //根据最后一次迁移的日期判断是否需要迁移
                    if ((nowDay - lastBackUpDate).TotalDays >= backUpTime)
                    {
                        // Example: interval 7 and last move 10 days ago gives 10 >= 7, so data is
                        // moved; 3 days ago would skip it. The move runs under a progress bar
                        // through BackUpData.
                        message = DataConvert.ToString(ExcuteUseProgessBar.Excute("迁移数据", new ExcuteDelegate(BackUpData)));
                        if (!string.IsNullOrEmpty(message))
                        {
                            Log.WriteLog(message);
                        }
                        else
                        {
                            // The date is stored only when the move returned no message, so a
                            // failed move is tried again at the next Start.
                            ToolServer.ConfigData.SetUserConfig("AppConfig", "DataBackUp", "ZYDataBackUp", nowDay.ToString());
                        }
                    }
                }
            }
            catch (Exception er)
            {
                Log.WriteLog(er);
                message = "数据迁移出错," + er.Message;
            }
            return message;
        }

        private object BackUpData(params object[] parms)
        {
            // Progress-bar callback that ignores its parameters and returns the backup presenter's
            // message.
            return BackUpOrderDataPresenter.BackUpOrderData();
        }

        public void OnBatchDeleteOrderList()
        {
            BatchDeleteOrderListPresenter.Start();
            RefreshBatchEdit();

        }

        public void GetScanInputOrder()
        {
            // Runs the scan-input pull under a progress bar.
            ExcuteUseProgessBar.Excute("拉取录入订单", new ExcuteDelegate(GetScanInputOrder));
        }

        /// <summary>
        /// Ignores its parameters; the empty string is the only value returned.
        /// </summary>
        public string GetScanInputOrder(params object[] parms)
        {
            _orderListService.GetScanInputOrder();
            return "";
        }

        #region 拼多多创建运单号
        /// <summary>
        /// 拼多多创建运单号
        /// </summary>
        public void ShowNotPddSetView()
        {
            OrdersPrintPresenter.ShowNotPddSetView();
        }
        #endregion

        public int ShowShareView()
        {
            // State is read right after Show on the same cached presenter and returned to the
            // caller.
            WayBillCodeSharePresenter.Show();
            return WayBillCodeSharePresenter.State;
        }

        public void ShowShareListView()
        {
            WayBillCodeSharePresenter.Start();
        }

        public void ShowBeSharedView()
        {
            WayBillCodeSharePresenter.ShowBeSharedView();
        }

        #region 抖音回收电子面单
        /// <summary>
        /// 回收电子面单
        /// </summary>
        public void CancelDYWaybill(IList<Bill_order> _billOrderList)
        {
            // Runs the cancel under a progress bar through the params overload, unpacks its
            // two-item result, redraws the reported rows and shows either the success text or the
            // error. Exceptions here are only logged.
            try
            {
                string errorMessage = string.Empty;
                IList<Bill_order> needRefresh = new List<Bill_order>();
                object[] results = ExcuteUseProgessBar.Excute("取消电子面单", new ExcuteDelegate(CancelDYWaybill), _billOrderList) as object[];
                // A null or empty result leaves the message empty and needRefresh an empty list,
                // so the success text is shown.
                if (results != null && results.Length > 0)
                {
                    errorMessage = DataConvert.ToString(results[0]);
                    needRefresh = results[1] as List<Bill_order>;
                }

                _orderListView.BatchEditRefresh(needRefresh);
                if (String.IsNullOrEmpty(errorMessage))
                {
                    _orderListView.ShowErrorMsg("取消电子面单号成功");
                }
                else
                {
                    _orderListView.ShowErrorMsg(errorMessage);
                }
            }
            catch (Exception er)
            {
                Log.WriteLog("回收抖音电子面单号报错：" + er);
            }
        }
        /// <summary>
        /// Progress-bar callback. parms[0] must be the order list. Errors are logged and returned
        /// as the message, so the result always holds two items: the message, empty if there was
        /// none, and the orders to refresh.
        /// </summary>
        public object[] CancelDYWaybill(params object[] parms)
        {
            string errorMessage = String.Empty;
            IList<Bill_order> needRefresh = new List<Bill_order>();
            try
            {
                IList<Bill_order> _billOrderList = parms[0] as IList<Bill_order>;
                // needRefresh is created before the try, so even when this call throws the result
                // still carries a non-null list.
                errorMessage = OrdersPrintPresenter.CancelDYWaybill(_billOrderList, ref needRefresh);
            }
            catch (Exception er)
            {
                Log.WriteLog("回收抖音电子面单号报错：" + er);
                errorMessage = "取消电子面单失败：" + er.Message;
            }
            return new object[] { errorMessage, needRefresh };
        }

        #endregion

        #region 抖音获取新的运单号
        /// <summary>
        /// 抖音获取新的运单号
        /// </summary>
        public void MELLEDORNewWaybillGet(IList<Bill_order> billOrderList)
        {
            // Requests new numbers and redraws the reported rows; no message is shown either way,
            // and exceptions are only logged.
            try
            {
                IList<Bill_order> needRefresh = new List<Bill_order>();
                OrdersPrintPresenter.MELLEDORNewWaybillGet(billOrderList, ref needRefresh);
                _orderListView.BatchEditRefresh(needRefresh);
            }
            catch (Exception er)
            {
                Log.WriteLog("获取抖音新的运单号报错：" + er);
            }
        }
        #endregion
        #region 打印信息设置
        /// <summary>
        /// 打印信息设置
        /// </summary>
        public void ShowPrintInfo(int sysId)
        {
            // Passes sysId to the lazily created print-info presenter.
            printInfoPresenter.Start(sysId);
        }
        #endregion
    }
}
