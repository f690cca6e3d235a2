/*
 * Runs the order list screen: it builds the list-and-detail view, fills the filter combo boxes,
 * searches through the order list service, and loads the resulting grid columns and orders into
 * the view. Most actions, such as batch edits, deleting, printing, waybill numbers, templates and
 * settings, are passed to a sub-presenter that is fetched from ObjectGetter on first use and then
 * cached in a field. After such an action the affected grid rows are refreshed, or the view's
 * current search is run again. Reading the View property is what assigns _orderListView, so every
 * method that uses that field relies on Start having run first. Combo box entries are built in
 * code as Bean name/value pairs, and a negative value marks an "all" or "not selected" entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.DbEntity.Enum;
using jalrero.CaiGouDan.DbEntity.ViewEntity;
using jalrero.CaiGouDan.IPresenter;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;

namespace jalrero.CaiGouDan.Presenter
{
    /// <summary>
    /// Presenter behind the order list view. It is created with three services and owns one
    /// list-and-detail view plus a set of lazily created sub-presenters. The view calls back into
    /// it through the OrderListPresenter references set in the View getter.
    /// </summary>
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        /// <summary>
        /// The three services are injected by the constructor and never reassigned.
        /// _orderListService handles almost all data access, _printSetService is read before
        /// logistics printing, and _columnShowsSetService is used only by UpdateBillColumn.
        /// </summary>
        private readonly IOrderListService _orderListService;
        private readonly IPrintSetService _printSetService;
        private readonly IColumnShowsSetService _columnShowsSetService;

        /// <summary>
        /// Created by the View getter on first access. Dispose sets it back to null, so a later
        /// read of View builds a new view.
        /// </summary>
        private OrderListAndDetailView _orderListAndDetailView;
        /// <summary>
        /// Assigned only inside the View getter, from the list-and-detail view's GetOrderListView.
        /// It stays null until View has been read, so methods that touch it must not run before
        /// Start.
        /// </summary>
        private OrderListView _orderListView;
        /// <summary>
        /// Holds the system id chosen by SettingLocationCity. The city and district lookups below
        /// pass it to the service, and it is 0 until that method has run.
        /// </summary>
        private int _sysId;

        /// <summary>
        /// Each sub-presenter field is null until its property getter first runs. The getter then
        /// stores the instance from ObjectGetter.GetPresenter and returns that same instance on
        /// every later access.
        /// </summary>
        private IBatchDeleteOrderPresenter _batchDeleteOrderPresenter;
        private IBatchEditPrintInfoPresenter _batchEditPrintInfoPresenter;
        private IBatchEditSalerInfoPresenter _batchEditSalerInfoPresenter;
        private IBatchEditSellerNotePresenter _batchEditSellerNotePresenter;
        private IBatchSendItemPresenter _batchSendItemPresenter;
        private IBatchTradeRatePresenter _batchTradeRatePresenter;
        private IDownloadOfOrderDetailPresenter _downloadOfOrderDetailPresenter;
        private IExportOrderPresenter _exportOrderPresenter;
        private IPrintSetPresenter _printSetPresenter;
        private IBillOfLoadingPresenter _billOfLoadingPresenter;
        private IBillOrderSortSettingPresenter _billOrderSortSettingPresenter;
        private IWaybillCountPresenter _waybillCountPresenter;
        private IAddDzmdInfoPresenter _addDzmdInfoPresenter;
        private IExpressTransferSetPresenter _expressTransferSetPresenter;
        /// <summary>
        /// Unlike the presenter fields, this holds a view that its property creates directly with
        /// new. It is reused for every failure report shown by GetNewDzmdCode.
        /// </summary>
        private ShowLogisticsNoRecordView _showLogisticsNoRecordView;
        private ILogisticsNoCountPresenter _logisticsNoCountPresenter;
        private IDefaultProvincePresenter _defaultProvincePresenter;
        private IModifyKdInfoPresenter _modifyKdInfoPresenter;
        private IShipTemplateManagePresenter _shipTemplateManagePresenter;
        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;
        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        private ITooltipTextPresenter _tooltipTextPresenter;
        private IOrdersPrintPresenter _ordersPrintPresenter;
        private IColumnShowsSetPresenter _ColumnShowsSetPresenter;
        private IManageShortTitlePresenter _ManageShortTitlePresenter;
        private IManageDeleveryPresenter _manageDeleveryPresenter;

        /// <summary>
        /// Backs BatchDeleteOrderListPresenter, which OnBatchDeleteOrderList uses to delete all
        /// orders of one shop before the grid is searched again.
        /// </summary>
        private IBatchDeleteOrderListPresenter _batchDeleteOrderListPresenter;

        /// <summary>
        /// Only stores the services. No view or sub-presenter is created until Start or a property
        /// getter runs.
        /// </summary>
        public OrderListPresenter(IOrderListService orderListService, IPrintSetService printSetService, IColumnShowsSetService columnShowsSetService)
        {
            _orderListService = orderListService;
            _printSetService = printSetService;
            _columnShowsSetService = columnShowsSetService;
        }

        /// <summary>
        /// Lazy getter: the first read fetches the presenter from ObjectGetter and caches it. The
        /// setter replaces the cached instance, and setting null makes the next read fetch a fresh
        /// one. ShowWaybillCount is the only user.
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
            set
            {
                _waybillCountPresenter = value;
            }
        }

        /// <summary>
        /// Cached on first read and started by ShowSFSet. There is no setter, so the instance lives
        /// for as long as this presenter does.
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

        /// <summary>
        /// Cached on first read and started by ShowExperessTransferSet.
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

        /// <summary>
        /// Created with new rather than through ObjectGetter. GetNewDzmdCode calls Start and
        /// ShowDialog on this same instance each time, so one form object serves every call.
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

        /// <summary>
        /// Private lazy getter used by ShowLogisticsNoCount. The setter allows the cached instance
        /// to be swapped or cleared.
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
            set
            {
                _logisticsNoCountPresenter = value;
            }
        }

        /// <summary>
        /// Cached on first read. ShowDefaultProvince calls ShowView on it.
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
        /// Cached on first read and started by ModifyKdInfo.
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

        /// <summary>
        /// On first read it builds the list-and-detail view and gives it this presenter. Every
        /// read, not only the first, fetches the inner order list view again, stores it in
        /// _orderListView and sets its presenter. So _orderListView always follows whatever the
        /// outer view currently returns. Any code that needs _orderListView must read View at least
        /// once beforehand.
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
                _orderListView = _orderListAndDetailView.GetOrderListView();
                _orderListView.OrderListPresenter = this;
                return _orderListAndDetailView;
            }
        }

        /// <summary>
        /// Cached on first read. OnBatchEditPrintInfo starts it and disposes it after each use.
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
        /// Cached on first read. OnBatchEditSalerInfo starts it and disposes it after each use.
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
        /// Serves two callers. OnBatchEditSellerNote opens its batch dialog, and SaveOrderDetail
        /// calls its UploadRemark when a single order's remark has changed.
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
        /// Cached on first read. OnBatchDeleteOrder starts it with the selected ids and disposes it
        /// afterwards.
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

        /// <summary>
        /// ShowExportView sets ExportOrderIdList on this instance before calling Start. The list
        /// must be assigned first, because Start runs on whatever list the presenter currently
        /// holds.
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
        /// Used both for the batch send dialog in OnBatchSendItem and for SMS sending in
        /// SendSmsMessage.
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

        /// <summary>
        /// Opened by OnPrintSet. The print methods also open it when _printSetService has no saved
        /// print settings yet.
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

        /// <summary>
        /// Started by BillOfLoading with the orders selected in the grid.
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

        /// <summary>
        /// Lazy getter with a setter. Assigning null makes the next read fetch a new instance from
        /// ObjectGetter.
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
        /// Cached on first read and started by OnInvoiceTmpManage.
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
        /// Lazy getter with a setter. CanDzmdManage starts it with the argument 0.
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

        /// <summary>
        /// Shared by TooltipViewShow and CloseTooltipView, so the tooltip shown by one can be
        /// closed by the other.
        /// </summary>
        public ITooltipTextPresenter TooltipTextPresenter
        {
            get
            {
                if (_tooltipTextPresenter == null)
                {
                    _tooltipTextPresenter = ObjectGetter.GetPresenter<ITooltipTextPresenter>();
                }
                return _tooltipTextPresenter;
            }
        }

        /// <summary>
        /// Used by DownloadOrder. Its Start reports success and passes back the number of orders
        /// inserted through an out parameter.
        /// </summary>
        public IDownloadOfOrderDetailPresenter DownloadOfOrderDetailPresenter
        {
            get
            {
                if (_downloadOfOrderDetailPresenter == null)
                {
                    _downloadOfOrderDetailPresenter = ObjectGetter.GetPresenter<IDownloadOfOrderDetailPresenter>();
                }
                return _downloadOfOrderDetailPresenter;
            }
        }

        /// <summary>
        /// Started and then disposed by SetBillOrderSort.
        /// </summary>
        public IBillOrderSortSettingPresenter BillOrderSortSettingPresenter
        {
            get
            {
                if (_billOrderSortSettingPresenter == null)
                {
                    _billOrderSortSettingPresenter = ObjectGetter.GetPresenter<IBillOrderSortSettingPresenter>();
                }
                return _billOrderSortSettingPresenter;
            }
        }

        /// <summary>
        /// Central printing sub-presenter. It handles delivery and logistics print views, split
        /// printing, cancelling numbers, getting new numbers, and CreateBSOrder.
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


        /// <summary>
        /// Entry point for the screen. It clears orders through the service, shows the view, fills
        /// every filter combo, runs the first search, sorts by shop and shows the tooltip. The
        /// order matters: the combos and the search all write to _orderListView, which exists only
        /// after View.ShowView has been reached.
        /// </summary>
        public void Start()
        {
            // Runs before the view exists, so whatever the service deletes is already gone when
            // the first search loads the grid.
            _orderListService.DelOrder();
            // Reading View here builds the view on the first call and assigns _orderListView,
            // which every following line uses.
            View.ShowView();

            _orderListView.InitcmbOrderState(GetOrderStates());
            _orderListView.InitcmbPrintState(GetAllPrintState());
            _orderListView.InitcmbSorting();
            _orderListView.InitcmbUnite();

            _orderListView.InitcmbSearchCondition();

            // Shops and express companies come from the service. The other combos are filled from
            // the fixed Bean lists built further down in this class.
            _orderListView.InitcmbShop(_orderListService.GetShop());
            _orderListView.InitcmbOrderTime(GetAllOrderDayList());
            _orderListView.InitcmbExpressCompany(_orderListService.GetAllExpressCompany());
            _orderListView.InitcmbShippingType(GetShippingType());

            _orderListView.InitcmbEvolateImage();



            // First search: shop 0, order state 0, print state -1, empty keyword, order time -1,
            // sorting 0, unitState 0. The last argument, unite = -1, lets the config flag and the
            // user's answer decide whether mergeable orders are shown first.
            SearchColumnsAndData(0, 0, -1, "", -1, 0, 0, -1);

            _orderListView.sortingByShop();

            _orderListView.ShowTooltip();

            _orderListView.OrderListPresenter = this;
        }

        /// <summary>
        /// Detaches the view from its parent control before disposing it, then clears the field so
        /// a later View read creates a new one. Cached sub-presenters are not disposed here, and
        /// _orderListView keeps its reference until View is read again.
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
        /// 加载订单详情
        /// </summary>
        /// <param name="orderId"></param>
        public void LoadOrderDetails(int orderId)
        {
            // Fetches the order together with its product details from the service and hands the
            // combined entity to the list view for display.
            OrderAndProductDetailEntity orderAndProductDetailEntity = _orderListService.GetOrderDetailInfoByOrderId(orderId);
            _orderListView.LoadOrderAndProductDetails(orderAndProductDetailEntity);
        }

        public bool SaveOrderDetail(Bill_order billOrder)
        {
            // The parameter is replaced by the order the service returns. It is this returned
            // order's remark that is compared with the one held by the view.
            billOrder = _orderListService.SaveOrderDetail(billOrder);
            // Compares the saved remark with the remark of the order the view loaded earlier. For
            // example, if the view held "A" and the saved order has "B", the remark is uploaded
            // and that upload's result is returned. If both are "A", the method returns true
            // without uploading.
            if (_orderListView.getPreOrderEntity().billOrder.Orderremark != billOrder.Orderremark)
            {
                return BatchEditSellerNotePresenter.UploadRemark(billOrder);
            }
            return true;
        }

        /// <summary>
        /// Returns the same shop list, with images, that Start loads into the shop combo.
        /// ShowHighSearchView uses it for its own shop combo.
        /// </summary>
        public IList<BeanWithImg> GetAllShopWithImage()
        {
            return _orderListService.GetShop();
        }


        /// <summary>
        /// 获取历史数据库订单数量
        /// </summary>
        /// <param name="totalCount">订单总量</param>
        /// <param name="monthCount">三个月前的数量</param>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            // Passes both counters through to the service by reference. The caller's variables
            // receive whatever the service writes into them.
            _orderListService.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        /// <summary>
        /// 展示提示框
        /// </summary>
        /// <param name="point"></param>
        /// <param name="totalCount"></param>
        /// <param name="monthCount"></param>
        public void TooltipViewShow(Point point, int totalCount, int monthCount)
        {
            // The tooltip appears only when the total order count exceeds 50000, or when any order
            // is counted as older than three months. For example, total 40000 with monthCount 0
            // shows nothing, while total 40000 with monthCount 5 shows the tip. The tip advises
            // deleting old orders to save memory and speed up queries.
            if (totalCount > 50000 || monthCount > 0)
            {
                string tipInfo = "当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除三个月前的历史订单或者其他时间段的订单。";
                TooltipTextPresenter.SetViewShow(point, tipInfo);
            }
        }

        /// <summary>
        /// 关闭提示框
        /// </summary>
        public void CloseTooltipView()
        {
            TooltipTextPresenter.CloseView();
        }

        public IList<Sys_shop> GetAllShop()
        {
            return _orderListService.GetAllShop();
        }

        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _orderListService.SaveProductShortName(orderProductShrtName);
        }

        /// <summary>
        /// 查找表头和数据
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="orderState"></param>
        /// <param name="printState"></param>
        /// <param name="keyWord"></param>
        /// <param name="orderTimeValue"></param>
        /// <param name="unite">-1通过判断查询合并 0不合并 1合并</param>
        public void SearchColumnsAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int unite)
        {
            // Chooses between the merged-order search and the normal search, then loads the chosen
            // result's columns and orders into the grid. The unite argument means 1 to force
            // merging, 0 not to merge, and -1 to decide from config and a prompt. The merge lookup
            // also runs for 0 or -1 when the user config flag read below is false.
            Dictionary<string, string> temp = new Dictionary<string, string>();
            OrderGridColumnAndDataEntity ocdEntity = new OrderGridColumnAndDataEntity();
            // User-level flag read from the AppConfig store. When it is true and unite is not 1,
            // the merge lookup below is skipped entirely.
            bool isUnite = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiGouDanUnite", "CaiGouDanIsUnite", ""));

            if (unite == 1 || ((unite == -1 || unite == 0) && !isUnite))
            {
                // Runs SearchUniteBillOrderList through ExcuteUseProgessBar with only the shop id.
                // The result is cast back from object to the grid entity.
                ocdEntity =
                   ExcuteUseProgessBar.Excute("分拣合并订单", SearchUniteBillOrderList, new object[]
                                                                                          {
                                                                                              shopId
                                                                                          }) as
                   OrderGridColumnAndDataEntity;
                IList<Bill_order> mergeBilllist = ocdEntity.billOrderList;
                // Merging needs at least two candidate orders. With zero or one order the merge
                // dialog and merge view are skipped, and the result is kept only if its Unite flag
                // is already true.
                if (mergeBilllist != null && mergeBilllist.Count > 1)
                {
                    // Only the automatic mode (-1) asks the user. The prompt is skipped when the
                    // separate "hide message" flag is set. Clicking OK sets Unite, which keeps the
                    // merged result for display.
                    if (unite == -1)
                    {
                        bool hideUniteMessage = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiGouDanUniteShow", "CaiGouDanUniteShow", ""));
                        if (!hideUniteMessage && ShowUniteMessage("待发货订单中存在可合并订单，是否优先处理？", true) == DialogResult.OK)
                            ocdEntity.Unite = true;
                    }
                    // Groups the candidate orders by receiver name, mobile and address, and passes
                    // the groups to the view together with the Unite flag.
                    temp = GetUniteBillorderList(mergeBilllist);
                    ocdEntity.dicUnite = temp;
                    _orderListView.SetUniteView(ocdEntity.dicUnite, ocdEntity.Unite);
                }
            }
            // Forced merging always keeps the merged result, even when there were fewer than two
            // candidates and no groups were built.
            if (unite == 1)
            {
                ocdEntity.Unite = true;
            }
            // If Unite ends up false, the merged result is thrown away and the normal search
            // replaces ocdEntity completely. In that case the grid shows the filtered list rather
            // than the merge candidates.
            if (!ocdEntity.Unite)
            {
                ocdEntity =
                    ExcuteUseProgessBar.Excute("查询", SearchColumnsAndData, new object[]
                                                                                 {
                                                                                     shopId, orderState,
                                                                                     printState, keyWord,
                                                                                     orderTimeValue, sortingStyle
                                                                                     , unitState
                                                                                 }) as OrderGridColumnAndDataEntity;
            }
            // Columns are loaded before data so the grid has its layout before rows are bound.
            // Whichever entity won above supplies both.
            _orderListView.LoadOrderListGridColumns(ocdEntity.billGridColumnList, ocdEntity.billColumnList);
            _orderListView.LoadOrderListGridData(ocdEntity.billOrderList);
        }

        /// <summary>
        /// Adapter for ExcuteUseProgessBar, which passes arguments as an object array. Array
        /// positions must match the array built in the public overload: shop, order state, print
        /// state, keyword, order time, sorting, unitState. DataConvert turns each boxed value back
        /// into int or string.
        /// </summary>
        private object SearchColumnsAndData(params object[] parms)
        {
            OrderGridColumnAndDataEntity entity = _orderListService.GetOrderListColumnAndData(DataConvert.ToInt(parms[0]), DataConvert.ToInt(parms[1]), DataConvert.ToInt(parms[2]),
                                       DataConvert.ToString(parms[3]), DataConvert.ToInt(parms[4]), DataConvert.ToInt(parms[5]), DataConvert.ToInt(parms[6]));
            return entity;
        }

        /// <summary>
        /// Adapter for the merge lookup. It reads only the first array element, as the shop id.
        /// </summary>
        private object SearchUniteBillOrderList(params object[] parms)
        {
            OrderGridColumnAndDataEntity entity = _orderListService.GetUniteBillorderList(DataConvert.ToInt(parms[0]));
            return entity;
        }




        /// <summary>
        /// 地区设置
        /// </summary>
        public void SettingLocationCity(int sysId)
        {
            // The incoming argument is overwritten with 1. Every caller therefore gets province,
            // city and district data for system id 1.
            sysId = 1;

            // Stored so the city and district lookups below use the same system id as the province
            // list loaded into the dialog.
            _sysId = sysId;
            DistinctSettingView distinctSettingView = new DistinctSettingView();
            // Gives the dialog this presenter. GetAllCityByProvinceId and GetAllDistrictByCityId
            // then query with the _sysId stored above.
            distinctSettingView.OrderListPresenter = this;
            distinctSettingView.LoadProvince(_orderListService.GetProvince(sysId));

            // Modal dialog. Only OK applies the chosen location. Any other result leaves the list
            // view unchanged.
            DialogResult got = distinctSettingView.ShowDialog();
            if (got == DialogResult.OK)
            {
                // Copies the dialog's chosen location text and district id into the list view
                // before the dialog is closed.
                _orderListView.SettingDistinct(distinctSettingView._locationCity, distinctSettingView._distinctId);
                distinctSettingView.Close();
            }
        }

        public IList<Bean> GetAllCityByProvinceId(int provinceId)
        {
            // Uses the stored _sysId instead of a parameter, so it is valid only after
            // SettingLocationCity has set it.
            return _orderListService.GetAllCityByProvinceId(_sysId, provinceId);
        }

        public IList<Bean> GetAllDistrictByCityId(int cityId)
        {
            return _orderListService.GetAllDistrictByCityId(_sysId, cityId);
        }

        /// <summary>
        /// 物流跟踪
        /// </summary>
        public void FollowLogistisc()
        {
            // The help URL comes from system config. An empty or missing value means no browser is
            // opened.
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "LogisticsFollowing", "");
            if (!String.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        /// <summary>
        /// 高级搜索参数设置
        /// </summary>
        public void ShowHighSearchView()
        {
            // Builds a fresh search dialog each time. Each helper call returns a new list, so the
            // three print-state combos and the three time combos never share one list instance.
            HighSearchView highSearchView = new HighSearchView();
            highSearchView.InitcmbShop(GetAllShopWithImage());
            highSearchView.InitcmbOrderState(GetHighSearchOrderStates());
            highSearchView.InitcmbExpressPrintState(GetPrintState());
            highSearchView.InitcmbSendPrintState(GetPrintState());
            highSearchView.InitcmbPayType(GetAllPayType());
            highSearchView.InitcmbRefundState(GetAllRefundSate());
            highSearchView.InitcmbBillOfLoading(GetPrintState());
            highSearchView.InitcmbTradeType(GetTradeType());
            highSearchView.InitcmbOrderTime(GetAllDayList());
            highSearchView.InitcmbPayTime(GetAllDayList());
            highSearchView.InitcmbSendGoodsTime(GetAllDayList());
            highSearchView.InitcmbRemarkColor(GetAllRemarkColors());
            highSearchView.InitCmbPrintTime();
            DialogResult got = highSearchView.ShowDialog();
            if (got == DialogResult.OK)
            {
                OrderListHighSearchConditionEntity entity = highSearchView.GetAllCondition();
                // When provinces were selected, the saved default-province string is updated. Each
                // selected id is removed from the saved string by plain substring replacement and
                // the separators are tidied up. The selection is then appended after ";" and the
                // whole string is written back to user config. For example, saved "4;5" with
                // selection "4" becomes ";5", and the final saved value is ";5;4".
                if (!string.IsNullOrEmpty(entity.Province))
                {
                    string province = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaigoudanDefaultProvince", "CaigoudanDefaultProvince", "");
                    foreach (string id in entity.Province.Split(','))
                    {
                        if (!string.IsNullOrEmpty(id))
                        {
                            province = province.Replace(id, "");
                            province = province.Replace(",,", ",");
                            province = province.Replace(";,", ";");
                            province = province.Replace(";;", ";");
                        }
                    }
                    province = province + ";" + entity.Province;
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "CaigoudanDefaultProvince", "CaigoudanDefaultProvince", province);
                }
                // The high-condition search returns only orders. Grid columns are not reloaded,
                // and the rows are loaded into the existing column layout.
                IList<Bill_order> result = _orderListService.GetOrderListColumnAndDataByHighCondition(entity);

                _orderListView.LoadOrderListGridData(result);
                highSearchView.Close();
            }
        }

        /// <summary>
        /// 遗漏包裹搜索
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            // Pass-through to the service for the missed-package search. MissedOrderSearchView
            // calls the service directly instead of this method.
            return _orderListService.GetOrdersByPageCondition(printTime, printIndex);
        }

        /// <summary>
        /// Turns every order returned by GetOrdersByState that has a print batch time into one
        /// combo entry. The label is the time followed by a "printed" suffix, and the value is the
        /// bare time. Entries are added per order, so two orders with the same batch time give two
        /// identical entries. Orders without a time are skipped, and a null or empty result gives
        /// an empty list.
        /// </summary>
        public IList<Bean> GetPrintBatchTimes()
        {
            IList<Bean> results = new List<Bean>();
            Bean bean;
            IList<Bill_order> billOrders = _orderListService.GetOrdersByState();
            if (billOrders != null && billOrders.Count > 0)
            {
                foreach (var order in billOrders)
                {
                    if (!string.IsNullOrEmpty(order.PrintBatchTime))
                    {
                        bean = new Bean();
                        bean.Name = order.PrintBatchTime + "" + " 已打印";
                        bean.Value = order.PrintBatchTime;
                        results.Add(bean);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// 遗漏包裹搜索对话框
        /// </summary>
        public void MissedOrderSearchView()
        {
            // The dialog's batch combo is filled from GetPrintBatchTimes before it is shown.
            MissedOrderView missedOrderView = new MissedOrderView();
            missedOrderView.InitalView(GetPrintBatchTimes());
            DialogResult got = missedOrderView.ShowDialog();
            if (got == DialogResult.OK)
            {
                string printTime = string.Empty;
                string printIndex = string.Empty;
                OrderMissedViewEntity entity = missedOrderView.GetAllCondition();
                // A null condition entity leaves both filters as empty strings, and the search
                // still runs with them.
                if (entity != null)
                {
                    // An index string that mixes commas and a dash is rejected: "1,3-5" returns
                    // without searching, while "1,2,3" or "2-6" goes ahead. On this early return
                    // the grid keeps its old rows and Close is not called.
                    if (entity.printIndex.Contains(",") && entity.printIndex.Contains("-"))
                    {
                        return;
                    }
                    printTime = entity.printTime;
                    printIndex = entity.printIndex;
                }
                // Queries the service directly and loads the matching orders into the grid.
                // Columns stay as they are.
                IList<Bill_order> results = _orderListService.GetOrdersByPageCondition(printTime, printIndex);
                _orderListView.LoadOrderListGridData(results);
                missedOrderView.Close();
            }
        }

        /// <summary>
        /// 导出订单
        /// </summary>
        /// <param name="exportOrderIdList"></param>
        public void ShowExportView(IList<int> exportOrderIdList)
        {
            ExportOrderPresenter.ExportOrderIdList = exportOrderIdList;
            ExportOrderPresenter.Start();
        }

        /// <summary>
        /// Five shipping types in the order shown, with names from ShippingTypeGetter. There is no
        /// "all" entry. Each Value is the enum's integer as a string.
        /// </summary>
        private IList<Bean> GetShippingType()
        {
            IList<Bean> results = new List<Bean>();
            Bean bean = new Bean
            {
                Name = ShippingTypeGetter.GetShipingTypeByCode(ShippingTypeEnum.ExpressCompany),
                Value = ((int)ShippingTypeEnum.ExpressCompany).ToString()
            };
            results.Add(bean);
            Bean bean1 = new Bean
            {
                Name = ShippingTypeGetter.GetShipingTypeByCode(ShippingTypeEnum.Ems),
                Value = ((int)ShippingTypeEnum.Ems).ToString()
            };
            results.Add(bean1);
            Bean bean2 = new Bean
            {
                Name = ShippingTypeGetter.GetShipingTypeByCode(ShippingTypeEnum.FlatOrder),
                Value = ((int)ShippingTypeEnum.FlatOrder).ToString()
            };
            results.Add(bean2);
            Bean bean3 = new Bean
            {
                Name = ShippingTypeGetter.GetShipingTypeByCode(ShippingTypeEnum.SignedExpress),
                Value = ((int)ShippingTypeEnum.SignedExpress).ToString()
            };
            results.Add(bean3);
            Bean bean4 = new Bean
            {
                Name = ShippingTypeGetter.GetShipingTypeByCode(ShippingTypeEnum.Express),
                Value = ((int)ShippingTypeEnum.Express).ToString()
            };
            results.Add(bean4);
            return results;
        }

        /// <summary>
        /// An "all" entry with -1, then Type1 ahead of Type0. The list order is exactly the Add
        /// order, not the enum order.
        /// </summary>
        private IList<Bean> GetTradeType()
        {
            IList<Bean> results = new List<Bean>();
            Bean bean = new Bean
            {
                Name = "全部方式",
                Value = (-1).ToString()
            };
            results.Add(bean);
            Bean bean1 = new Bean
            {
                Name = TradeTypeGetter.GetTradeTypeByEnum(TradeTypeEnum.Type1),
                Value = ((int)TradeTypeEnum.Type1).ToString()
            };
            results.Add(bean1);
            Bean bean2 = new Bean
            {
                Name = TradeTypeGetter.GetTradeTypeByEnum(TradeTypeEnum.Type0),
                Value = ((int)TradeTypeEnum.Type0).ToString()
            };
            results.Add(bean2);
            return results;
        }

        /// <summary>
        /// States for the high search dialog: an "all" entry with -1, then six states whose names
        /// come from OrderStateGetter.
        /// </summary>
        private IList<Bean> GetHighSearchOrderStates()
        {
            IList<Bean> results = new List<Bean>();
            Bean bean = new Bean
            {
                Name = "全部状态",
                Value = (-1).ToString()
            };
            results.Add(bean);
            Bean bean1 = new Bean
            {
                Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WaitForPay),
                Value = ((int)OrderStateEnum.WaitForPay).ToString()
            };
            results.Add(bean1);
            Bean bean2 = new Bean
            {
                Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WaitForBuyerAccepte),
                Value = ((int)OrderStateEnum.WaitForBuyerAccepte).ToString()
            };
            results.Add(bean2);
            Bean bean3 = new Bean
            {
                Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WaitForSellerSend),
                Value = ((int)OrderStateEnum.WaitForSellerSend).ToString()
            };
            results.Add(bean3);
            Bean bean4 = new Bean
            {
                Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.RefundStatus),
                Value = ((int)OrderStateEnum.RefundStatus).ToString()
            };
            results.Add(bean4);
            Bean bean5 = new Bean
            {
                Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.TradeSuccess),
                Value = ((int)OrderStateEnum.TradeSuccess).ToString()
            };
            results.Add(bean5);
            Bean bean6 = new Bean
            {
                Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Closed),
                Value = ((int)OrderStateEnum.Closed).ToString()
            };
            results.Add(bean6);
            return results;
        }

        /// <summary>
        /// States for the main filter combo. Unlike GetHighSearchOrderStates, the labels are fixed
        /// strings paired with enum values as written: the "waiting to ship" label carries
        /// WaitForBuyerAccepte and the "shipped" label carries WaitForSellerSend. Changing a label
        /// does not change the value that is filtered on.
        /// </summary>
        private IList<Bean> GetOrderStates()
        {
            IList<Bean> results = new List<Bean>();
            Bean bean = new Bean
            {
                Name = "所有采购单",
                Value = (-1).ToString()
            };
            results.Add(bean);
            Bean bean1 = new Bean
            {
                Name = "等待发货",
                Value = ((int)OrderStateEnum.WaitForBuyerAccepte).ToString()
            };
            results.Add(bean1);
            Bean bean2 = new Bean
            {
                Name = "等待付款",
                Value = ((int)OrderStateEnum.WaitForPay).ToString()
            };
            results.Add(bean2);
            Bean bean3 = new Bean
            {
                Name = "已发货",
                Value = ((int)OrderStateEnum.WaitForSellerSend).ToString()
            };
            results.Add(bean3);
            Bean bean4 = new Bean
            {
                Name = "退款中",
                Value = ((int)OrderStateEnum.RefundStatus).ToString()
            };
            results.Add(bean4);
            Bean bean5 = new Bean
            {
                Name = "采购成功",
                Value = ((int)OrderStateEnum.TradeSuccess).ToString()
            };
            results.Add(bean5);
            Bean bean6 = new Bean
            {
                Name = "已关闭",
                Value = ((int)OrderStateEnum.Closed).ToString()
            };
            results.Add(bean6);
            return results;
        }

        /// <summary>
        /// Three print states with names from PrintStateGetter. The "all" value comes from
        /// PrintStateEnum.All rather than -1. This list is reused for the express, send and
        /// bill-of-loading combos.
        /// </summary>
        private IList<Bean> GetPrintState()
        {
            IList<Bean> results = new List<Bean>();
            Bean bean = new Bean
            {
                Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.All),
                Value = ((int)PrintStateEnum.All).ToString()
            };
            results.Add(bean);
            Bean bean1 = new Bean
            {
                Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.WaitForPrint),
                Value = ((int)PrintStateEnum.WaitForPrint).ToString()
            };
            results.Add(bean1);
            Bean bean2 = new Bean
            {
                Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.Printed),
                Value = ((int)PrintStateEnum.Printed).ToString()
            };
            results.Add(bean2);
            return results;
        }

        /// <summary>
        /// Print states for the main combo, with -1 meaning all. The Delivery entry is added before
        /// ExpressAndDelivery, so that is the order the combo shows.
        /// </summary>
        private IList<Bean> GetAllPrintState()
        {
            IList<Bean> results = new List<Bean>();
            Bean bean = new Bean
            {
                Name = "全部打印状态",
                Value = (-1).ToString()
            };
            results.Add(bean);
            Bean bean1 = new Bean
            {
                Name = "快递/发货单都未打印",
                Value = ((int)PrintStateEnum.WaitForPrint).ToString()
            };
            results.Add(bean1);
            Bean bean2 = new Bean
            {
                Name = "仅快递单已打印",
                Value = ((int)PrintStateEnum.Printed).ToString()
            };
            results.Add(bean2);
            Bean bean4 = new Bean
            {
                Name = "仅发货单已打印",
                Value = ((int)PrintStateEnum.Delivery).ToString()
            };
            results.Add(bean4);
            Bean bean3 = new Bean
            {
                Name = "都已打印",
                Value = ((int)PrintStateEnum.ExpressAndDelivery).ToString()
            };
            results.Add(bean3);
            return results;
        }

        /// <summary>
        /// Seven remark-colour entries. The first is the enum's All value, not a -1 sentinel.
        /// </summary>
        private IList<Bean> GetAllRemarkColors()
        {
            IList<Bean> results = new List<Bean>();
            Bean bean = new Bean
            {
                Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.All),
                Value = ((int)RemarkColorEnum.All).ToString()
            };
            results.Add(bean);
            Bean bean1 = new Bean
            {
                Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Red),
                Value = ((int)RemarkColorEnum.Red).ToString()
            };
            results.Add(bean1);
            Bean bean2 = new Bean
            {
                Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Yellow),
                Value = ((int)RemarkColorEnum.Yellow).ToString()
            };
            results.Add(bean2);
            Bean bean3 = new Bean
            {
                Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Green),
                Value = ((int)RemarkColorEnum.Green).ToString()
            };
            results.Add(bean3);
            Bean bean4 = new Bean
            {
                Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Blue),
                Value = ((int)RemarkColorEnum.Blue).ToString()
            };
            results.Add(bean4);
            Bean bean5 = new Bean
            {
                Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.White),
                Value = ((int)RemarkColorEnum.White).ToString()
            };
            results.Add(bean5);
            Bean bean6 = new Bean
            {
                Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Purple),
                Value = ((int)RemarkColorEnum.Purple).ToString()
            };
            results.Add(bean6);
            return results;
        }

        /// <summary>
        /// Pay types with -1 for "all", followed by six enum values named by PayTypeGetter.
        /// </summary>
        private IList<Bean> GetAllPayType()
        {
            IList<Bean> results = new List<Bean>();
            Bean bean = new Bean
            {
                Name = "全部支付方式",
                Value = (-1).ToString()
            };
            results.Add(bean);
            Bean bean1 = new Bean
            {
                Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.Ali),
                Value = ((int)PayTypeEnum.Ali).ToString()
            };
            results.Add(bean1);
            Bean bean2 = new Bean
            {
                Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.Cash),
                Value = ((int)PayTypeEnum.Cash).ToString()
            };
            results.Add(bean2);
            Bean bean3 = new Bean
            {
                Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.YeePay),
                Value = ((int)PayTypeEnum.YeePay).ToString()
            };
            results.Add(bean3);
            Bean bean4 = new Bean
            {
                Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.Weixin),
                Value = ((int)PayTypeEnum.Weixin).ToString()
            };
            results.Add(bean4);
            Bean bean5 = new Bean
            {
                Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.Bank),
                Value = ((int)PayTypeEnum.Bank).ToString()
            };
            results.Add(bean5);
            Bean bean6 = new Bean
            {
                Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.Other),
                Value = ((int)PayTypeEnum.Other).ToString()
            };
            results.Add(bean6);
            return results;
        }

        /// <summary>
        /// Refund states. The "all" entry here uses -2, not the -1 used by the other lists, so code
        /// reading this combo must treat -2 as the "all" value.
        /// </summary>
        private IList<Bean> GetAllRefundSate()
        {
            IList<Bean> results = new List<Bean>();
            Bean bean = new Bean
            {
                Name = "全部状态",
                Value = (-2).ToString()
            };
            results.Add(bean);
            Bean bean1 = new Bean
            {
                Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.Default),
                Value = ((int)RefundStateEnum.Default).ToString()
            };
            results.Add(bean1);
            Bean bean2 = new Bean
            {
                Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.No),
                Value = ((int)RefundStateEnum.No).ToString()
            };
            results.Add(bean2);
            Bean bean3 = new Bean
            {
                Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.WaitSellerAgreeAgreement),
                Value = ((int)RefundStateEnum.WaitSellerAgreeAgreement).ToString()
            };
            results.Add(bean3);
            Bean bean4 = new Bean
            {
                Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.WaitSellerConfirmGoods),
                Value = ((int)RefundStateEnum.WaitSellerConfirmGoods).ToString()
            };
            results.Add(bean4);
            Bean bean5 = new Bean
            {
                Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.Refunded),
                Value = ((int)RefundStateEnum.Refunded).ToString()
            };
            results.Add(bean5);
            Bean bean6 = new Bean
            {
                Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.Closed),
                Value = ((int)RefundStateEnum.Closed).ToString()
            };
            results.Add(bean6);
            Bean bean7 = new Bean
            {
                Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.SellerRefuseBuyer),
                Value = ((int)RefundStateEnum.SellerRefuseBuyer).ToString()
            };
            results.Add(bean7);
            return results;
        }

        /// <summary>
        /// Time-range options whose values are day counts: 1, 3, 7, 15, 30 for one month and 90 for
        /// three months. A value of -1 means not selected. The high search dialog uses this list
        /// for its order, pay and send-time combos.
        /// </summary>
        private IList<Bean> GetAllDayList()
        {
            IList<Bean> results = new List<Bean>();
            Bean bean = new Bean
            {
                Name = "未选择",
                Value = (-1).ToString()
            };
            results.Add(bean);
            Bean bean1 = new Bean
            {
                Name = "近1天",
                Value = 1.ToString()
            };
            results.Add(bean1);
            Bean bean2 = new Bean
            {
                Name = "近3天",
                Value = 3.ToString()
            };
            results.Add(bean2);
            Bean bean3 = new Bean
            {
                Name = "近7天",
                Value = 7.ToString()
            };
            results.Add(bean3);
            Bean bean4 = new Bean
            {
                Name = "近15天",
                Value = 15.ToString()
            };
            results.Add(bean4);
            Bean bean5 = new Bean
            {
                Name = "近1月",
                Value = 30.ToString()
            };
            results.Add(bean5);
            Bean bean6 = new Bean
            {
                Name = "近3月",
                Value = 90.ToString()
            };
            results.Add(bean6);
            return results;
        }

        /// <summary>
        /// One combo holds two groups, each with its own header entry. Order-time entries use -1
        /// for all and the day counts 1, 3, 7, 15. Payment-time entries use -2 for all and twice
        /// the day count in their label: 2, 6, 14, 30. No value in one group equals a value in the
        /// other, and the leading spaces indent the sub-items under their headers.
        /// </summary>
        private IList<Bean> GetAllOrderDayList()
        {
            IList<Bean> results = new List<Bean>();
            Bean bean = new Bean
            {
                Name = "所有下单时间",
                Value = (-1).ToString()
            };
            results.Add(bean);
            Bean bean1 = new Bean
            {
                Name = "   近1天下单",
                Value = 1.ToString()
            };
            results.Add(bean1);
            Bean bean2 = new Bean
            {
                Name = "   近3天下单",
                Value = 3.ToString()
            };
            results.Add(bean2);
            Bean bean3 = new Bean
            {
                Name = "   近7天下单",
                Value = 7.ToString()
            };
            results.Add(bean3);
            Bean bean4 = new Bean
            {
                Name = "   近15天下单",
                Value = 15.ToString()
            };
            results.Add(bean4);
            Bean bean5 = new Bean
            {
                Name = "所有付款时间",
                Value = (-2).ToString()
            };
            results.Add(bean5);
            Bean bean6 = new Bean
            {
                Name = "   近1天付款",
                Value = (2).ToString()
            };
            results.Add(bean6);
            Bean bean7 = new Bean
            {
                Name = "   近3天付款",
                Value = 6.ToString()
            };
            results.Add(bean7);
            Bean bean8 = new Bean
            {
                Name = "   近7天付款",
                Value = 14.ToString()
            };
            results.Add(bean8);
            Bean bean9 = new Bean
            {
                Name = "   近15天付款",
                Value = 30.ToString()
            };
            results.Add(bean9);
            return results;
        }

        /// <summary>
        /// Cached on first read. OnManageShortTitle starts it and disposes it after each use.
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

        /// <summary>
        /// Cached on first read. OnColumnShowSetting uses the DialogResult of its Start to decide
        /// whether to search again.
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

        /// <summary>
        /// Cached on first read. OnManageDelevery starts it and disposes it after each use.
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

        public void OnBatchEditPrintInfo(IList<int> codeList)
        {
            IList<Bill_order> isSuccessList;
            // The dialog reports, through the out parameter, which orders were actually changed.
            // Only those rows are refreshed, and only when the user confirmed and at least one
            // order changed. Dispose runs whatever the outcome.
            DialogResult got = BatchEditPrintInfoPresenter.Start(codeList, out isSuccessList);
            if (got == DialogResult.OK && isSuccessList != null && isSuccessList.Count > 0)
            {
                _orderListView.BatchEditRefresh(isSuccessList);
            }
            BatchEditPrintInfoPresenter.Dispose();
        }


        public void OnBatchEditSellerNote(IList<int> codeList)
        {
            IList<Bill_order> isSuccessList;
            // Same flow as the print-info edit: on OK, rows are refreshed from the orders the
            // seller-note dialog reports as successful.
            DialogResult got = BatchEditSellerNotePresenter.Start(codeList, out isSuccessList);
            if (got == DialogResult.OK && isSuccessList != null && isSuccessList.Count > 0)
            {
                _orderListView.BatchEditRefresh(isSuccessList);
            }
            BatchEditSellerNotePresenter.Dispose();
        }

        public void OnBatchEditSalerInfo(IList<int> codeList)
        {
            IList<Bill_order> isSuccessList;
            // Same flow again, for the seller-info dialog.
            DialogResult got = BatchEditSalerInfoPresenter.Start(codeList, out isSuccessList);
            if (got == DialogResult.OK && isSuccessList != null && isSuccessList.Count > 0)
            {
                _orderListView.BatchEditRefresh(isSuccessList);
            }
            BatchEditSalerInfoPresenter.Dispose();
        }

        public void OnBatchDeleteOrder(IList<int> codeList)
        {
            // On OK the grid drops every id that was passed in. It does not use a list of
            // confirmed deletions.
            DialogResult got = BatchDeleteOrderPresenter.Start(codeList);
            if (got == DialogResult.OK)
            {
                _orderListView.BatchDeleteRefresh(codeList);
            }
            BatchDeleteOrderPresenter.Dispose();
        }

        public void AbandonOrder(IList<int> codeList)
        {
            // The service marks the orders as abandoned, and the view then refreshes its
            // usable-order list for the same ids. The restore method below mirrors this for the
            // abandoned list.
            _orderListService.AbandonOrder(codeList);
            _orderListView.RefreshUserfulOrderList(codeList);
        }

        public void RecoveryOrder(IList<int> codeList)
        {
            _orderListService.RecoveryOrder(codeList);
            _orderListView.RefreshAbandonOrderList(codeList);
        }

        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // The grid is updated with the requested state whether or not the service reports
            // success. The caller receives the service's result. isLogistisc selects the logistics
            // print flag rather than the delivery print flag.
            bool result = _orderListService.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
            _orderListView.RefreshPrintState(orderIdList, isPrinted, isLogistisc);
            return result;
        }

        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList)
        {
            // After the send dialog finishes, the view's current search runs again. The grid then
            // reflects every order whose state may have changed.
            BatchSendItemPresenter.Start(cannotSendCount, orderList);
            RefreshBatchEdit();
        }

        public void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList)
        {
            // Like OnBatchSendItem, it re-runs the current search once the rate dialog returns.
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
            // Column visibility changes reload the grid only when the dialog returns OK. The
            // presenter is disposed in either case.
            DialogResult result = ColumnShowSetPresenter.Start();
            if (result == DialogResult.OK)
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
        /// Re-runs the search the view last performed with its current filters. It is used after
        /// actions that may change many orders at once.
        /// </summary>
        private void RefreshBatchEdit()
        {
            _orderListView.SearchData();
        }


        public void OnBatchDeleteOrderList(int shopid)
        {
            // After one shop's orders are deleted, the grid is reloaded from the current search.
            BatchDeleteOrderListPresenter.Start(shopid);
            RefreshBatchEdit();
        }


        public void SaveProductDetail(Bill_orderProduct product)
        {
            // Pass-through that saves one product row of an order.
            _orderListService.SaveProductDetail(product);
        }

        /// <summary>
        /// 下载并刷新订单
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <param name="shopId"></param>
        /// <param name="onlyRefreshSelectedOrders">是否只刷新选中的订单 只有在界面刷新时才可能</param>
        public void DownloadOrder(string orderCodes, int shopId, bool onlyRefreshSelectedOrders, bool isDaixiao)
        {
            //如果只刷新选中的订单时，判断选中的订单编码是否为空，如果为空则刷新所有订单
            if (onlyRefreshSelectedOrders && string.IsNullOrEmpty(orderCodes))
            {
                // Selected-only refresh needs order codes. With an empty string the whole list is
                // searched again after the download instead.
                onlyRefreshSelectedOrders = false;
            }
            int insertOrderCount = 0;
            bool refreshSelectedOrders = onlyRefreshSelectedOrders;
            // The download presenter reports success and, through insertOrderCount, how many
            // orders it inserted. isDaixiao is passed through unchanged.
            bool result = DownloadOfOrderDetailPresenter.Start(orderCodes, shopId, refreshSelectedOrders, out insertOrderCount, isDaixiao);
            // The shop combo is reloaded after every download attempt, even when it failed or
            // inserted nothing.
            _orderListView.InitcmbShop(_orderListService.GetShop());
            // Nothing else is refreshed unless the download succeeded and inserted at least one
            // order.
            if (result && insertOrderCount > 0)
            {
                if (onlyRefreshSelectedOrders)
                {
                    IList<string> list = new List<string>();
                    IList<Bill_order> orderList = new List<Bill_order>();
                    // Codes are separated by ";" and empty pieces are dropped. For example,
                    // "A1;;B2;" yields A1 and B2, which are reloaded from the service and
                    // refreshed in place.
                    string[] orderCodeList = orderCodes.Split(';');
                    for (int i = 0; i < orderCodeList.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(orderCodeList[i]))
                        {
                            list.Add(orderCodeList[i]);
                        }
                    }
                    orderList = _orderListService.GetOrderListByOrderCodes(list);
                    _orderListView.BatchEditRefresh(orderList);
                }
                else
                    _orderListView.SearchData();
            }
        }

        /// <summary>
        /// Looks up one order by code through the list lookup. It returns null when nothing matches
        /// and the first order when several do.
        /// </summary>
        public Bill_order GetBillOrder(string orderId)
        {
            IList<string> list = new List<string>();
            IList<Bill_order> orderList = new List<Bill_order>();
            list.Add(orderId);
            orderList = _orderListService.GetOrderListByOrderCodes(list);
            //订单不存在
            if (orderList.Count == 0)
                return null;
            return orderList[0];
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _orderListService.GetOrderListByOrderCodes(orderCodes);
        }


        public void UpdateBillColumn(Bill_column column)
        {
            // Column settings are saved through the column-shows service, not the order list
            // service.
            _columnShowsSetService.UpdateBillColumn(column);
        }



        public void CanDzmdManage()
        {
            // Opens the template presenter with the argument 0.
            DzmdShipTemplatePresenter.Start(0);
        }

        public void BillOfLoading(IList<Bill_order> selectedOrders)
        {
            BillOfLoadingPresenter.Start(selectedOrders);
        }

        public void Cancel(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> isSuccessList = new List<Bill_order>();
            // The print presenter returns a failure text and fills isSuccessList with the orders
            // it did process. Those rows are refreshed even on partial failure. An empty failure
            // text counts as full success and shows the success message.
            string failureMessage = OrdersPrintPresenter.Cancel(_billOrderList, out isSuccessList);
            _orderListView.BatchEditRefresh(isSuccessList);
            if (string.IsNullOrEmpty(failureMessage))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(failureMessage);
            }
        }

        public void GetNewDzmdCode(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> isSuccessList = new List<Bill_order>();
            // Rows for orders that got a new number are refreshed first. An empty result means
            // full success. The text "未订购" (not subscribed) shows nothing. Any other text is shown
            // in the logistics-number record view.
            string isSuccess = OrdersPrintPresenter.GetNewDzmdCodeLogic(_billOrderList, out isSuccessList);
            _orderListView.BatchEditRefresh(isSuccessList);
            if (string.IsNullOrEmpty(isSuccess))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
                return;
            }
            if (isSuccess != "未订购")
            {
                ShowLogisticsNoRecordView.Start(isSuccess);
                ShowLogisticsNoRecordView.ShowDialog();
            }
        }

        public void ModifyKdInfo()
        {
            ModifyKdInfoPresenter.Start();
        }

        public void CancelMailNo(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> isSuccessList = new List<Bill_order>();
            // Same pattern as Cancel, but through the CancelMailNo operation of the print
            // presenter.
            string failureMessage = OrdersPrintPresenter.CancelMailNo(_billOrderList, out isSuccessList);
            _orderListView.BatchEditRefresh(isSuccessList);
            if (string.IsNullOrEmpty(failureMessage))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(failureMessage);
            }
        }

        public void SendSmsMessage(IList<Bill_order> orderList, int templateType)
        {
            // The first argument to SendSmsMessage is passed as null. A success message exists
            // only for template types 2 and 3, so any other type shows nothing on success.
            // Failures whose text contains "未开通短信营销" (SMS marketing not enabled) are not shown.
            string failureMessage = BatchSendItemPresenter.SendSmsMessage(null, orderList, templateType);
            if (string.IsNullOrEmpty(failureMessage))
            {
                if (templateType == 2)
                {
                    _orderListView.ShowErrorMsg("批量发送发货提醒短信成功!");
                    return;
                }
                else if (templateType == 3)
                {
                    _orderListView.ShowErrorMsg("批量发送好评提醒短信成功!");
                    return;
                }
            }
            else
            {
                if (!failureMessage.Contains("未开通短信营销"))
                {
                    _orderListView.ShowErrorMsg(failureMessage);
                    return;
                }
            }
        }


        public Bill_order GetBillOrderById(int orderId)
        {
            return _orderListService.GetBillOrderById(orderId);
        }

        public DialogResult ShowUniteMessage(string message, bool unite)
        {
            // Builds a new modal message box each time and returns the button the user pressed.
            // SearchColumnsAndData treats OK as accepting the merge.
            SearchMessageShow searchMessage = new SearchMessageShow();
            searchMessage.InitView(message, unite);
            return searchMessage.ShowDialog();
        }

        /// <summary>
        /// Groups orders that share a receiver. The key is receiver name, mobile and address joined
        /// by ";", and the value lists the order codes joined by ";". For example, orders X and Y
        /// with the same key give one entry with value "X;Y". An order with a unique key still gets
        /// its own entry, and a null or empty list gives an empty dictionary.
        /// </summary>
        private Dictionary<string, string> GetUniteBillorderList(IList<Bill_order> orderList)
        {
            Dictionary<string, string> temp = new Dictionary<string, string>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order order in orderList)
                {
                    string uniteMsg = order.Receivername + ";" +
                              order.Receivermobile + ";" + order.Buyeraddress;
                    if (temp.ContainsKey(uniteMsg))
                    {
                        temp[uniteMsg] = temp[uniteMsg] + ";" + order.Ordercode;
                    }
                    else
                    {
                        temp.Add(uniteMsg, order.Ordercode);
                    }
                }
            }
            return temp;
        }


        #region 分拣功能新增

        /// <summary>
        /// 分拣订单排序
        /// </summary>
        public void SetBillOrderSort()
        {
            // Opens the sort settings and disposes the presenter afterwards. The grid is not
            // refreshed here.
            BillOrderSortSettingPresenter.Start();
            BillOrderSortSettingPresenter.Dispose();
        }

        /// <summary>
        /// 分拣订单合并
        /// </summary>
        public void SetBillOrderUnite()
        {
            // The merge-settings dialog's result is not read. Any saved setting takes effect on
            // the next search.
            SetBillOrderUnitView unitView = new SetBillOrderUnitView();
            unitView.InitView();
            unitView.ShowDialog();
        }

        public void PrintDelivery(IList<Bill_order> selectedOrders)
        {
            OrdersPrintPresenter.StartDeliveryView(selectedOrders);
        }

        public void PrintLogistics(IList<Bill_order> selectedOrders)
        {
            // When no print settings exist, the settings presenter opens first. The settings are
            // then read again. If they are still missing, nothing prints. Otherwise
            // Usemultiprinter chooses between the multi-printer view and the single-printer view.
            Bill_printSet printSetOption = _printSetService.GetPrintSet();
            if (printSetOption == null)
            {
                PrintSetPresenter.Start();
            }
            printSetOption = _printSetService.GetPrintSet();
            if (printSetOption != null)
            {
                if (printSetOption.Usemultiprinter)
                {
                    OrdersPrintPresenter.StartLogisticsPluralityView(selectedOrders);
                }
                else
                {
                    OrdersPrintPresenter.StartLogisticsSingleView(selectedOrders);
                }
            }
        }

        public void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders)
        {
            // Same settings check as PrintLogistics, but it opens the combined delivery and
            // logistics print views.
            Bill_printSet printSetOption = _printSetService.GetPrintSet();
            if (printSetOption == null)
            {
                PrintSetPresenter.Start();
            }
            printSetOption = _printSetService.GetPrintSet();
            if (printSetOption != null)
            {
                if (printSetOption.Usemultiprinter)
                {
                    OrdersPrintPresenter.StartDeliveryAndLogisticsPluralityView(selectedOrders);
                }
                else
                {
                    OrdersPrintPresenter.StartDeliveryAndLogisticsSingleView(selectedOrders);
                }
            }
        }

        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, out string message)
        {
            // Pass-through to the service, which returns the delivery tracking details for one
            // logistics number. Errors come back through the out message.
            return _orderListService.GetPackageDeliveryInfo(logistisctNo, shipCompanyId, out message);
        }

        public void ShowOutletsSearchPage(string address, int companyId)
        {
            // Base search URL from system config, with a built-in default. The address is
            // URL-encoded as a query value. The courier code is appended only when the company id
            // resolves to a ship company.
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "OutletsSearch",
                                                            "http://www.kuaidi100.com/network.jsp");
            url = url + "?searchText=" + System.Web.HttpUtility.UrlEncode(address);
            Sys_shipCompany shipCompanyByIsvCode = ToolServer.BaseData.GetShipCompanyById(companyId);
            if (shipCompanyByIsvCode != null)
            {
                url = url + "&company=" + shipCompanyByIsvCode.Kd100CompanyId;
            }
            if (!String.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        public void ShowDefaultProvince()
        {
            // Shows the default province view, whose data is separate from the province string
            // that ShowHighSearchView saves to user config.
            DefaultProvincePresenter.ShowView();
        }

        #endregion

        #region 提供给其他程序使用的接口
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            // Public lookup by id list for other programs. It passes straight through to the
            // service.
            return _orderListService.GetOrderListByIds(ids);
        }
        #endregion

        #region 打印

        /// <summary>
        /// 拆分打印
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void PrintSplitLogistics(IList<Bill_order> selectedOrders)
        {
            // Opens print settings when none exist. The split single view is then started whether
            // or not settings exist afterwards, because the settings are not read a second time.
            Bill_printSet printSetOption = _printSetService.GetPrintSet();
            if (printSetOption == null)
            {
                PrintSetPresenter.Start();
            }
            OrdersPrintPresenter.StartSplitLogisticsSingleView(selectedOrders);
        }
        #endregion

        #region 电子面单
        public void ShowLogisticsNoCount(int sysId)
        {
            // Passes the caller's system id to the count presenter unchanged.
            LogisticsNoCountPresenter.Start(sysId);
        }

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            // Pass-through to the service for one order's logistics-number count record.
            return _orderListService.GetLogisticsNoCountByOrderCode(orderCode);
        }

        /// <summary>
        /// 传递成功校验
        /// </summary>
        public void ShowExperessTransferSet()
        {
            ExpressTransferSetPresenter.Start();
        }

        /// <summary>
        /// 顺丰校验短信
        /// </summary>
        public void ShowSFSet()
        {
            AddDzmdInfoPresenter.Start();
        }

        /// <summary>
        /// 电子面单账号
        /// </summary>
        public void ShowWaybillCount()
        {
            // Starts the waybill account presenter with a fixed argument.
            WaybillCountPresenter.Start(11);
        }

        public string CreateBSOrder(IList<int> orderIdList)
        {
            // Delegates to the print presenter and returns its string result unchanged.
            return OrdersPrintPresenter.CreateBSOrder(orderIdList);
        }
        #endregion

    }
}
