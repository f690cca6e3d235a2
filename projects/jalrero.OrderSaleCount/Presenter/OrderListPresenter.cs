/*
 * Drives the order list screen as its presenter. It builds the combined list-and-detail view,
 * fills it with shop, search-type and filter lists, and answers the view's callbacks either by
 * calling the order-list, print-set and column-display services or by starting a child presenter
 * for each batch edit, print, template or statistics dialog. Child presenters come from
 * ObjectGetter on first use and are cached in fields, so later reads reuse that instance unless a
 * setter replaces it. Start must run before anything that touches _orderListView, because that
 * field is only filled when the View property is read. The province, city and district lookups
 * share _sysId, so SettingLocationCity or SetSysId decides which platform they query.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleCount.View;
using jalrero.OrderSaleCount.IView;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.DbEntity.ViewEntity;
using jalrero.OrderSaleCount.DbEntity.Enum;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp;
using System.Web;
using IPrintSetPresenter = jalrero.OrderSaleCount.IPresenter.IPrintSetPresenter;

namespace jalrero.OrderSaleCount.Presenter
{
    public partial class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        #region 初始

        #region IOC
        /// <summary>
        /// Backs most data calls here: shops, column layouts, region lists, order lookups,
        /// print-state updates, sales statistics and delivery tracking.
        /// </summary>
        readonly IOrderListService _orderListService;
        /// <summary>
        /// Read only by the two printing methods that check the saved print settings before
        /// printing.
        /// </summary>
        readonly IPrintSetService _printSetService;
        /// <summary>
        /// Used only by UpdateBillColumn.
        /// </summary>
        readonly IColumnShowsSetService _columnShowsSetService;
        /// <summary>
        /// Receives the three services by injection. No view or child presenter is created here, so
        /// construction does no UI work.
        /// </summary>
        public OrderListPresenter(IOrderListService orderListService, IPrintSetService printSetService, IColumnShowsSetService columnShowsSetService)
        {
            this._orderListService = orderListService;
            this._printSetService = printSetService;
            this._columnShowsSetService = columnShowsSetService;
        } 
        #endregion

        #region IPresenter
        /// <summary>
        /// Cached on the first read of OrderEnterPresenter and then shared by ShowOrderEnterView
        /// and ShowOrderImportView.
        /// </summary>
        IOrderEnterPresenter _orderEnterPresenter;
        public IOrderEnterPresenter OrderEnterPresenter
        {
            get
            {
                // ObjectGetter is asked only while the field is null, so each later read returns
                // the cached instance. Every child presenter property below follows this same
                // pattern.
                if (_orderEnterPresenter == null)
                {
                    _orderEnterPresenter = ObjectGetter.GetPresenter<IOrderEnterPresenter>();
                }

                return _orderEnterPresenter;
            }
        }
        #endregion

        #region View
        /// <summary>
        /// Built once by the View getter and released by Dispose.
        /// </summary>
        OrderListAndDetailView _orderListAndDetailView;
        /// <summary>
        /// Inner list view taken from the combined view. It stays null until View is first read, so
        /// SearchColumnsAndData and RefreshBatchEdit depend on Start having run first.
        /// </summary>
        OrderListView _orderListView;
        private OrderListAndDetailView View
        {
            get
            {
                // The combined view is created only once and given this presenter, so repeated
                // reads share one window until Dispose clears the field.
                if (_orderListAndDetailView == null)
                {
                    _orderListAndDetailView = new OrderListAndDetailView();
                    _orderListAndDetailView.OrderListPresenter = this;
                }
                // Unlike the outer view, the inner list view is fetched again and rewired to this
                // presenter on every read. This keeps _orderListView pointing at whatever
                // GetOrderListView currently returns.
                _orderListView = _orderListAndDetailView.GetOrderListView();
                _orderListView.OrderListPresenter = this;
                return _orderListAndDetailView;
            }
        }
        #endregion

        #region IPresenter init
        /// <summary>
        /// Platform id passed to the service by GetAllCityByProvinceId and GetAllDistrictByCityId.
        /// It starts at 0 and is set by SettingLocationCity or by SetSysId(true).
        /// </summary>
        int _sysId;
        /// <summary>
        /// Backing fields for the lazily created child presenters below. Each stays null until its
        /// property is first read.
        /// </summary>
        IBatchDeleteOrderPresenter _batchDeleteOrderPresenter;
        IBatchEditPrintInfoPresenter _batchEditPrintInfoPresenter;
        IBuyerMessagePresenter _buyerMessagePresenter;
        IBatchEditSalerInfoPresenter _batchEditSalerInfoPresenter;
        IBatchEditSellerNotePresenter _batchEditSellerNotePresenter;
        IBatchSendItemPresenter _batchSendItemPresenter;
        IBatchTradeRatePresenter _batchTradeRatePresenter;
        IExportOrderPresenter _exportOrderPresenter;
        IPrintSetPresenter _printSetPresenter;
        IBillOfLoadingPresenter _billOfLoadingPresenter;
        IUpdateSysDatePresenter _updateSysDataPresenter;
        IBatchEditExpressPricePresenter _batchEditExpressPresenter;
        ISearchExpressFeePresenter _searchExpressFeePresenter;
        ISearchExpressCountPresenter _searchExpressCountPresenter;
        ISearchOrderPayCountPresenter _searchOrderPayCountPresenter;
        ISearchDistrictDataPresenter _searchDistrictDataPresenter;
        ISearchProductProfitDataPresenter _searchProductProfitDataPresenter;
        IShipTemplateManagePresenter _shipTemplateManagePresenter;
        IDefaultProvincePresenter _defaultProvincePresenter;
        IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;
        IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        IModifyKdInfoPresenter _modifyKdInfoPresenter;
        IOrdersPrintPresenter _ordersPrintPresenter;
        IColumnShowsSetPresenter _ColumnShowsSetPresenter; 
        IManageShortTitlePresenter _ManageShortTitlePresenter;
        IManageDeleveryPresenter _manageDeleveryPresenter;
        IBatchDeleteOrderListPresenter _batchDeleteOrderListPresenter;
        #endregion

        #region private IPresenter

        #region 基本信息 BatchEditPrintInfo

        public IBatchEditPrintInfoPresenter BatchEditPrintInfoPresenter
        {
            get
            {
                if (this._batchEditPrintInfoPresenter == null)
                {
                    _batchEditPrintInfoPresenter = ObjectGetter.GetPresenter<IBatchEditPrintInfoPresenter>();
                }

                return this._batchEditPrintInfoPresenter;
            }
        }

        #endregion

        #region 买家留言 BuyerMessagePresenter

        public IBuyerMessagePresenter BuyerMessagePresenter
        {
            get
            {
                if (this._buyerMessagePresenter == null)
                {
                    _buyerMessagePresenter = ObjectGetter.GetPresenter<IBuyerMessagePresenter>();
                }

                return this._buyerMessagePresenter;
            }
        }

        /// <summary>
        /// Starts the buyer message dialog through the cached presenter, creating that presenter on
        /// the first call.
        /// </summary>
        public void showBuyerMessage()
        {
            BuyerMessagePresenter.Start();
        }

        #endregion

        #region 收件人信息 BatchEditSalerInfoPresenter

        public IBatchEditSalerInfoPresenter BatchEditSalerInfoPresenter
        {
            get
            {
                if (this._batchEditSalerInfoPresenter == null)
                {
                    _batchEditSalerInfoPresenter = ObjectGetter.GetPresenter<IBatchEditSalerInfoPresenter>();
                }

                return this._batchEditSalerInfoPresenter;
            }
        }

        #endregion

        #region 卖家备注 BatchEditSellerNotePresenter

        public IBatchEditSellerNotePresenter BatchEditSellerNotePresenter
        {
            get
            {
                if (this._batchEditSellerNotePresenter == null)
                {
                    _batchEditSellerNotePresenter = ObjectGetter.GetPresenter<IBatchEditSellerNotePresenter>();
                }

                return this._batchEditSellerNotePresenter;
            }
        }

        #endregion

        #region 删除订单

        public IBatchDeleteOrderPresenter BatchDeleteOrderPresenter
        {
            get
            {
                if (this._batchDeleteOrderPresenter == null)
                {
                    _batchDeleteOrderPresenter = ObjectGetter.GetPresenter<IBatchDeleteOrderPresenter>();
                }

                return this._batchDeleteOrderPresenter;
            }
        }

        #endregion

        #region 导出订单 ExportOrderPresenter

        /// <summary>
        /// Reused by ShowExportView, which sets the search type, data and export time on it before
        /// each start.
        /// </summary>
        public IExportOrderPresenter ExportOrderPresenter
        {
            get
            {
                if (this._exportOrderPresenter == null)
                {
                    _exportOrderPresenter = ObjectGetter.GetPresenter<IExportOrderPresenter>();
                }

                return this._exportOrderPresenter;
            }
        }

        #endregion

        #region 批量发货 BatchSendItem

        /// <summary>
        /// Shared by every OnBatchSendItem call. Each call passes the order objects and the count
        /// of orders that cannot be sent.
        /// </summary>
        public IBatchSendItemPresenter BatchSendItemPresenter
        {
            get
            {
                if (this._batchSendItemPresenter == null)
                {
                    _batchSendItemPresenter = ObjectGetter.GetPresenter<IBatchSendItemPresenter>();
                }

                return this._batchSendItemPresenter;
            }
        }

        #endregion

        #region 批量好评  BatchTradeRateItem
        /// <summary>
        /// Used by OnBatchTradeRateItem, which passes order ids rather than order objects.
        /// </summary>
        public IBatchTradeRatePresenter BatchTradeRatePresenter
        {
            get
            {
                if (this._batchTradeRatePresenter == null)
                {
                    _batchTradeRatePresenter = ObjectGetter.GetPresenter<IBatchTradeRatePresenter>();
                }

                return this._batchTradeRatePresenter;
            }
        }
        #endregion

        #region 订单打印设置
        /// <summary>
        /// Opened by OnPrintSet. The printing methods also open it when no print settings are
        /// stored yet.
        /// </summary>
        public IPrintSetPresenter PrintSetPresenter
        {
            get
            {
                if (this._printSetPresenter == null)
                {
                    _printSetPresenter = ObjectGetter.GetPresenter<IPrintSetPresenter>();
                }

                return this._printSetPresenter;
            }
        }
        #endregion

        #region 货单 BillOfLoading
        /// <summary>
        /// Started by BillOfLoading with the orders selected in the list.
        /// </summary>
        public IBillOfLoadingPresenter BillOfLoadingPresenter
        {
            get
            {
                if (this._billOfLoadingPresenter == null)
                {
                    _billOfLoadingPresenter = ObjectGetter.GetPresenter<IBillOfLoadingPresenter>();
                }

                return this._billOfLoadingPresenter;
            }
        }
        #endregion

        #region 更新订单列表
        /// <summary>
        /// Started with true from Start and with false from UpdateSysData. In Start, the
        /// DialogResult it returns decides whether the first search runs.
        /// </summary>
        public IUpdateSysDatePresenter UpdateSysDataPresenter
        {
            get
            {
                if (this._updateSysDataPresenter == null)
                {
                    _updateSysDataPresenter = ObjectGetter.GetPresenter<IUpdateSysDatePresenter>();
                }

                return this._updateSysDataPresenter;
            }
        }
        #endregion

        #region BatchEditExpressPrice
        /// <summary>
        /// Started with no arguments by OnBatchEditExpressPrice.
        /// </summary>
        public IBatchEditExpressPricePresenter BatchEditExpressPricePresenter
        {
            get
            {
                if (this._batchEditExpressPresenter == null)
                {
                    _batchEditExpressPresenter = ObjectGetter.GetPresenter<IBatchEditExpressPricePresenter>();
                }

                return this._batchEditExpressPresenter;
            }
        }
        #endregion

        #region SearchExpressFeePresenter

        /// <summary>
        /// Queried by OnSearchExpressFee with start and end time strings. Its list is returned to
        /// the caller unchanged.
        /// </summary>
        public ISearchExpressFeePresenter SearchExpressFeePresenter
        {
            get
            {
                if (this._searchExpressFeePresenter == null)
                {
                    _searchExpressFeePresenter = ObjectGetter.GetPresenter<ISearchExpressFeePresenter>();
                }

                return this._searchExpressFeePresenter;
            }
        } 

        #endregion

        #region SearchExpressCountPresenter

        /// <summary>
        /// Queried by OnSearchExpressCount, which also passes back its out order count.
        /// </summary>
        public ISearchExpressCountPresenter SearchExpressCountPresenter
        {
            get
            {
                if (this._searchExpressCountPresenter == null)
                {
                    _searchExpressCountPresenter = ObjectGetter.GetPresenter<ISearchExpressCountPresenter>();
                }

                return this._searchExpressCountPresenter;
            }
        } 

        #endregion

        #region SearchOrderPayCountPresenter

        /// <summary>
        /// Queried by OnSearchOrderPayCount with the same time range strings.
        /// </summary>
        public ISearchOrderPayCountPresenter SearchOrderPayCountPresenter
        {
            get
            {
                if (this._searchOrderPayCountPresenter == null)
                {
                    _searchOrderPayCountPresenter = ObjectGetter.GetPresenter<ISearchOrderPayCountPresenter>();
                }

                return this._searchOrderPayCountPresenter;
            }
        } 

        #endregion

        #region SearchDistrictDataPresenter

        /// <summary>
        /// Queried by OnSearchDistrictData with the same time range strings.
        /// </summary>
        public ISearchDistrictDataPresenter SearchDistrictDataPresenter
        {
            get
            {
                if (this._searchDistrictDataPresenter == null)
                {
                    _searchDistrictDataPresenter = ObjectGetter.GetPresenter<ISearchDistrictDataPresenter>();
                }

                return this._searchDistrictDataPresenter;
            }
        } 

        #endregion

        #region SearchProductProfitData

        /// <summary>
        /// Serves both OnSearchProductProfitData and OnSearchProductScalesSortData, so the two
        /// queries share one cached instance.
        /// </summary>
        public ISearchProductProfitDataPresenter SearchProductProfitDataPresenter
        {
            get
            {
                if (this._searchProductProfitDataPresenter == null)
                {
                    _searchProductProfitDataPresenter = ObjectGetter.GetPresenter<ISearchProductProfitDataPresenter>();
                }

                return this._searchProductProfitDataPresenter;
            }
        } 

        #endregion

        #region 物流订单模板管理
        /// <summary>
        /// Unlike most properties here, this one has a setter, so a caller can supply or replace
        /// the presenter. Assigning null makes the next read fetch a new one from ObjectGetter.
        /// </summary>
        public IShipTemplateManagePresenter ShipTemplateManagePresenter 
        {
            get
            {
                if (this._shipTemplateManagePresenter == null)
                {
                    _shipTemplateManagePresenter = ObjectGetter.GetPresenter<IShipTemplateManagePresenter>();
                }
                return this._shipTemplateManagePresenter;
            }
            set { _shipTemplateManagePresenter = value; }
        }
        #endregion

        #region 出发地设置
        /// <summary>
        /// Also settable. ShowDefaultProvince calls ShowView on it rather than Start.
        /// </summary>
        public IDefaultProvincePresenter DefaultProvincePresenter 
        {
            get
            {
                if (this._defaultProvincePresenter == null)
                {
                    _defaultProvincePresenter = ObjectGetter.GetPresenter<IDefaultProvincePresenter>();
                }
                return this._defaultProvincePresenter;
            }
            set { _defaultProvincePresenter = value; }
        }
        #endregion

        #region 发货单模板管理
        /// <summary>
        /// Started by OnInvoiceTmpManage with no arguments.
        /// </summary>
        public IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter 
        {
            get
            {
                if (this._invoiceTemplateManagePresenter == null)
                {
                    _invoiceTemplateManagePresenter = ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>();
                }

                return this._invoiceTemplateManagePresenter;
            }
        }
        #endregion      

        #region 电子面单模板管理
        /// <summary>
        /// Settable like the ship template presenter. CanDzmdManage starts it with 0.
        /// </summary>
        public IDzmdShipTemplatePresenter DzmdShipTemplatePresenter
        {
            get
            {
                if (this._dzmdShipTemplatePresenter == null)
                {
                    _dzmdShipTemplatePresenter = ObjectGetter.GetPresenter<IDzmdShipTemplatePresenter>();
                }
                return this._dzmdShipTemplatePresenter;
            }
            set { _dzmdShipTemplatePresenter = value; }
        }
        /// <summary>
        /// Started with no arguments by ModifyKdInfo.
        /// </summary>
        public IModifyKdInfoPresenter ModifyKdInfoPresenter
        {
            get
            {
                if (this._modifyKdInfoPresenter == null)
                {
                    _modifyKdInfoPresenter = ObjectGetter.GetPresenter<IModifyKdInfoPresenter>();
                }
                return this._modifyKdInfoPresenter;
            }
        }
        #endregion

        #region 打印
        /// <summary>
        /// Provides every print entry point used below: delivery only, plus logistics and
        /// delivery-and-logistics, each in a single-printer and a plural-printer form.
        /// </summary>
        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            get
            {
                if (this._ordersPrintPresenter == null)
                {
                    _ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                }
                return this._ordersPrintPresenter;
            }
        }
        #endregion

        #region 字段显示设置
        /// <summary>
        /// Started and then disposed within each OnColumnShowSetting call.
        /// </summary>
        public IColumnShowsSetPresenter ColumnShowSetPresenter 
        {
            get
            {
                if (this._ColumnShowsSetPresenter == null)
                {
                    _ColumnShowsSetPresenter = ObjectGetter.GetPresenter<IColumnShowsSetPresenter>();
                }
                return this._ColumnShowsSetPresenter;
            }
        }
        #endregion
        #endregion
        #endregion

        #region IPresenterBase members

        public void Start()
        {
            // Reading View here creates the combined view and fills _orderListView, and every call
            // that follows depends on that.
            View.ShowView();
            // The shop combo is filled from the order list service through GetAllShopWithImage.
            _orderListView.InitcmbShopName(GetAllShopWithImage());
            _orderListView.SearchData();
            _orderListView.InitSearchType(true);
            _orderListView.InitcmbOrderTime();
            _orderListView.OrderListPresenter = this;
            // Runs the data update dialog with true. The list is searched only when the dialog
            // ends with OK or Cancel, so any other result, such as Abort, leaves the grid
            // unsearched.
            DialogResult result = this.UpdateSysDataPresenter.Start(true);
            if (result == DialogResult.OK || result == DialogResult.Cancel)
            {
                _orderListView.StartSearch();
            }
        }

        public void Dispose()
        {
            if (_orderListAndDetailView != null)
            {
                // Setting Parent to null removes the view from its host control before it is
                // disposed. Nulling the field afterwards lets the next View read build a fresh
                // view.
                _orderListAndDetailView.Parent = null;
                _orderListAndDetailView.Dispose();
                _orderListAndDetailView = null;
            }
        }
        #endregion

        #region IOrderListPresenter members

        public void LoadOrderDetails(int orderId)
        {
            _orderListService.GetOrderDetailInfoByOrderId(orderId);
        }

        public bool SaveOrderDetail(Bill_order billOrder)
        {
            return true;
        }
        #endregion

        #region IFilterOrderPresenter members
        /// <summary>
        /// Shop entries with images for the shop combo; Start uses this list.
        /// </summary>
        public IList<BeanWithImg> GetAllShopWithImage()
        {
            return _orderListService.GetShop();
        }
        /// <summary>
        /// Raw shop records; GetAllSysList builds the platform list from these.
        /// </summary>
        public IList<Sys_shop> GetAllShop()
        {
            return this._orderListService.GetAllShop();
        }
        public bool SaveProductCost(Bill_itemShortName orderProductShrtName)
        {
            // Returns the service's own success flag unchanged.
            return _orderListService.SaveProductCost(orderProductShrtName);
        }
        public void SaveProductDetail(Bill_orderProduct product)
        {
            _orderListService.SaveProductDetail(product);
        }
        /// <summary>
        /// sortingStyle goes straight to the service. The returned entity carries both the grid
        /// columns and the column settings, and both are handed to the list view, so _orderListView
        /// must already exist.
        /// </summary>
        public void SearchColumnsAndData(int sortingStyle)
        {
            OrderGridColumnAndDataEntity orderGridColumnAndData = _orderListService.GetOrderListColumnAndData(sortingStyle);
            _orderListView.LoadOrderListGridColumns(orderGridColumnAndData.billGridColumnList, orderGridColumnAndData.billColumnList);
        }
        public void SettingLocationCity(int sysId)
        {
            sysId = 1;
            // Stored so that the city and district lookups the dialog makes through this presenter
            // use the same platform id as the province list loaded below.
            this._sysId = sysId;

            // A new dialog is built on every call and given this presenter, so its province, city
            // and district selections can call back into GetAllCityByProvinceId and
            // GetAllDistrictByCityId.
            DistinctSettingView distinctSettingView = new DistinctSettingView();
            distinctSettingView.OrderListPresenter = this;
            distinctSettingView.LoadProvince(_orderListService.GetProvince(sysId));

            // ShowDialog blocks until the user closes the dialog. Close is called only when it
            // returns OK.
            DialogResult result = distinctSettingView.ShowDialog();
            if (result == DialogResult.OK)
            {
                distinctSettingView.Close();
            }
        }
        /// <summary>
        /// Uses the _sysId left by the last SettingLocationCity or SetSysId call; before either
        /// runs it is 0.
        /// </summary>
        public IList<Bean> GetAllCityByProvinceId(int provinceId)
        {
            return _orderListService.GetAllCityByProvinceId(_sysId, provinceId);
        }
        public IList<Bean> GetAllDistrictByCityId(int cityId)
        {
            return _orderListService.GetAllDistrictByCityId(_sysId, cityId);
        }
        public void FollowLogistisc()
        {
            // The address is read from the AppConfig/Help/LogisticsFollowing setting. When it
            // comes back null or empty, no browser is opened.
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "LogisticsFollowing", "");
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }
        public void ShowHighSearchView()
        {
            // A fresh dialog is built per call. Each combo gets its own list because every helper
            // below creates a new List on each call.
            HighSearchView highSearchView = new HighSearchView();

            highSearchView.InitcmbOrderState(GetHighSearchOrderStates());
            // The express print, send print and bill-of-loading combos all receive the same three
            // print-state entries.
            highSearchView.InitcmbExpressPrintState(GetPrintState());
            highSearchView.InitcmbSendPrintState(GetPrintState());
            highSearchView.InitcmbBillOfLoading(GetPrintState());
            // Order time and pay time share the day-range list, whose values are day counts, with
            // -1 meaning no range chosen.
            highSearchView.InitcmbOrderTime(GetAllDayList());
            highSearchView.InitcmbPayTime(GetAllDayList());

            DialogResult result = highSearchView.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The conditions are read only when the dialog returns OK; cancelling skips the
                // search entirely.
                OrderListHighSearchConditionEntity condition = highSearchView.GetAllCondition();
                _orderListService.GetOrderListColumnAndDataByHighCondition(condition);

                highSearchView.Close();
            }
        }
        public void ShowExportView(int searchType,object data,string exportTime)
        {
            // The three values stay on the cached export presenter until the next call overwrites
            // them, and they are all set before Start so they are in place when it runs.
            this.ExportOrderPresenter.SearchType = searchType;
            this.ExportOrderPresenter.Data = data;
            this.ExportOrderPresenter.ExportTime = exportTime;
            this.ExportOrderPresenter.Start();
        }
        /// <summary>
        /// Builds the state filter for the advanced search: a catch-all entry with value -1, then
        /// six order states. Their display names come from OrderStateGetter and their values are
        /// the enum numbers written as strings.
        /// </summary>
        private IList<Bean> GetHighSearchOrderStates()
        {
            IList<Bean> states = new List<Bean>();

            Bean beanAll = new Bean();
            beanAll.Name = "全部订单状态";
            beanAll.Value = "-1";

            Bean beanStart = new Bean();
            beanStart.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Start);
            beanStart.Value = ((int)OrderStateEnum.Start).ToString();

            Bean beanPadOrder = new Bean();
            beanPadOrder.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.PadOrder);
            beanPadOrder.Value = ((int)OrderStateEnum.PadOrder).ToString();

            Bean beanPrintedogistics = new Bean();
            beanPrintedogistics.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.PrintedLogistics);
            beanPrintedogistics.Value = ((int)OrderStateEnum.PrintedLogistics).ToString();

            Bean beanPrintedDelevery = new Bean();
            beanPrintedDelevery.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.PrintedDelivery);
            beanPrintedDelevery.Value = ((int)OrderStateEnum.PrintedDelivery).ToString();

            Bean beanPrintedDeleveryAndLogistisc = new Bean();
            beanPrintedDeleveryAndLogistisc.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.PrintedDeliveryAndLogistics);
            beanPrintedDeleveryAndLogistisc.Value = ((int)OrderStateEnum.PrintedDeliveryAndLogistics).ToString();

            Bean beanSended = new Bean();
            beanSended.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Sended);
            beanSended.Value = ((int)OrderStateEnum.Sended).ToString();

            // Insertion order is the order shown in the combo, with the catch-all first.
            states.Add(beanAll);
            states.Add(beanStart);
            states.Add(beanPadOrder);
            states.Add(beanPrintedogistics);
            states.Add(beanPrintedDelevery);
            states.Add(beanPrintedDeleveryAndLogistisc);
            states.Add(beanSended);
            return states;
        }
        /// <summary>
        /// Fixed labels and codes: -1 for all orders, then 0 to 3 for the waiting and printed
        /// states of the express slip and the delivery slip.
        /// </summary>
        private IList<Bean> GetOrderStates()
        {
            IList<Bean> states = new List<Bean>();

            Bean beanAll = new Bean();
            beanAll.Name = "所有订单";
            beanAll.Value = "-1";

            Bean beanUnPadOrder = new Bean();
            beanUnPadOrder.Name = "待打印(快递单)";
            beanUnPadOrder.Value = "0";

            Bean beanPrintedogistics = new Bean();
            beanPrintedogistics.Name = "已打印(快递单)";
            beanPrintedogistics.Value = "1";

            Bean beanUnPrintedDeleviry = new Bean();
            beanUnPrintedDeleviry.Name = "待打印(发货单)";
            beanUnPrintedDeleviry.Value = "2";

            Bean beanPrintedDelevery = new Bean();
            beanPrintedDelevery.Name = "已打印(发货单)";
            beanPrintedDelevery.Value = "3";

            states.Add(beanAll);
            states.Add(beanUnPadOrder);
            states.Add(beanPrintedogistics);
            states.Add(beanUnPrintedDeleviry);
            states.Add(beanPrintedDelevery);
            return states;
        }
        /// <summary>
        /// Three entries, all taken from PrintStateEnum. Here the catch-all is the ALL member, so
        /// its value is whatever ALL is numbered rather than a fixed -1 as in the hand-built lists.
        /// </summary>
        private IList<Bean> GetPrintState()
        {
            IList<Bean> states = new List<Bean>();

            Bean beanallState = new Bean();
            beanallState.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.ALL);
            beanallState.Value = ((int)PrintStateEnum.ALL).ToString();

            Bean beanprintedLogistisc = new Bean();
            beanprintedLogistisc.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.PrintedLogistis);
            beanprintedLogistisc.Value = ((int)PrintStateEnum.PrintedLogistis).ToString();

            Bean beanPrintDelevery = new Bean();
            beanPrintDelevery.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.PrintedDelevery);
            beanPrintDelevery.Value = ((int)PrintStateEnum.PrintedDelevery).ToString();

            states.Add(beanallState);
            states.Add(beanprintedLogistisc);
            states.Add(beanPrintDelevery);
            return states;
        }
        /// <summary>
        /// Codes 0 to 3 cover the four combinations of express and delivery slip printing, with -1
        /// for all.
        /// </summary>
        private IList<Bean> GetAllPrintState()
        {
            IList<Bean> states = new List<Bean>();

            Bean beanAll = new Bean();
            beanAll.Name = "全部打印状态";
            beanAll.Value = "-1";

            Bean beanNoPrinted = new Bean();
            beanNoPrinted.Name = "快递/发货单都未打印";
            beanNoPrinted.Value =  "0";

            Bean beanPrintedLogistisc = new Bean();
            beanPrintedLogistisc.Name = "仅快递单已打印";
            beanPrintedLogistisc.Value = "1";

            Bean beanPrintedDeliveryByHand = new Bean();
            beanPrintedDeliveryByHand.Name = "仅发货单已打印";
            beanPrintedDeliveryByHand.Value = "2";

            Bean beanPrintedAll = new Bean();
            beanPrintedAll.Name = "都已打印";
            beanPrintedAll.Value = "3";

            states.Add(beanAll);
            states.Add(beanNoPrinted);
            states.Add(beanPrintedLogistisc);
            states.Add(beanPrintedDeliveryByHand);
            states.Add(beanPrintedAll);
            return states;
        }
        /// <summary>
        /// Seven entries: the ALL member followed by six colours, each named by RemarkColorGetter
        /// and valued by its enum number.
        /// </summary>
        private IList<Bean> GetAllRemarkColors()
        {
            IList<Bean> colors = new List<Bean>();

            Bean beanAll = new Bean();
            beanAll.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.ALL);
            beanAll.Value = ((int)RemarkColorEnum.ALL).ToString();

            Bean beanGray = new Bean();
            beanGray.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Gray);
            beanGray.Value = ((int)RemarkColorEnum.Gray).ToString();

            Bean beanRed = new Bean();
            beanRed.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Red);
            beanRed.Value = ((int)RemarkColorEnum.Red).ToString();

            Bean beanYello = new Bean();
            beanYello.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Yellow);
            beanYello.Value = ((int)RemarkColorEnum.Yellow).ToString();

            Bean beanGreen = new Bean();
            beanGreen.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Green);
            beanGreen.Value = ((int)RemarkColorEnum.Green).ToString();

            Bean beanBlue = new Bean();
            beanBlue.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Blue);
            beanBlue.Value = ((int)RemarkColorEnum.Blue).ToString();

            Bean beanPurple = new Bean();
            beanPurple.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Purple);
            beanPurple.Value = ((int)RemarkColorEnum.Purple).ToString();

            colors.Add(beanAll);
            colors.Add(beanGray);
            colors.Add(beanRed);
            colors.Add(beanYello);
            colors.Add(beanGreen);
            colors.Add(beanBlue);
            colors.Add(beanPurple);
            return colors;
        }

        /// <summary>
        /// A -1 catch-all followed by four pay types, each named by PayTypeGetter and valued by its
        /// PayTypeEnum number.
        /// </summary>
        private IList<Bean> GetAllPayType()
        {
            IList<Bean> states = new List<Bean>();

            Bean beanAll = new Bean();
            beanAll.Name = "全部交易类型";
            beanAll.Value = "-1";

            Bean beanSample = new Bean();
            beanSample.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.PayTypeSample);
            beanSample.Value = ((int)PayTypeEnum.PayTypeSample).ToString();

            Bean beanGuarantee = new Bean();
            beanGuarantee.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.PayTypeGuarantee);
            beanGuarantee.Value = ((int)PayTypeEnum.PayTypeGuarantee).ToString();

            Bean beanInstallment = new Bean();
            beanInstallment.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.PayTypeInstallment);
            beanInstallment.Value = ((int)PayTypeEnum.PayTypeInstallment).ToString();

            Bean beanQualifiers = new Bean();
            beanQualifiers.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.PayTypeQualifiers);
            beanQualifiers.Value = ((int)PayTypeEnum.PayTypeQualifiers).ToString();

            states.Add(beanAll);
            states.Add(beanSample);
            states.Add(beanGuarantee);
            states.Add(beanInstallment);
            states.Add(beanQualifiers);
            return states;

        }
        /// <summary>
        /// The catch-all here uses -2 rather than -1. REFUND_SUCCESS is added before
        /// REFUND_REFUSED, so the order in the combo differs from the order in which the beans are
        /// built.
        /// </summary>
        private IList<Bean> GetAllRefundSate()
        {
            IList<Bean> refundStates = new List<Bean>();

            Bean allState = new Bean();
            allState.Name = "全部状态";
            allState.Value = "-2";

            Bean beanNoRefund = new Bean();
            beanNoRefund.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.NO_REFUND);
            beanNoRefund.Value = ((int)RefundStateEnum.NO_REFUND).ToString();

            Bean beanRefundCreate = new Bean();
            beanRefundCreate.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.REFUND_CREATED);
            beanRefundCreate.Value = ((int)RefundStateEnum.REFUND_CREATED).ToString();

            Bean beanRefundClose = new Bean();
            beanRefundClose.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.REFUND_CLOSED);
            beanRefundClose.Value = ((int)RefundStateEnum.REFUND_CLOSED).ToString();

            Bean beanRefundRefused = new Bean();
            beanRefundRefused.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.REFUND_REFUSED);
            beanRefundRefused.Value = ((int)RefundStateEnum.REFUND_REFUSED).ToString();

            Bean beanRefundSuccess = new Bean();
            beanRefundSuccess.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.REFUND_SUCCESS);
            beanRefundSuccess.Value = ((int)RefundStateEnum.REFUND_SUCCESS).ToString();

            Bean beanRefundProcessing = new Bean();
            beanRefundProcessing.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.REFUND_PROCESSING);
            beanRefundProcessing.Value = ((int)RefundStateEnum.REFUND_PROCESSING).ToString();

            Bean beanRefundWaitseller = new Bean();
            beanRefundWaitseller.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.REFUND_WAITSELLER);
            beanRefundWaitseller.Value = ((int)RefundStateEnum.REFUND_WAITSELLER).ToString();

            refundStates.Add(allState);
            refundStates.Add(beanNoRefund);
            refundStates.Add(beanRefundCreate);
            refundStates.Add(beanRefundClose);
            refundStates.Add(beanRefundSuccess);
            refundStates.Add(beanRefundRefused);
            refundStates.Add(beanRefundProcessing);
            refundStates.Add(beanRefundWaitseller);

            return refundStates;
        }

        /// <summary>
        /// Three entries: -1 for all, 1 for rated and 0 for not rated.
        /// </summary>
        private IList<Bean> GetAllEvaluateState()
        {
            IList<Bean> states = new List<Bean>();

            Bean beanAll = new Bean();
            beanAll.Name = "全部状态";
            beanAll.Value = "-1";

            Bean beanEvaluated = new Bean();
            beanEvaluated.Name = "已评价";
            beanEvaluated.Value = "1";

            Bean beanNotEvaluate = new Bean();
            beanNotEvaluate.Name = "未评价";
            beanNotEvaluate.Value = "0";

            states.Add(beanAll);
            states.Add(beanEvaluated);
            states.Add(beanNotEvaluate);
            return states;
        }

        /// <summary>
        /// Values are day counts (1, 3, 7, 15, 30, 90), with -1 meaning no range. The two month
        /// labels map to 30 and 90 days.
        /// </summary>
        private IList<Bean> GetAllDayList()
        {
            IList<Bean> days = new List<Bean>();

            Bean beanNoSelect = new Bean();
            beanNoSelect.Name = "未选择";
            beanNoSelect.Value = "-1";

            Bean beanOneDay = new Bean();
            beanOneDay.Name = "近1天";
            beanOneDay.Value = "1";

            Bean beanTreeDay = new Bean();
            beanTreeDay.Name = "近3天";
            beanTreeDay.Value = "3";

            Bean beanSevenDay = new Bean();
            beanSevenDay.Name = "近7天";
            beanSevenDay.Value = "7";

            Bean beanFifteenDayday = new Bean();
            beanFifteenDayday.Name = "近15天";
            beanFifteenDayday.Value = "15";

            Bean beanThirtyDay = new Bean();
            beanThirtyDay.Name = "近1月";
            beanThirtyDay.Value = "30";

            Bean beanNinetyDay = new Bean();
            beanNinetyDay.Name = "近3月";
            beanNinetyDay.Value = "90";

            days.Add(beanNoSelect);
            days.Add(beanOneDay);
            days.Add(beanTreeDay);
            days.Add(beanSevenDay);
            days.Add(beanFifteenDayday);
            days.Add(beanThirtyDay);
            days.Add(beanNinetyDay);

            return days;
        }

        /// <summary>
        /// Chooses which print time a date filter applies to: 0 for the express slip, 1 for the
        /// delivery slip and -1 for none.
        /// </summary>
        private IList<Bean> GetAllOrderDayList() 
        {
            IList<Bean> days = new List<Bean>();

            Bean beanNoSelect = new Bean();
            beanNoSelect.Name = "请选择";
            beanNoSelect.Value = "-1";

            Bean beanExpressPrintDay = new Bean();
            beanExpressPrintDay.Name = "快递单打印时间";
            beanExpressPrintDay.Value = "0";

            Bean beanDeliveryPrintDay = new Bean();
            beanDeliveryPrintDay.Name = "发货单打印时间";
            beanDeliveryPrintDay.Value = "1";

            days.Add(beanNoSelect);
            days.Add(beanExpressPrintDay);
            days.Add(beanDeliveryPrintDay);

            return days;
        }
        #region 平台
        /// <summary>
        /// Builds one entry per distinct platform id among the shops, then puts an all-platforms
        /// entry with value 0 and no image at the front. For shops with Sysid 1, 1 and 3 the result
        /// is values 0, 1, 3, because the second shop with Sysid 1 matches the entry already added.
        /// </summary>
        public IList<BeanWithImg> GetAllSysList()
        {
            List<BeanWithImg> sysIdWithImg = new List<BeanWithImg>();
            IList<Sys_shop> shopList = GetAllShop();
            foreach (Sys_shop shop in shopList)
            {
                if (shop.Sysid != 2) //屏蔽掉匹配（原来的一些数据表中存在有屏蔽网单）
                {
                    // Duplicates are found by converting each stored Value string back to an int,
                    // so Value must keep holding the plain Sysid string set below.
                    if (sysIdWithImg.Find(p => DataConvert.ToInt(p.Value) == shop.Sysid) == null)
                    {
                        BeanWithImg bean = new BeanWithImg();
                        bean.Img = ToolServer.GetSysImg(shop.Sysid);

                        // The display name comes from the platform record when one exists,
                        // otherwise from DirectoryGetter.
                        Sys_sysInfo sysInfo = ToolServer.SysData.GetSysInfoById(shop.Sysid);
                        if (sysInfo != null)
                        {
                            bean.Name = sysInfo.Name;
                        }
                        else
                        {
                            bean.Name = DirectoryGetter.GetSysName(shop.Sysid);
                        }
                        bean.Value = DataConvert.ToString(shop.Sysid);

                        sysIdWithImg.Add(bean);
                    }
                }
            }
            // Inserted only after the loop. If it were present during the loop, its Value "0"
            // would match a shop with Sysid 0 and that platform would be skipped.
            sysIdWithImg.Insert(0, new BeanWithImg() { Img=null,Name="全部平台",Value="0"});
            return sysIdWithImg;
        }
        #endregion

        #region 查询类型
        /// <summary>
        /// Two fixed search modes for the search-type combo. The list order fixes the combo order,
        /// with print-time search first.
        /// </summary>
        public IList<BeanWithImg> GetSearchType()
        {   
            IList<BeanWithImg> searchTypeWithImg = new List<BeanWithImg>();
            BeanWithImg plusSearch = new BeanWithImg();   //0.按打印时间查询
            plusSearch.Name = "按打印时间查询";
            plusSearch.Value = "0";
            BeanWithImg addSearch = new BeanWithImg();    //1.按下单时间查询
            addSearch.Name = "按下单时间查询";
            addSearch.Value = "1";
            searchTypeWithImg.Add(plusSearch);
            searchTypeWithImg.Add(addSearch);

            return searchTypeWithImg;
        }
        #endregion

        #region ManageShortTitlePresenter
        /// <summary>
        /// Started and then disposed within each OnManageShortTitle call.
        /// </summary>
        public IManageShortTitlePresenter ManageShortTitlePresenter
        {
            get
            {
                if (this._ManageShortTitlePresenter == null)
                {
                    _ManageShortTitlePresenter = ObjectGetter.GetPresenter<IManageShortTitlePresenter>();
                }

                return this._ManageShortTitlePresenter;
            }
        }
        #endregion  

        #region ManageDeleveryPresenter
        /// <summary>
        /// Started and then disposed within each OnManageDelevery call.
        /// </summary>
        public IManageDeleveryPresenter ManageDeleveryPresenter
        {
            get
            {
                if (this._manageDeleveryPresenter == null)
                {
                    _manageDeleveryPresenter = ObjectGetter.GetPresenter<IManageDeleveryPresenter>();
                }

                return this._manageDeleveryPresenter;
            }
        }
        #endregion  

        #region BatchDeleteOrderListPresenter
        /// <summary>
        /// Started with no arguments by OnDeleteHistoryOrder.
        /// </summary>
        public IBatchDeleteOrderListPresenter BatchDeleteOrderListPresenter
        {
            get
            {
                if (this._batchDeleteOrderListPresenter == null)
                {
                    _batchDeleteOrderListPresenter = ObjectGetter.GetPresenter<IBatchDeleteOrderListPresenter>();
                }

                return this._batchDeleteOrderListPresenter;
            }
        }
        #endregion  

        #endregion

        #region 调用接口
        #region IOrderListPresenter interface impements
        public void OnBatchEditPrintInfo(IList<int> codeList)
        {
        }
        public void OnBatchEditSellerNote(IList<int> codeList)
        {
        }
        public void OnBatchEditSalerInfo(IList<int> codeList)
        {
        }
        public void OnBatchDeleteOrder(IList<int> codeList)
        {
        }

        public void AbandonOrder(IList<int> codeList)
        {
        }

        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // Forwards the ids and both flags to the service and returns its result unchanged.
            return _orderListService.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }

        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList)
        {
            // The list is refreshed as soon as the batch send presenter's Start returns, whatever
            // the user did there, so any state changes it made show in the grid.
            this.BatchSendItemPresenter.Start(cannotSendCount, orderList);
            RefreshBatchEdit();
        }

        public void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList)
        {
            // Same refresh-after-start flow as batch sending, but the rate presenter receives
            // order ids.
            this.BatchTradeRatePresenter.Start(cannotTradeRateCount, orderIdList);
            RefreshBatchEdit();
        }
                
        public void OnPrintSet()
        {
            this.PrintSetPresenter.Start();
        }

        public void OnShipTemplateManage()
        {
            ShipTemplateManagePresenter.Start();
        }

        public void ShowDefaultProvince()
        {
            DefaultProvincePresenter.ShowView();
        }

        public void OnInvoiceTmpManage()
        {
            this.InvoiceTemplateManagePresenter.Start();
        }

        public void OnDeleteHistoryOrder()
        {
            this.BatchDeleteOrderListPresenter.Start();
        }

        public void OnManageShortTitle()
        {
            this.ManageShortTitlePresenter.Start();
            // Start and Dispose run back to back on the cached presenter, so its resources are
            // released as soon as the dialog returns.
            this.ManageShortTitlePresenter.Dispose();
        }

        public void OnColumnShowSetting()
        {
            // Only an OK result triggers a new search so the grid picks up the changed columns.
            // The presenter is disposed on every path.
            DialogResult result = ColumnShowSetPresenter.Start();
            if (result == DialogResult.OK)
            {
                RefreshBatchEdit();
            }
            ColumnShowSetPresenter.Dispose();
        }

        public void OnManageDelevery()
        {
            this.ManageDeleveryPresenter.Start();
            // Same start-then-dispose sequence as the short title manager.
            this.ManageDeleveryPresenter.Dispose();
        }

        private void RefreshBatchEdit()
        {
            // Re-runs the list view's search. It needs _orderListView, so Start must have run
            // first.
            _orderListView.StartSearch();
        }

        public void OnBatchEditExpressPrice()
        {
            this.BatchEditExpressPricePresenter.Start();
        }

        public IList<ScalesStatisticsData> SearchScalesData(string startTime, string endTime,int shopid)
        {
            // Runs the sales statistics query through ExcuteUseProgessBar with a label, a delegate
            // to the private overload and the arguments packed in the order startTime, endTime,
            // shopid. The result is cast with as, so anything other than an
            // IList<ScalesStatisticsData> comes back as null.
            return ExcuteUseProgessBar.Excute("查询", new ExcuteDelegate(SearchScalesData), new object[] { startTime, endTime, shopid }) as IList<ScalesStatisticsData>;
        }
        private object SearchScalesData(params object[] parms)
        {
            // Reads the packed arguments by position, so parms[0] and parms[1] must be the times
            // and parms[2] the shop id. For example, { "a", "b", 5 } becomes the service call
            // SearchScalesData("a", "b", 5).
            return _orderListService.SearchScalesData(DataConvert.ToString(parms[0]), DataConvert.ToString(parms[1]), DataConvert.ToInt(parms[2]));
        }

        public IList<ExpressStatisticsData> OnSearchExpressFee(string startTime, string endTime)
        {
            return this.SearchExpressFeePresenter.GetExpressStatisticsData(startTime, endTime);
        }

        public IList<ExpressCountData> OnSearchExpressCount(out int orderCount, string startTime, string endTime, bool isExpressStatics)
        {
            // orderCount is filled by the express count presenter and handed straight back out to
            // the caller.
            return this.SearchExpressCountPresenter.GetExpressCount(out orderCount, startTime, endTime, isExpressStatics);
        }

        public IList<orderPayData> OnSearchOrderPayCount(string startTime, string endTime)
        {
            return this.SearchOrderPayCountPresenter.GetOrderPayData(startTime, endTime);
        }

        public IList<DistrictStatisticsData> OnSearchDistrictData(string startTime, string endTime)
        {
            return this.SearchDistrictDataPresenter.GetDistrictStatisticsData(startTime, endTime);
        }

        public IList<ProductProfitData> OnSearchProductProfitData(string startTime, string endTime, int sysid, string condition)
        {
           // Passes the platform id and the condition string through untouched to the profit
           // presenter.
           return this.SearchProductProfitDataPresenter.GetProductProfitData(startTime, endTime, sysid, condition);
        }
        public IList<ProductScalesSortData> OnSearchProductScalesSortData(string startTime, string endTime, int sysid)
        {
            return this.SearchProductProfitDataPresenter.GetProductScalesSortData(startTime, endTime, sysid);
        }
        /// <summary>
        /// Looks up one order by wrapping its code in a one-item list for the batch lookup. It
        /// returns the first match, or null when the service finds none.
        /// </summary>
        public Bill_order GetBillOrder(string orderId)
        {
            IList<string> orderCodes = new List<string>();
            IList<Bill_order> orders = new List<Bill_order>();
            orderCodes.Add(orderId);
            orders = _orderListService.GetOrderListByOrderCodes(orderCodes);

            if (orders.Count == 0)
            {
                return null;
            }
            else
            {
                return orders[0];
            }

        }
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _orderListService.GetOrderListByOrderCodes(orderCodes);
        }
        /// <summary>
        /// The only place the column display service is used in this class.
        /// </summary>
        public void UpdateBillColumn(Bill_column column)
        {
            _columnShowsSetService.UpdateBillColumn(column);
        }
        public void CanDzmdManage()
        {
            // Starts the cached DzmdShipTemplatePresenter with 0.
            DzmdShipTemplatePresenter.Start(0);
        }

        public void BillOfLoading(IList<Bill_order> selectedOrders)
        {
            this.BillOfLoadingPresenter.Start(selectedOrders);
        }
        public void Cancel(IList<Bill_order> _billOrderList)
        {
           
        }
        public void CancelMailNo(IList<Bill_order> _billOrderList)
        {

        }
        public void GetNewDzmdCode(IList<Bill_order> _billOrderList)
        {

        }
        public void ModifyKdInfo()
        {
            ModifyKdInfoPresenter.Start();
        }
        public void PrintDelivery(IList<Bill_order> selectedOrders)
        {
            // Delivery printing goes straight to the print presenter without checking the saved
            // print settings, unlike the two methods below.
            this.OrdersPrintPresenter.StartDeliveryView(selectedOrders);
        }
        public void PrintLogistics(IList<Bill_order> selectedOrders)
        {
            // Reads the saved print settings. If none exist, the print-set dialog opens first and
            // the settings are read again; if they are still missing, nothing is printed.
            Bill_printSet printModel = _printSetService.GetPrintSet();

            if (printModel == null)
            {
                this.PrintSetPresenter.Start();
            }
            printModel = _printSetService.GetPrintSet();
            // Usemultiprinter chooses the plural-printer view; otherwise the single-printer view
            // prints the selected orders.
            if (printModel != null)
            {
                //快递多打印机
                if (printModel.Usemultiprinter)
                {
                    this.OrdersPrintPresenter.StartLogisticsPluralityView(selectedOrders);
                }
                else
                {
                    this.OrdersPrintPresenter.StartLogisticsSingleView(selectedOrders);
                }
            }
        
        }
        public void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders)
        {
            // Same settings check and printer choice as PrintLogistics, but printing delivery and
            // logistics slips together.
            Bill_printSet printModel = _printSetService.GetPrintSet();
            if (printModel == null)
            {
                this.PrintSetPresenter.Start();
            }
            printModel = _printSetService.GetPrintSet();
            if (printModel != null)
            {
                if (printModel.Usemultiprinter)
                {
                    this.OrdersPrintPresenter.StartDeliveryAndLogisticsPluralityView(selectedOrders);
                }
                else
                {
                    this.OrdersPrintPresenter.StartDeliveryAndLogisticsSingleView(selectedOrders);
                }
            }
        }

        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            // message is passed by ref so the service can return text alongside the tracking
            // details.
            return _orderListService.GetPackageDeliveryInfo(logistisctNo, shipCompanyId,ref message);
        }
        public void ShowOutletsSearchPage(string address, int companyId)
        {
            // Builds a lookup address from a configured base, adds the URL-encoded address as
            // searchText and, when the ship company is known, adds its company code. For the
            // address "A B" and a Kd100CompanyId of x, the query becomes
            // ?searchText=A+B&company=x.
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "OutletsSearch", "http://www.kuaidi100.com/network.jsp");
            // HttpUtility.UrlEncode turns spaces into + and escapes reserved characters, so an
            // address containing & or = does not split the query string.
            url = url + "?searchText=" + HttpUtility.UrlEncode(address);

            Sys_shipCompany temp = ToolServer.BaseData.GetShipCompanyById(companyId);
            // When no ship company is found for the id, the company parameter is left out.
            if (temp != null)
            {
                url = url + "&company=" + temp.Kd100CompanyId;
            }
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }
        public void SetSysId(bool isZYorder)
        {
            // Only true changes _sysId, setting it to 1; false leaves whatever value is already
            // there.
            if (isZYorder)
            {
                this._sysId = 1;
            }
        }
        #region
        public bool ShowOrderEnterView()
        {
            // Both entry views go through the same cached order entry presenter and return its
            // boolean result.
            return this.OrderEnterPresenter.showEnterView();
        }
        public bool ShowOrderImportView()
        {
            return this.OrderEnterPresenter.showImportView();
        }
        public DialogResult UpdateSysData()
        {
            // Runs the data update dialog with false, unlike Start, which passes true. It returns
            // the DialogResult without starting a search.
            return this.UpdateSysDataPresenter.Start(false);
        }
        public void RecoveryOrder(IList<int> codeList)
        {
        }
        #endregion
        #endregion

        #endregion
    }
}
