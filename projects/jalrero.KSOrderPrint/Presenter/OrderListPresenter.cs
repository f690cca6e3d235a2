/*
 * Drives the order list screen. It builds the combined list-and-detail view, fills the filter
 * combo boxes from fixed option lists and service lookups, runs searches through IOrderListService
 * and pushes the results into the grid. Most user actions go to sub-presenters that are resolved
 * lazily through ObjectGetter and cached in fields. Afterwards the grid is refreshed either for
 * the affected rows (BatchEditRefresh) or by rerunning the search (SearchData). The inner view
 * reference _orderListView is only set by the View property, so Start must run before any method
 * that touches the grid. Several service calls run inside ExcuteUseProgessBar, which calls back
 * into private params object[] adapters, and print logging is handed to a background thread.
 */
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using IPrintSetPresenter = jalrero.KSOrderPrint.IPresenter.IPrintSetPresenter;
using IInvoiceTemplateManagePresenter = Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.DbEntity.Enum;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace jalrero.KSOrderPrint.Presenter
{
    /// <summary>
    /// Views are handed this instance through their OrderListPresenter property: the outer and
    /// inner views in View and Start, and the district dialog in SettingLocationCity.
    /// </summary>
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        /// <summary>
        /// The three services arrive through the constructor and are readonly. Every other
        /// collaborator is created on first use, either by a lazy property or, for the two views,
        /// by the View property.
        /// </summary>
        private readonly IOrderListService _orderListService;
        private readonly IPrintSetService _printSetService;
        private readonly IColumnShowsSetService _columnShowsSetService;
        /// <summary>
        /// _orderListAndDetailView is the outer view, and _orderListView is the list part fetched
        /// from it on each read of View. Methods that call _orderListView assume View has been read
        /// at least once; Start does this through View.ShowView. Until then the field is null and
        /// any call on it throws a NullReferenceException.
        /// </summary>
        private OrderListAndDetailView _orderListAndDetailView;
        private OrderListView _orderListView;
        private IBillOrderExpressCheckPresenter _billOrderExpressCheckPresenter;
        private IBillOrderExpressSearchPresenter _billOrderExpressSearchPresenter;
        public OrderListPresenter(IOrderListService orderListService,
            IPrintSetService printSetService, IColumnShowsSetService columnShowsSetService)
        {
            _orderListService = orderListService;
            _printSetService = printSetService;
            _columnShowsSetService = columnShowsSetService;
        }
        /// <summary>
        /// Written only by SettingLocationCity and read by GetAllCityByProvinceId and
        /// GetAllDistrictByCityId. The city and district lookups therefore use whatever id that
        /// method last stored, and 0 before it has run.
        /// </summary>
        private int _sysId;
        /// <summary>
        /// 加密以及解密订单信息
        /// </summary>
        private IEncryptAndDecryptDataPresenter _encryptAndDecryptDataPresenter;
        /// <summary>
        /// The presenter properties below all use the same lazy pattern. The first read asks
        /// ObjectGetter.GetPresenter for an instance and stores it, and later reads return that
        /// same instance. State set on a sub-presenter, such as
        /// ExportOrderPresenter.ExportOrderIdList, therefore stays on it between calls.
        /// </summary>
        public IEncryptAndDecryptDataPresenter EncryptAndDecryptDataPresenter
        {
            get
            {
                if (_encryptAndDecryptDataPresenter == null)
                {
                    _encryptAndDecryptDataPresenter = ObjectGetter.GetPresenter<IEncryptAndDecryptDataPresenter>();
                }
                return _encryptAndDecryptDataPresenter;
            }
        }
        /// <summary>
        /// Backing fields for lazily resolved presenters. Each stays null until its property is
        /// first read and then keeps the resolved instance for the life of this presenter.
        /// </summary>
        private IBatchDeleteOrderPresenter _batchDeleteOrderPresenter;
        private IBatchEditPrintInfoPresenter _batchEditPrintInfoPresenter;
        private IBuyerMessagePresenter _buyerMessagePresenter;
        private IBatchEditSalerInfoPresenter _batchEditSalerInfoPresenter;
        private IBatchEditSellerNotePresenter _batchEditSellerNotePresenter;
        private IBatchSendItemPresenter _batchSendItemPresenter;
        private IBatchTradeRatePresenter _batchTradeRatePresenter;
        private IDownloadOfOrderDetailPresenter _downloadOfOrderDetailPresenter;
        private IExportOrderPresenter _exportOrderPresenter;
        private IPrintSetPresenter _printSetPresenter;
        private IBillOfLoadingPresenter _billOfLoadingPresenter;
        private IBillOrderSortSettingPresenter _billOrderSortSettingPresenter;
        private IZhuzhuExpresCheckPresenter _zhuzhuExpressCheckPresenter;
        /// <summary>
        /// Passed along only by OnStartZhuzhuExpressCheck. The query overload of the same
        /// presenter's Start, used in OnStartZhuzhuExpressQurey, is called without it.
        /// </summary>
        private string _appId = "YOUR_APP_ID";
        private IDistrictScreeningPresenter _districtScreeningPresenter;
        /// <summary>
        /// 区域筛选的Presenter
        /// </summary>
        public IDistrictScreeningPresenter DistrictScreeningPresenter
        {
            get
            {
                if (_districtScreeningPresenter == null)
                {
                    _districtScreeningPresenter = ObjectGetter.GetPresenter<IDistrictScreeningPresenter>();
                }
                return _districtScreeningPresenter;
            }
        }
        private IWayBillCodeSharePresenter _wayBillCodeSharePresenter;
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
        private IEditMerchantCodePresenter _editMerchantCodePresenter;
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
        private IKdnServiceSetPresenter _KdnServiceSetPresenter;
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
        private ILogisticsNoCountPresenter _logisticsNoCountPresenter;
        /// <summary>
        /// 电子面单统计的Presenter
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

        private IWaybillCountPresenter _waybillCountPresenter;
        /// <summary>
        /// 电子面单统计的Presenter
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
        /// 配置丰桥密钥信息的Presenter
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
        /// 快递转单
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
        private IPreferentialPresenter _preferentialPresenter;
        /// <summary>
        /// 优惠券的Presenter属性
        /// </summary>
        public IPreferentialPresenter PreferentialPresenter
        {
            get
            {
                if (_preferentialPresenter == null)
                {
                    _preferentialPresenter = ObjectGetter.GetPresenter<IPreferentialPresenter>();
                }
                return _preferentialPresenter;
            }
        }

        /// <summary>
        /// This caches a view created directly with new, not a presenter from ObjectGetter.
        /// GetNewDzmdCode and GetNewAlphaDzmdCode both reuse this one instance: each call runs
        /// Start with the error text and then ShowDialog.
        /// </summary>
        private ShowLogisticsNoRecordView _showLogisticsNoRecordView;
        /// <summary>
        /// 显示获取电子面单记录页面的View的属性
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

        private IShipTemplateManagePresenter _shipTemplateManagePresenter;
        private IDefaultProvincePresenter _defaultProvincePresenter;
        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;
        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        private IModifyKdInfoPresenter _modifyKdInfoPresenter;
        /// <summary>
        /// 发货列表视图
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
        /// Settable, like DefaultProvincePresenter and DzmdShipTemplatePresenter, so an instance
        /// can be assigned in place of the one ObjectGetter would supply. A non-null assignment is
        /// returned as is by later reads.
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
        private ITooltipTextPresenter _tooltipTextPresenter;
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

        public IZhuzhuExpresCheckPresenter ZhuzhuExpresCheckPresenter
        {
            get
            {
                if (_zhuzhuExpressCheckPresenter == null)
                {
                    _zhuzhuExpressCheckPresenter = ObjectGetter.GetPresenter<IZhuzhuExpresCheckPresenter>();
                }
                return _zhuzhuExpressCheckPresenter;
            }
        }


        private IOrdersPrintPresenter _ordersPrintPresenter;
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

        private IManageShortTitlePresenter _ManageShortTitlePresenter;
        private IColumnShowsSetPresenter _ColumnShowsSetPresenter;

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

        private IManageDeleveryPresenter _manageDeleveryPresenter;
        private IBatchDeleteOrderListPresenter _batchDeleteOrderListPresenter;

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
        

        /// <summary>
        /// 启动发货列表
        /// </summary>
        public void Start()
        {
            // The purge of orders from deleted shops runs before the view is built. Its result is
            // read synchronously through the progress-bar wrapper, so the screen is set up only
            // after DelOrder has returned.
            DeleteOrder();
            // Reading View here is what sets _orderListView, so every Init call below depends on
            // this line running first.
            View.ShowView();
            _orderListView.InitcmbDistrictScreening(DistrictScreeningPresenter.GetAllDistrictScreening());
            _orderListView.InitcmbShop(_orderListService.GetShop());
            // The main filter uses the fixed-string list from GetOrderStates. The high search
            // dialog uses the enum-based GetHighSearchOrderStates instead.
            _orderListView.InitcmbOrderState(GetOrderStates());
            _orderListView.InitcmbSorting();
            _orderListView.InitcmbUnite();
            _orderListView.InitcmbSearchCondition();
            _orderListView.InitcmbExpressCompany(_orderListService.GetAllExpressCompany());
            _orderListView.InitcmbPrintState(GetAllPrintState());
            _orderListView.InitcmbOrderTime(GetAllOrderDayList());
            _orderListView.InitcmbEvolateImage();
            // Initial filter values. orderState 3 matches the '待发货订单' entry of GetOrderStates,
            // printState -1 the '全部打印状态' entry of GetAllPrintState, and orderTimeValue -1 the
            // '所有下单时间' entry of GetAllOrderDayList. unite -1 is the value that
            // SearchColumnsAndData treats as not chosen; it can lead to the merge prompt when
            // KSIsUnite is off.
            OrderListSearchConditionEntity searchEntiy = new OrderListSearchConditionEntity()
            {
                shopId = 0,
                orderState = 3,
                printState = -1,
                keyWord = "",
                orderTimeValue = -1,
                sortingStyle = 0,
                unite = -1,
                combinationSort = "0",
                shipCompanyId=-1
            };
            _orderListView.SearchData(searchEntiy);
            _orderListView.sortingByShop();
            _orderListView.ShowTooltip();
            _orderListView.OnStartPreferetialView(20);
            _orderListView.OrderListPresenter = this;
        }
        /// <summary>
        /// 销毁视图
        /// </summary>
        public void Dispose()
        {
            // Detaches the outer view from its parent container before disposing it, then clears
            // the field. A later read of View then builds a new view instead of returning the
            // disposed control.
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
            // Fetches the order and its products by internal id and passes the combined entity to
            // the list view's detail panel.
            var orderDetailEntity = _orderListService.GetOrderDetailInfoByOrderId(orderId);
            _orderListView.LoadOrderAndProductDetails(orderDetailEntity);
        }
        /// <summary>
        /// 保存订单详情
        /// </summary>
        /// <param name="billOrder"></param>
        public bool  SaveOrderDetail(Bill_order billOrder)
        {
            // The saved order returned by the service replaces the argument, so the remark
            // comparison below uses the stored value. The remark is sent through
            // BatchEditSellerNotePresenter.UploadRemark when it differs from the remark on the
            // view's previously loaded order, or when the view has no previous order, and that
            // call's result is returned. Example: previous remark 'gift' and saved 'gift' returns
            // true without an upload; saved 'urgent' uploads and returns UploadRemark's result.
            billOrder = _orderListService.SaveOrderDetail(billOrder);
            if (_orderListView.getPreOrderEntity() != null)
            {
               if(_orderListView.getPreOrderEntity().billOrder.Orderremark != billOrder.Orderremark)
               {
                   return BatchEditSellerNotePresenter.UploadRemark(billOrder);
               }
            }
            else
            {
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
        /// <summary>
        /// 保存商品简称
        /// </summary>
        /// <param name="orderProductShrtName"></param>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _orderListService.SaveProductShortName(orderProductShrtName);
        }
        /// <summary>
        /// 保存商品详情
        /// </summary>
        /// <param name="product"></param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            _orderListService.SaveProductDetail(product);
        }
        /// <summary>
        /// 加载订单列表
        /// </summary>
        /// <param name="searchEntity"></param>
        public void SearchColumnsAndData(OrderListSearchConditionEntity searchEntity)
        {
            Dictionary<string, string> dicUnite = new Dictionary<string, string>();
            OrderGridColumnAndDataEntity entity = new OrderGridColumnAndDataEntity();
            // KSIsUnite is a per-user setting read as a boolean. When it is true, unite values -1
            // and 0 skip the merge pre-check, and only an explicit unite of 1 runs it.
            bool IsUnite = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "KSUnite", "KSIsUnite", ""));
            // The merge pre-check loads the shop's mergeable orders under a progress bar. When
            // there are two or more, it groups them by receiver and passes the groups to the view.
            // entity.Unite becomes true for unite 1, or for unite -1 when the user accepts the
            // prompt. The prompt is skipped when the KSUniteShow setting is true. With unite 0 the
            // groups are still shown, but Unite stays false.
            if (searchEntity.unite == 1 || ((searchEntity.unite == -1 || searchEntity.unite == 0) && !IsUnite))
            {
                entity = ExcuteUseProgessBar.Excute("分拣合并订单", SearchUniteBillOrderList, searchEntity.shopId) as OrderGridColumnAndDataEntity;
                var billorderlist = entity.billOrderList;
                if (billorderlist != null && billorderlist.Count > 1)
                {
                    if (searchEntity.unite == -1)
                    {
                        if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "KSUniteShow", "KSUniteShow", "")))
                        {
                            if (ShowUniteMessage(DataConvert.ToString("待发货订单中存在可合并订单，是否优先处理？"), true) == DialogResult.OK)
                            {
                                entity.Unite = true;
                            }
                        }
                    }
                    else if (searchEntity.unite == 1)
                    {
                        entity.Unite = true;
                    }
                    dicUnite = GetUniteBillorderList(billorderlist);
                    entity.dicUnite = dicUnite;
                    _orderListView.SetUniteView(entity.dicUnite, entity.Unite);
                }
            }
            // A normal search replaces the merge entity unless merge mode was switched on or
            // explicitly requested. Example: unite -1, three mergeable orders and the prompt
            // declined leaves Unite false, so the full list loads after SetUniteView has already
            // received the groups. With unite 1 and only one mergeable order, no full search runs
            // and the grid shows the merge query's columns and rows.
            if (!entity.Unite && searchEntity.unite != 1)
            {
                entity = ExcuteUseProgessBar.Excute("查询", SearchColumnsAndData, searchEntity) as OrderGridColumnAndDataEntity;
            }
            // Both grid calls use whichever entity came out of the branches above: either the
            // merge query result or the full search result.
            _orderListView.LoadOrderListGridColumns(entity.billGridColumnList, entity.billColumnList);
            _orderListView.LoadOrderListGridData(entity.billOrderList);
        }
        /// <summary>
        /// Adapter for ExcuteUseProgessBar, which passes its extra argument through a params
        /// object[]. Element 0 must be the search entity; any other type becomes null through the
        /// as cast.
        /// </summary>
        private object SearchColumnsAndData(params object[] parms)
        {
            var searchEntity = parms[0] as OrderListSearchConditionEntity;
            return _orderListService.GetOrderListColumnAndData(searchEntity);
        }
        /// <summary>
        /// Same adapter shape. Element 0 is the shop id, converted with DataConvert.ToInt before
        /// the mergeable orders are queried.
        /// </summary>
        private object SearchUniteBillOrderList(params object[] parms)
        {
            return _orderListService.GetUniteBillorderList(DataConvert.ToInt(parms[0]));
        }
        /// <summary>
        /// 查询总页数
        /// </summary>
        /// <param name="searchEntity"></param>
        /// <returns></returns>
        public int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount)
        {
            return _orderListService.GetTotalPageCount(searchEntity, out orderCount);
        }
        /// <summary>
        /// 设置订单的所在地区
        /// </summary>
        public void SettingLocationCity(int sysId)
        {
            sysId = 1;
            _sysId = sysId;
            // The dialog is given this presenter and a province list loaded for the stored id. On
            // OK the chosen location text and district id are copied into the list view and the
            // dialog is closed. On any other result nothing is applied.
            var distinctSettingView = new DistinctSettingView();
            distinctSettingView.OrderListPresenter = this;
            distinctSettingView.LoadProvince(_orderListService.GetProvince(sysId));
            if (distinctSettingView.ShowDialog() == DialogResult.OK)
            {
                _orderListView.SettingDistinct(distinctSettingView._locationCity, distinctSettingView._distinctId);
                distinctSettingView.Close();
            }
        }
        public void DeleteOrder()
        {
            // The method group resolves to the params object[] overload below, which Excute runs
            // under the progress bar with null as its argument.
            ExcuteUseProgessBar.Excute("删除已删除网店订单", DeleteOrder, null);
        }
        public object DeleteOrder(params object[] parms)
        {
            // The object return fits the delegate shape Excute expects. It is always true,
            // whatever DelOrder did.
            _orderListService.DelOrder();
            return true;
        }

        public IList<Bean> GetAllCityByProvinceId(int provinceId)
        {
            return _orderListService.GetAllCityByProvinceId(_sysId,provinceId);
        }

        public IList<Bean> GetAllDistrictByCityId(int cityId)
        {
            return _orderListService.GetAllDistrictByCityId(_sysId, cityId);
        }

        public void FollowLogistisc()
        {
            // Opens the configured help address in the default browser. When the system config has
            // no value, the empty default makes the method do nothing.
            string url = ConfigData.GetSysConfig("AppConfig", "Help", "LogisticsFollowing", "");
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        #region 高级搜索

        /// <summary>
        /// 高级搜索视图
        /// </summary>
        public void ShowHighSearchView()
        {
            // The three print-state combos each get their own copy of the three-entry
            // GetPrintState list, and the three time combos their own GetAllDayList, because each
            // call builds a new list.
            var highSearchView = new HighSearchView();
            highSearchView.InitcmbShop(GetAllShopWithImage());
            highSearchView.InitcmbOrderState(GetHighSearchOrderStates());
            highSearchView.InitcmbExpressPrintState(GetPrintState());
            highSearchView.InitcmbSendPrintState(GetPrintState());
            highSearchView.InitcmbBillOfLoading(GetPrintState());
            highSearchView.InitcmbOrderTime(GetAllDayList());
            highSearchView.InitcmbPayTime(GetAllDayList());
            highSearchView.InitcmbSendGoodsTime(GetAllDayList());
            highSearchView.InitCmbPrintTime();
         
            if (highSearchView.ShowDialog() == DialogResult.OK)
            {
                OrderListHighSearchConditionEntity search = highSearchView.GetAllCondition();
                // Chosen provinces move to the end of the KSDefaultProvince user setting. Each
                // selected name is removed from the stored text, leftover separators are
                // collapsed, and the selection is appended after ';'. Example: stored ';A,B' with
                // selection 'A' becomes ';,B', then ';B', then ';B;A'. Replace works on
                // substrings, so every occurrence of the name's text is removed.
                if (!string.IsNullOrEmpty(search.Province))
                {
                    string config = ConfigData.GetUserConfig("AppConfig", "KSDefaultProvince", "KSDefaultProvince", "");
                    foreach (var item in search.Province.Split(','))
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            config = config.Replace(item, "");
                            config = config.Replace(",,", ",");
                            config = config.Replace(";,", ";");
                            config = config.Replace(";;", ";");
                        }
                    }
                    config = config + ";" + search.Province;
                    ConfigData.SetUserConfig("AppConfig", "KSDefaultProvince", "KSDefaultProvince", config);
                }
                // High-search results go straight into the grid through the service's
                // high-condition query. The dialog is closed only after that, and a cancelled
                // dialog changes nothing.
                var orderWithProductEntities = _orderListService.GetOrderListColumnAndDataByHighCondition(search);
                _orderListView.LoadOrderListGridData(orderWithProductEntities);
                highSearchView.Close();
            }
        }
        #endregion

        #region 批次打印并校验
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _orderListService.GetOrdersByPageCondition(printTime, printIndex);
        }
        /// <summary>
        /// Builds one entry per order whose PrintBatchTime is set; the label is the time plus '
        /// 已打印' and the value is the raw time. Entries are not deduplicated, so two orders from one
        /// batch give two identical entries. Which orders GetOrdersByState returns is decided by
        /// the service.
        /// </summary>
        public IList<Bean> GetPrintBatchTimes()
        {
            IList<Bean> times = new List<Bean>();
            var orders = _orderListService.GetOrdersByState();
            if (orders != null && orders.Count() > 0)
            {
                foreach (var item in orders)
                {
                    if (!string.IsNullOrEmpty(item.PrintBatchTime))
                    {
                        Bean time = new Bean();
                        time.Name = item.PrintBatchTime + " 已打印";
                        time.Value = item.PrintBatchTime;
                        times.Add(time);
                    }
                }
            }
            return times;
        }
        public void MissedOrderSearchView()
        {
            var missedOrderView = new MissedOrderView();
            missedOrderView.InitalView(GetPrintBatchTimes());
            if (missedOrderView.ShowDialog() == DialogResult.OK)
            {
                string printTime = string.Empty;
                string printIndex = string.Empty;
                var orderListSearchConditionEntity = missedOrderView.GetAllCondition();
                if (orderListSearchConditionEntity != null)
                {
                    // A printIndex containing both ',' and '-' makes the method return at once,
                    // without querying and without closing the dialog. An index with only one of
                    // them, or neither, goes to the service as typed. A null condition queries
                    // with two empty strings.
                    if (orderListSearchConditionEntity.printIndex.Contains(",") && orderListSearchConditionEntity.printIndex.Contains("-"))
                    {
                        return;
                    }
                    printTime = orderListSearchConditionEntity.printTime;
                    printIndex = orderListSearchConditionEntity.printIndex;
                }
                var orderWithProductEntities = _orderListService.GetOrdersByPageCondition(printTime, printIndex);
                _orderListView.LoadOrderListGridData(orderWithProductEntities);
                missedOrderView.Close();
            }
        }
        #endregion

        /// <summary>
        /// The id list is stored on the cached export presenter before Start, so Start sees this
        /// call's ids. The same instance keeps them afterwards.
        /// </summary>
        public void ShowExportView(IList<int> exportOrderIdList)
        {
            ExportOrderPresenter.ExportOrderIdList = exportOrderIdList;
            ExportOrderPresenter.Start();
        }
      
        /// <summary>
        /// 获取所有的订单状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetHighSearchOrderStates()
        {
            // Labels come from OrderStateGetter for each enum value, except 交易失败, shown as '订单失败',
            // and 售后中, shown as '售后订单'. Values are the enum integers as strings, with '-1' for the
            // all-states entry.
            IList<Bean> orderStates = new List<Bean>();
            var orderState = new Bean();
            orderState.Name = "全部订单状态";
            orderState.Value = "-1";
            orderStates.Add(orderState);
            var orderState10 = new Bean();
            orderState10.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.未知);
            orderState10.Value = ((int)OrderStateEnum.未知).ToString();
            orderStates.Add(orderState10);
            var orderState30 = new Bean();
            orderState30.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.未付款);
            orderState30.Value = ((int)OrderStateEnum.未付款).ToString();
            orderStates.Add(orderState30);
            var orderState40 = new Bean();
            orderState40.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.已付款);
            orderState40.Value = ((int)OrderStateEnum.已付款).ToString();
            orderStates.Add(orderState40);
            var orderState50 = new Bean();
            orderState50.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.已发货);
            orderState50.Value = ((int)OrderStateEnum.已发货).ToString();
            orderStates.Add(orderState50);
            var orderState70 = new Bean();
            orderState70.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.已完成);
            orderState70.Value = ((int)OrderStateEnum.已完成).ToString();
            orderStates.Add(orderState70);
            var orderState80 = new Bean();
            orderState80.Name = "订单失败";
            orderState80.Value = ((int)OrderStateEnum.交易失败).ToString();
            orderStates.Add(orderState80);
            orderStates.Add(new Bean { Name = "售后订单", Value = ((int)OrderStateEnum.售后中).ToString() });
            return orderStates;
        }
        /// <summary>
        /// 获取所有的订单状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetOrderStates()
        {
            // Unlike GetHighSearchOrderStates, these values are fixed strings, not enum values:
            // '-1' for all, then '2' to '8' in ascending order. Start's default orderState 3
            // selects '待发货订单' from this list.
            IList<Bean> orderStates = new List<Bean>();
            var orderState = new Bean();
            orderState.Name = "所有订单";
            orderState.Value = "-1";
            orderStates.Add(orderState);
            var orderState30 = new Bean();
            orderState30.Name = "待付款订单";
            orderState30.Value = "2";
            orderStates.Add(orderState30);
            var orderState40 = new Bean();
            orderState40.Name = "待发货订单";
            orderState40.Value = "3";
            orderStates.Add(orderState40);
            var orderState50 = new Bean();
            orderState50.Name = "待签收订单";
            orderState50.Value = "4";
            orderStates.Add(orderState50);
            var orderState70 = new Bean();
            orderState70.Name = "已签收订单";
            orderState70.Value = "5";
            orderStates.Add(orderState70);
            var orderState80 = new Bean();
            orderState80.Name = "交易成功";
            orderState80.Value = "6";
            orderStates.Add(orderState80);
            orderStates.Add(new Bean { Name = "售后订单", Value = "7" });
            var orderState90 = new Bean();
            orderState90.Name = "订单失败";
            orderState90.Value = "8";
            orderStates.Add(orderState90);
            return orderStates;
        }

        /// <summary>
        /// 获取打印状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetPrintState()
        {
            // Three entries from PrintStateEnum (全部, 未打印, 已打印), each labelled by PrintStateGetter
            // and valued with the enum integer. ShowHighSearchView uses this list for its express,
            // delivery and bill-of-loading combos.
            IList<Bean> orderStates = new List<Bean>();
            var orderState = new Bean();
            orderState.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.全部);
            orderState.Value = ((int)PrintStateEnum.全部).ToString();
            orderStates.Add(orderState);
            var out_sid = new Bean();
            out_sid.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.未打印);
            out_sid.Value = ((int)PrintStateEnum.未打印).ToString();
            orderStates.Add(out_sid);
            var orderState1 = new Bean();
            orderState1.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.已打印);
            orderState1.Value = ((int)PrintStateEnum.已打印).ToString();
            orderStates.Add(orderState1);
            return orderStates;
        }

        /// <summary>
        /// 获取所有的打印状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllPrintState()
        {
            // Print-state options for the main filter, as the labels state: '-1' all, '0' neither
            // slip printed, '1' only the express slip, '2' only the delivery slip, and '3' both.
            IList<Bean> printStates = new List<Bean>();
            var printState = new Bean();
            printState.Name = "全部打印状态";
            printState.Value = "-1";
            printStates.Add(printState);
            var printState1 = new Bean();
            printState1.Name = "快递/发货单都未打印";
            printState1.Value = "0";
            printStates.Add(printState1);
            var printState2 = new Bean();
            printState2.Name = "仅快递单已打印";
            printState2.Value = "1";
            printStates.Add(printState2);
            var printState3 = new Bean();
            printState3.Name = "仅发货单已打印";
            printState3.Value = "2";
            printStates.Add(printState3);
            var printState4 = new Bean();
            printState4.Name = "都已打印";
            printState4.Value = "3";
            printStates.Add(printState4);
            return printStates;
        }

        /// <summary>
        /// 获取所有卖家备注颜色
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllRemarkColors()
        {
            // Remark colour options in the order 全部 and then six colours. Each name comes from
            // RemarkColorGetter, and each value is the RemarkColorEnum integer as a string.
            IList<Bean> remarkColors = new List<Bean>();
            var remarkColor = new Bean();
            remarkColor.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.全部);
            remarkColor.Value = ((int)RemarkColorEnum.全部).ToString();
            remarkColors.Add(remarkColor);
            var remarkColor1 = new Bean();
            remarkColor1.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.灰色);
            remarkColor1.Value = ((int)RemarkColorEnum.灰色).ToString();
            remarkColors.Add(remarkColor1);
            var remarkColor2 = new Bean();
            remarkColor2.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.红色);
            remarkColor2.Value = ((int)RemarkColorEnum.红色).ToString();
            remarkColors.Add(remarkColor2);
            var remarkColor3 = new Bean();
            remarkColor3.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.黄色);
            remarkColor3.Value = ((int)RemarkColorEnum.黄色).ToString();
            remarkColors.Add(remarkColor3);
            var remarkColor4 = new Bean();
            remarkColor4.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.绿色);
            remarkColor4.Value = ((int)RemarkColorEnum.绿色).ToString();
            remarkColors.Add(remarkColor4);
            var remarkColor5 = new Bean();
            remarkColor5.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.蓝色);
            remarkColor5.Value = ((int)RemarkColorEnum.蓝色).ToString();
            remarkColors.Add(remarkColor5);
            var remarkColor6 = new Bean();
            remarkColor6.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.紫色);
            remarkColor6.Value = ((int)RemarkColorEnum.紫色).ToString();
            remarkColors.Add(remarkColor6);
            return remarkColors;
        }
        /// <summary>
        /// 获取所有交易类型
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllPayType()
        {
            // '-1' is the all-types entry. The four pay types take labels from
            // PayTypeGetter.GetOrderStateByEnum and values from PayTypeEnum.
            IList<Bean> payTypes = new List<Bean>();
            var payType = new Bean();
            payType.Name = "全部交易类型";
            payType.Value = "-1";
            payTypes.Add(payType);
            var payType1 = new Bean();
            payType1.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.担保);
            payType1.Value = ((int)PayTypeEnum.担保).ToString();
            payTypes.Add(payType1);
            var payType2 = new Bean();
            payType2.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.即时);
            payType2.Value = ((int)PayTypeEnum.即时).ToString();
            payTypes.Add(payType2);
            var payType3 = new Bean();
            payType3.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.货到付款);
            payType3.Value = ((int)PayTypeEnum.货到付款).ToString();
            payTypes.Add(payType3);
            var payType4 = new Bean();
            payType4.Name =PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.白条);
            payType4.Value = ((int)PayTypeEnum.白条).ToString();
            payTypes.Add(payType4);
            return payTypes;
        }
        /// <summary>
        /// 获取所有退款状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllRefundSate()
        {
            // The all-states entry here is '-2', unlike the '-1' used by the other option lists.
            // The ten refund states follow, with labels from RefundStateGetter and enum-integer
            // values.
            IList<Bean> refundSates = new List<Bean>();
            var refundSate = new Bean();
            refundSate.Name = "全部状态";
            refundSate.Value = "-2";
            refundSates.Add(refundSate);
            var refundSate1 = new Bean();
            refundSate1.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.未知);
            refundSate1.Value = ((int)RefundStateEnum.未知).ToString();
            refundSates.Add(refundSate1);
            var refundSate2 = new Bean();
            refundSate2.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.商品未寄出);
            refundSate2.Value = ((int)RefundStateEnum.商品未寄出).ToString();
            refundSates.Add(refundSate2);
            var refundSate3 = new Bean();
            refundSate3.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.商品已寄出);
            refundSate3.Value = ((int)RefundStateEnum.商品已寄出).ToString();
            refundSates.Add(refundSate3);
            var refundSate4 = new Bean();
            refundSate4.Name =RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.卖家拒绝收货);
            refundSate4.Value = ((int)RefundStateEnum.卖家拒绝收货).ToString();
            refundSates.Add(refundSate4);
            var refundSate5 = new Bean();
            refundSate5.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.退货关闭);
            refundSate5.Value = ((int)RefundStateEnum.退货关闭).ToString();
            refundSates.Add(refundSate5);
            var refundSate6 = new Bean();
            refundSate6.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.退货成功);
            refundSate6.Value = ((int)RefundStateEnum.退货成功).ToString();
            refundSates.Add(refundSate6);
            var refundSate7 = new Bean();
            refundSate7.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.退款成功);
            refundSate7.Value = ((int)RefundStateEnum.退款成功).ToString();
            refundSates.Add(refundSate7);
            var refundSate8 = new Bean();
            refundSate8.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.退款关闭);
            refundSate8.Value = ((int)RefundStateEnum.退款关闭).ToString();
            refundSates.Add(refundSate8);
            var refundSate9 = new Bean();
            refundSate9.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.已经退款);
            refundSate9.Value = ((int)RefundStateEnum.已经退款).ToString();
            refundSates.Add(refundSate9);
            var refundSate10 = new Bean();
            refundSate10.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.退款中);
            refundSate10.Value = ((int)RefundStateEnum.退款中).ToString();
            refundSates.Add(refundSate10);
            return refundSates;
        }
        /// <summary>
        /// 获取所有评价状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllEvaluateState()
        {
            // Following the labels, '1' is evaluated, '0' not evaluated and '-1' all.
            IList<Bean> evaluateStates = new List<Bean>();
            var evaluateState = new Bean();
            evaluateState.Name = "全部状态";
            evaluateState.Value = "-1";
            evaluateStates.Add(evaluateState);
            var evaluateState1 = new Bean();
            evaluateState1.Name = "已评价";
            evaluateState1.Value = "1";
            evaluateStates.Add(evaluateState1);
            var evaluateState2 = new Bean();
            evaluateState2.Name = "未评价";
            evaluateState2.Value = "0";
            evaluateStates.Add(evaluateState2);
            return evaluateStates;
        }


        private IList<Bean> GetAllDayList()
        {
            // Values are the day spans as strings: 1, 3, 7 and 15, then 30 for one month and 90
            // for three months. '-1' is the unselected entry.
            IList<Bean> dayList = new List<Bean>();
            var bean = new Bean();
            bean.Name = "未选择";
            bean.Value = "-1";
            dayList.Add(bean);
            var bean1 = new Bean();
            bean1.Name = "近1天";
            bean1.Value = "1";
            dayList.Add(bean1);
            var bean2 = new Bean();
            bean2.Name = "近3天";
            bean2.Value = "3";
            dayList.Add(bean2);
            var bean3 = new Bean();
            bean3.Name = "近7天";
            bean3.Value = "7";
            dayList.Add(bean3);
            var bean4 = new Bean();
            bean4.Name = "近15天";
            bean4.Value = "15";
            dayList.Add(bean4);
            var bean5 = new Bean();
            bean5.Name = "近1月";
            bean5.Value = "30";
            dayList.Add(bean5);
            var bean6 = new Bean();
            bean6.Name = "近3月";
            bean6.Value = "90";
            dayList.Add(bean6);
            return dayList;
        }

        private IList<Bean> GetAllOrderDayList()
        {
            // Puts two groups in one combo. Order-time entries sit under '-1' with values 1, 3, 7
            // and 15; payment-time entries sit under '-2' with values 2, 6, 14 and 30. Every value
            // in the list is therefore distinct. Leading spaces in the labels indent the
            // sub-entries under their group heading.
            IList<Bean> dayList = new List<Bean>();
            var bean = new Bean();
            bean.Name = "所有下单时间";
            bean.Value = "-1";
            dayList.Add(bean);
            var bean1 = new Bean();
            bean1.Name = "   近1天下单";
            bean1.Value = "1";
            dayList.Add(bean1);
            var bean2 = new Bean();
            bean2.Name = "   近3天下单";
            bean2.Value = "3";
            dayList.Add(bean2);
            var bean3 = new Bean();
            bean3.Name = "   近7天下单";
            bean3.Value = "7";
            dayList.Add(bean3);
            var bean4 = new Bean();
            bean4.Name = "   近15天下单";
            bean4.Value = "15";
            dayList.Add(bean4);
            var bean10 = new Bean();
            bean10.Name = "所有付款时间";
            bean10.Value = "-2";
            dayList.Add(bean10);
            var bean11 = new Bean();
            bean11.Name = "   近1天付款";
            bean11.Value = "2";
            dayList.Add(bean11);
            var bean12 = new Bean();
            bean12.Name = "   近3天付款";
            bean12.Value = "6";
            dayList.Add(bean12);
            var bean13 = new Bean();
            bean13.Name = "   近7天付款";
            bean13.Value = "14";
            dayList.Add(bean13);
            var bean14 = new Bean();
            bean14.Name = "   近15天付款";
            bean14.Value = "30";
            dayList.Add(bean14);
            return dayList;
        }

        #region 批量操作
        /// <summary>
        /// The seller-note and saler-info methods below share this batch-edit shape. The dialog
        /// returns the edited orders through the out list, and only an OK result with at least one
        /// order refreshes those rows. The sub-presenter is disposed in every case, and its
        /// reference stays cached in the field.
        /// </summary>
        public void OnBatchEditPrintInfo(IList<int> codeList)
        {
            IList<Bill_order> resultList;
            if (BatchEditPrintInfoPresenter.Start(codeList, out resultList) == DialogResult.OK)
            {
                if (resultList != null && resultList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(resultList);
                }
            }
            BatchEditPrintInfoPresenter.Dispose();
        }
        public void OnBatchEditSellerNote(IList<int> codeList)
        {
            IList<Bill_order> resultList;
            if (BatchEditSellerNotePresenter.Start(codeList, out resultList) == DialogResult.OK)
            {
                if (resultList != null && resultList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(resultList);
                }
            }
            BatchEditSellerNotePresenter.Dispose();
        }

        public void OnBatchEditSalerInfo(IList<int> codeList)
        {
            IList<Bill_order> resultList;
            if (BatchEditSalerInfoPresenter.Start(codeList, out resultList) == DialogResult.OK)
            {
                if (resultList != null && resultList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(resultList);
                }
            }
            BatchEditSalerInfoPresenter.Dispose();
        }

        /// <summary>
        /// On OK the detail pane is cleared first, then the deleted ids are removed from the grid.
        /// The code list passed to the dialog is the same one that drives the refresh.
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
        /// The service call runs first, and the grid is updated for the same ids without checking
        /// the result. RecoveryOrder mirrors this for the abandoned list.
        /// </summary>
        public void AbandonOrder(IList<int> codeList)
        {
            _orderListService.AbandonOrder(codeList);
            _orderListView.RefreshUserfulOrderList(codeList);
        }

        public void RecoveryOrder(IList<int> codeList)
        {
            _orderListService.RecoveryOrder(codeList);
            _orderListView.RefreshAbandonOrderList(codeList);
        }
        /// <summary>
        /// Stores the printed flag for express slips (isLogistisc true) or delivery slips. The grid
        /// rows are updated regardless of the service result, which is returned.
        /// </summary>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            bool bol = _orderListService.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
            _orderListView.RefreshPrintState(orderIdList, isPrinted, isLogistisc);
            return bol;
        }
        /// <summary>
        /// 批量发货
        /// </summary>
        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList)
        {
            // After the send dialog, the whole search is rerun through RefreshBatchEdit instead of
            // refreshing only the sent rows. OnBatchTradeRateItem and OnBatchDeleteOrderList do
            // the same.
            BatchSendItemPresenter.Start(cannotSendCount, orderList);
            RefreshBatchEdit();
        }

        public void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList)
        {
            BatchTradeRatePresenter.Start(cannotTradeRateCount, orderIdList);
            RefreshBatchEdit();
        }
        /// <summary>
        /// 打印设置
        /// </summary>
        public void OnPrintSet()
        {
            PrintSetPresenter.Start();
        }

        /// <summary>
        /// 模板管理
        /// </summary>
        public void OnShipTemplateManage()
        {
            ShipTemplateManagePresenter.Start();
        }

        /// <summary>
        /// 显示发件人默认省份
        /// </summary>
        public void ShowDefaultProvince()
        {
            DefaultProvincePresenter.ShowView();
        }
        /// <summary>
        /// 发票模板
        /// </summary>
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
            // Only an OK from the column dialog reruns the search. Dispose follows either way.
            if (ColumnShowSetPresenter.Start() == DialogResult.OK)
            {
                this.RefreshBatchEdit();
            }
            ColumnShowSetPresenter.Dispose();
        }

        public void OnManageDelevery()
        {
            ManageDeleveryPresenter.Start();
            ManageDeleveryPresenter.Dispose();
        }

        private void RefreshBatchEdit()
        {
            // Calls the view's SearchData overload with no argument. Used after actions that may
            // change many rows.
            _orderListView.SearchData();
        }

        public void OnBatchDeleteOrderList(int shopid)
        {
            BatchDeleteOrderListPresenter.Start(shopid);
            RefreshBatchEdit();
        }

        public void OnStartZhuzhuExpressCheck(IList<Bill_order> orderList)
        {
            ZhuzhuExpresCheckPresenter.Start(orderList, _appId);
        }

        public void OnStartZhuzhuExpressQurey(IList<Bill_order> orderList)
        {
            // The query overload returns orders to send. A non-null list goes straight to
            // OnBatchSendItem with a cannot-send count of 0, which then reruns the search. A null
            // result ends the action without a refresh.
            IList<Bill_order> returnList=ZhuzhuExpresCheckPresenter.Start(orderList);
            if (returnList != null)
            {
                OnBatchSendItem(0, returnList);
            }
        }
        #endregion
        #region 接口操作

        public void DownloadOrder(string orderCodes,int shopId,bool onlyRefreshSelectedOrders)
        {
            // A request to refresh only the selected orders falls back to a full refresh when no
            // order codes are given.
            if (onlyRefreshSelectedOrders)
            {
                if (string.IsNullOrEmpty(orderCodes))
                {
                    onlyRefreshSelectedOrders = !onlyRefreshSelectedOrders;
                }
                
            }
            int count = 0;
            bool refreshSelect = onlyRefreshSelectedOrders;
            bool bol= DownloadOfOrderDetailPresenter.Start(orderCodes,shopId,refreshSelect, out count);
            // The shop combo is rebuilt after every download attempt, whether or not it succeeded.
            _orderListView.InitcmbShop(_orderListService.GetShop());
            if (bol)
            {
                // The grid changes only when the download succeeded and reported at least one
                // order. In selected mode, orderCodes is split on ';', empty pieces are dropped
                // and only those rows are refreshed; for example 'A1;;B2;' gives A1 and B2.
                // Otherwise the full search reruns.
                if (count > 0)
                {
                    if (onlyRefreshSelectedOrders)
                    {
                        IList<string> orderIds = new List<string>();
                        IList<Bill_order> billOrders = new List<Bill_order>();
                        string[] codes=orderCodes.Split(';');
                        for (int i = 0; i < codes.Length ; i++)
                        {
                            if (!string.IsNullOrEmpty(codes[i]))
                            {
                                orderIds.Add(codes[i]);
                            }
                        }                        
                        billOrders = _orderListService.GetOrderListByOrderCodes(orderIds);
                        _orderListView.BatchEditRefresh(billOrders);
                    }
                    else
                    {
                        _orderListView.SearchData();
                    }
                }
            }
        }

        /// <summary>
        /// The argument is used as an order code in a one-item code list. The first match is
        /// returned, or null when the service finds none.
        /// </summary>
        public Bill_order  GetBillOrder(string orderId)
        {
            IList<string> orderIds = new List<string>();
            IList<Bill_order> billOrders = new List<Bill_order>();
            orderIds.Add(orderId);
            billOrders = _orderListService.GetOrderListByOrderCodes(orderIds);
            if (billOrders.Count == 0)
            {
                return null;
            }
            else
            {
                return billOrders[0];
            }     
        }
        public  IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
           return _orderListService.GetOrderListByOrderCodes(orderCodes);
        }
     #endregion


        #region 启动发货列表

        /// <summary>
        /// 更新订单列表的栏目显示
        /// </summary>
        /// <param name="column"></param>
        public void UpdateBillColumn(Bill_column column)
        {
            _columnShowsSetService.UpdateBillColumn(column);
        }

        public void CanDzmdManage()
        {
            DzmdShipTemplatePresenter.Start(0);
        }

        public void BillOfLoading(IList<Bill_order> selectedOrders)
        {
            BillOfLoadingPresenter.Start(selectedOrders);
        }

        /// <summary>
        /// 取消订单的电子面单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void Cancel(IList<Bill_order> _billOrderList)
        {
            // The print presenter fills orders with the affected rows through the ref list, and
            // those rows are refreshed even when error text comes back. Success and failure texts
            // both go through ShowErrorMsg. CancelMailNo, TMSDisCard and PddWaybillDisCard follow
            // the same steps.
            IList<Bill_order> orders = new List<Bill_order>();
            string errmsg = OrdersPrintPresenter.Cancel(_billOrderList, ref orders);
            _orderListView.BatchEditRefresh(orders);
            if (string.IsNullOrEmpty(errmsg))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(errmsg);
            }
        }
        /// <summary>
        /// 取消丰桥电子面单
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void CancelMailNo(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> orders = new List<Bill_order>();
            string errmsg = OrdersPrintPresenter.CancelMailNo(_billOrderList, ref orders);
            _orderListView.BatchEditRefresh(orders);
            if (string.IsNullOrEmpty(errmsg))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(errmsg);
            }
        }
        /// <summary>
        /// 取得又一的新面单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void GetNewDzmdCode(IList<Bill_order> _billOrderList)
        {
            // An empty errmsg means success. The exact text '未订购' is swallowed without any
            // message. Any other error is shown in the cached record view through Start and
            // ShowDialog; GetNewAlphaDzmdCode does the same.
            IList<Bill_order> orders = new List<Bill_order>();
            string errmsg = OrdersPrintPresenter.GetNewDzmdCodeLogic(_billOrderList, ref orders);
            _orderListView.BatchEditRefresh(orders);
            if (string.IsNullOrEmpty(errmsg))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                if (errmsg != "未订购")
                {
                    ShowLogisticsNoRecordView.Start(errmsg);
                    ShowLogisticsNoRecordView.ShowDialog();
                }
            }
        }
        /// <summary>
        /// 修改订单物流信息
        /// </summary>
        public void ModifyKdInfo()
        {
            ModifyKdInfoPresenter.Start();
        }
        public void ShowLogisticsNoCount(int sysId)
        {
            LogisticsNoCountPresenter.Start(sysId);
        }
        /// <summary>
        /// 根据订单id获取订单信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            return _orderListService.GetBillOrderById(orderId);
        }

        /// <summary>
        /// 批量发送短信
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="templateType"></param>
        public void SendSmsMessage(IList<Bill_order> orderList,int templateType)
        {
            // The first argument is passed as null. An empty result counts as success, and only
            // template types 2 and 3 have a success text; other types succeed silently. Errors
            // containing '未开通短信营销' are not shown, and all others are.
            string message = BatchSendItemPresenter.SendSmsMessage(null, orderList, templateType);
            if (string.IsNullOrEmpty(message))
            {
                if (templateType == 2)
                {
                    _orderListView.ShowErrorMsg("批量发送发货提醒短信成功!");
                }
                else if (templateType == 3)
                {
                    _orderListView.ShowErrorMsg("批量发送好评提醒短信成功!");
                }
            }
            else
            {
                if (!message.Contains("未开通短信营销"))
                {
                    _orderListView.ShowErrorMsg(message);
                }
            }
        }

        /// <summary>
        /// 选择条件并显示要显示的信息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="unite">是否合并发货</param>
        /// <returns></returns>
        public DialogResult ShowUniteMessage(string message,bool unite)
        {
            // Builds a new dialog for each call and returns its result. SearchColumnsAndData
            // treats only OK as acceptance.
            SearchMessageShow searchMessageShow = new SearchMessageShow();
            searchMessageShow.InitView(message, unite);
            return searchMessageShow.ShowDialog();
        }

        private Dictionary<string, string> GetUniteBillorderList(IList<Bill_order> orderList)
        {
             // Groups orders by receiver name, mobile and address joined with ';', mapping each
             // key to the group's order codes joined with ';' in list order. Example: A1 and A2
             // for one receiver and B1 for another give two keys, with values 'A1;A2' and 'B1'.
             // Null or empty input returns an empty dictionary. A null field becomes an empty
             // segment in the key, because string concatenation treats null as empty.
             Dictionary<string, string> uniteGroup =new Dictionary<string, string>();
             if (orderList != null && orderList.Count > 0)
			 {
                 foreach (var item in orderList)
			     {
			         string result= item.Receivername+";"+item.Receivermobile+";"+item.Buyeraddress;
			         if (uniteGroup.ContainsKey(result))
                     {
                        uniteGroup[result] =uniteGroup[result]+";"+item.Ordercode;
                     }
			         else
			         {
			             uniteGroup.Add(result,item.Ordercode);
			         }
			     }
			 }
             return uniteGroup;
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _orderListService.GetOrderListByIds(ids);
        }

        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            _orderListService.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        public void TooltipViewShow(Point point,int totalCount,int monthCount)
        {
            // The warning appears when the total exceeds 50000 or the month count is above zero.
            // Total 1000 with month count 3 shows it; total 50000 with month count 0 does not.
            // Otherwise nothing is shown, and an open tooltip is left as is.
            if (totalCount>50000||monthCount>0)
            {
                string Text = "当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除三个月前的历史订单或者其他时间段的订单。";
                TooltipTextPresenter.SetViewShow(point, Text);
            }
        }

        public void CloseTooltipView()
        {
            TooltipTextPresenter.CloseView();
        }

        public void SetBillOrderSort()
        {
            BillOrderSortSettingPresenter.Start();
            BillOrderSortSettingPresenter.Dispose();
        }

        public void SetBillOrderUnite()
        {
            // The dialog result is ignored, and no search is rerun after it closes.
            SetBillOrderUnitView setBillOrderUnitView = new SetBillOrderUnitView();
            setBillOrderUnitView.InitView();
            setBillOrderUnitView.ShowDialog();
        }
        /// <summary>
        /// 批量调整页面尺寸
        /// </summary>
        /// <returns></returns>
        public DialogResult OnStartPageSizeView()
        {
            BatchPageSizeSetView pageSizeView = new BatchPageSizeSetView();
            pageSizeView.InitView();
            return pageSizeView.ShowDialog();
        }

        public void PrintDelivery(IList<Bill_order> selectedOrders)
        {
            this.OrdersPrintPresenter.StartDeliveryView(selectedOrders);
        }

        public void PrintLogistics(IList<Bill_order> selectedOrders)
        {
            // With no stored print settings, the settings dialog opens first and the settings are
            // read again; if they are still missing, nothing prints. Usemultiprinter then chooses
            // the plurality view over the single view. PrintDeliveryAndLogistics follows the same
            // order.
            var printSet = _printSetService.GetPrintSet();
          
            if (printSet == null)
            {
                PrintSetPresenter.Start();
            }
            printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {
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

        public void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders)
        {
            var printSet = _printSetService.GetPrintSet();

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
            // message is passed by ref, so the service can return text alongside the delivery
            // list.
            return _orderListService.GetPackageDeliveryInfo(logistisctNo, shipCompanyId, ref message);
        }

        public void ShowOutletsSearchPage(string address, int companyId)
        {
            // The address is URL-encoded into a searchText query parameter added to the configured
            // base address. When the company id resolves through BaseData, its Kd100CompanyId is
            // added as company. Example: address 'a b' gives '?searchText=a+b'.
            string url = ConfigData.GetSysConfig("AppConfig", "Help", "OutletsSearch", "http://www.kuaidi100.com/network.jsp");
            url = url + "?searchText=" + System.Web.HttpUtility.UrlEncode(address);
            var company = BaseData.GetShipCompanyById(companyId);
            if (company != null)
            {
                url = url + "&company=" + company.Kd100CompanyId;
            }
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        public void PrintSplitLogistics(IList<Bill_order> selectedOrders)
        {
           
            // Opens the settings dialog when none are stored, but does not read the settings
            // again. The single split view always starts afterwards.
            var printSet = _printSetService.GetPrintSet();
          
            if (printSet == null)
            {
                PrintSetPresenter.Start();
            }
            OrdersPrintPresenter.StartSplitLogisticsSingleView(selectedOrders);
        }
        #endregion

        #region KSOrderDelivery
        public void ShowExperessTransferSet()
        {
            ExpressTransferSetPresenter.Start();
        }
        #endregion

        #region 顺丰密钥
        public void ShowSFSet()
        {
            AddDzmdInfoPresenter.Start();
        }
        /// <summary>
        /// 统计累计获取快递单的数量
        /// </summary>
        public void ShowWaybillCount()
       {
           WaybillCountPresenter.Start(SysHelper.CurrSysId);
       }
        /// <summary>
        /// 创建BS订单
        /// </summary>
        /// <param name="orderIdList"></param>
        public string CreateBSOrder(IList<int> orderIdList)
        {
            return OrdersPrintPresenter.CreateBSOrder(orderIdList);
        }

        #endregion


        #region 京东云仓

        public void TMSDisCard(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> orders = new List<Bill_order>();
            string errmsg = this.OrdersPrintPresenter.TMSDisCard(_billOrderList, ref orders);
            _orderListView.BatchEditRefresh(orders);
            if (string.IsNullOrEmpty(errmsg))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(errmsg);
            }
        }
        /// <summary>
        /// 获取新的电子面单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void TMSNewWaybillGet(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> orders = new List<Bill_order>();
            string errmsg = OrdersPrintPresenter.TMSNewWaybillCodeGet(_billOrderList, ref orders);
            _orderListView.BatchEditRefresh(orders);
            if (string.IsNullOrEmpty(errmsg))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                // Errors here go to a plain MessageBox, with no '未订购' filtering as in
                // GetNewDzmdCode. Success uses the list view's message.
                MessageBox.Show(errmsg);
            }
        }
        /// <summary>
        /// 显示京东配置信息
        /// </summary>
        public void ShowTMSSetView()
        {
            OrdersPrintPresenter.ShowTMSSetView();
        }
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
            return _orderListService.GetAfterSaleOrders(orderList);
        }
        #endregion


        #region 又一
        /// <summary>
        /// 取得又一的新面单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void GetNewAlphaDzmdCode(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> orders = new List<Bill_order>();
            string errmsg = OrdersPrintPresenter.AlphaNewWaybillCodeGet(_billOrderList, ref orders);
            _orderListView.BatchEditRefresh(orders);
            if (string.IsNullOrEmpty(errmsg))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                if (errmsg != "未订购")
                {
                    ShowLogisticsNoRecordView.Start(errmsg);
                    ShowLogisticsNoRecordView.ShowDialog();
                }
            }
        }

        public void ShowSetAlphaInfoView()
        {
            OrdersPrintPresenter.ShowAlphaSetView();
        }
        #endregion

        #region 快递鸟
        public void ShowKdnServiceView()
        {
            KdnServiceSetPresenter.Start();
        }
        #endregion

        public void ShowNotPddSetView()
        {
            OrdersPrintPresenter.ShowNotPddSetView();
        }

        public void OnStartPreferentialView()
        {
            // The image comes from the list view. The fixed end time built here goes both to
            // SetViewShow and to Start as its deadline argument; the preferential presenter
            // interprets the numeric arguments.
            Image image = _orderListView.GetPreferentialImage();
            DateTime dateTime = DataConvert.ToDateTime("2022-07-31 23:59:59");
            PreferentialPresenter.SetViewShow(true,7,dateTime);
            PreferentialPresenter.Start("快手活动", "http://www.promo-site.example/activity/n0820.aspx", image,10, dateTime, 50);
        }

        public void PddWaybillNewGet(IList<Bill_order> _billOrderList,bool isPddNot)
        {
            IList<Bill_order> orders = new List<Bill_order>();
            string errmsg = string.Empty;
            // isPddNot is forwarded unchanged as the third argument; the two branches differ only
            // in that literal. PddWaybillDisCard uses the same pattern.
            if (isPddNot)
            {
                errmsg = OrdersPrintPresenter.PddWaybillNewCodeGet(_billOrderList, ref orders,true);
            }
            else
            {
                errmsg = OrdersPrintPresenter.PddWaybillNewCodeGet(_billOrderList, ref orders, false);
            }     
            _orderListView.BatchEditRefresh(orders);
            if (string.IsNullOrEmpty(errmsg))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                MessageBox.Show(errmsg);
            }
        }

        public void PddWaybillDisCard(IList<Bill_order> _billOrderList, bool isPddNot)
        {
            IList<Bill_order> orders = new List<Bill_order>();
            string errmsg = string.Empty;
            if (isPddNot)
            {
                errmsg = OrdersPrintPresenter.PddWaybillDisCard(_billOrderList, ref orders,true);
            }
            else
            {
                errmsg = OrdersPrintPresenter.PddWaybillDisCard(_billOrderList, ref orders,false);
            }      
            _orderListView.BatchEditRefresh(orders);
            if (string.IsNullOrEmpty(errmsg))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(errmsg);
            }
        }
        public void UpdateOrderDeliveryMessage(IList<Bill_order> orderList)
        {
            // The check dialog runs over the given orders, and the full search is repeated
            // afterwards.
            BillOrderExpressCheckPresenter.Start(orderList);
            RefreshBatchEdit();
        }

        /// <summary>
        /// 查询物流消息presenter
        /// </summary>
        public IBillOrderExpressSearchPresenter BillOrderExpressSearchPresenter
        {
            get
            {
                if (_billOrderExpressSearchPresenter == null)
                {
                    _billOrderExpressSearchPresenter = ObjectGetter.GetPresenter<IBillOrderExpressSearchPresenter>();
                }
                return _billOrderExpressSearchPresenter;
            }
        }
        /// <summary>
        /// 快递100物流查询
        /// </summary>
        /// <param name="orderList"></param>
        public void OnStartExpressSearch(IList<Bill_order> orderList)
        {
            BillOrderExpressSearchPresenter.Start(orderList);
        }

        /// <summary>
        /// 查询物流消息presenter
        /// </summary>
        public IBillOrderExpressCheckPresenter BillOrderExpressCheckPresenter
        {
            get
            {
                if (_billOrderExpressCheckPresenter == null)
                {
                    _billOrderExpressCheckPresenter = ObjectGetter.GetPresenter<IBillOrderExpressCheckPresenter>();
                }
                return _billOrderExpressCheckPresenter;
            }
        }
        /// <summary>
        /// 查看京东商家编码
        /// </summary>
        public void ShowJDCodeView()
        {
            EditMerchantCodePresenter.Start();
        }

        /// <summary>
        /// 共享电子面单View
        /// </summary>
        public int ShowShareView()
        {
            // Returns the presenter's State after Show, so the caller gets whatever state the
            // share view left.
            WayBillCodeSharePresenter.Show();
            return WayBillCodeSharePresenter.State;
        }
        /// <summary>
        /// 共享电子面单列表View
        /// </summary>
        public void ShowShareListView()
        {
            WayBillCodeSharePresenter.Start();
        }

        /// <summary>
        /// 共享组被共享列表
        /// </summary>
        public void ShowBeSharedView()
        {
            WayBillCodeSharePresenter.ShowBeSharedView();
        }

        public bool  SetDeliveryState(IList<int> Arr, bool IsDelivery)
        {
            return _orderListService.SetDeliveryState(Arr, IsDelivery);
        }

        public IList<string> CheckState(Dictionary<int, IList<string>> Orders)
        {
            // The dictionary passes through Excute as element 0 of the adapter's arguments, and
            // the service's list is returned. A result of another type becomes null through the as
            // cast.
            return ExcuteUseProgessBar.Excute("检测订单状态...", CheckOrderState, Orders) as IList<string>;
        }

        private IList<string> CheckOrderState(params object[] obj)
        {
            Dictionary<int, IList<string>> Orders = (Dictionary<int, IList<string>>)obj[0];
            return _orderListService.CheckOrderState(Orders);
        }

        public void ShowDistrictScreeningView()
        {
            // OK copies the chosen province ids into the list view, rebuilds the screening combo
            // and reruns the search. Cancel only rebuilds the combo, and other results change
            // nothing. The presenter is disposed in every case.
            DialogResult dialogResult = DistrictScreeningPresenter.Start();
            if (dialogResult == DialogResult.OK)
            {
                _orderListView._dicProvinceId = DistrictScreeningPresenter.GetProvinceId();
                _orderListView.InitcmbDistrictScreening(DistrictScreeningPresenter.GetAllDistrictScreening());
                _orderListView.SearchData();
            }else if (dialogResult == DialogResult.Cancel)
            {
                _orderListView.InitcmbDistrictScreening(DistrictScreeningPresenter.GetAllDistrictScreening());
            }
            DistrictScreeningPresenter.Dispose();
        }
        public Bill_districtScreening GetDistrictScreening(int id)
        {
            return DistrictScreeningPresenter.GetDistrictScreening(id);
        }

        public void PrintLog(IList<Bill_order> orders,string operation)
        {
            // Forces a garbage collection on the calling thread, then does all grouping and
            // uploading on a background thread. The caller returns at once, and that thread does
            // not keep the process alive. The orders list is read from that thread after this
            // method has returned.
            GC.Collect();
            new Thread(() =>
            {
                long startTime = 0;
                long endTime = 0;
                IList<int> shopids = new List<int>();
                Dictionary<int, List<long>> dicOrders = new Dictionary<int, List<long>>();
                // One pass collects the trade-time extremes as millisecond timestamps, the
                // distinct shop ids in first-seen order, and each shop's order codes converted
                // with DataConvert.ToLong.
                foreach (var item in orders)
                {
                    //startTime 取最大时间戳
                    if (startTime == 0 || startTime < GetTimeStamp(item.Tradetime))
                    {
                        startTime = GetTimeStamp(item.Tradetime);
                    }
                    //endTime 取最小时间戳
                    if (endTime == 0 || endTime > GetTimeStamp(item.Tradetime))
                    {
                        endTime = GetTimeStamp(item.Tradetime);
                    }
                    if (!shopids.Contains(item.Shopid))
                    {
                        shopids.Add(item.Shopid);
                    }
                    //分店铺以及每一批次批量记录
                    if (!dicOrders.ContainsKey(item.Shopid))
                    {
                        dicOrders[item.Shopid] = new List<long>();
                    }
                    dicOrders[item.Shopid].Add(DataConvert.ToLong(item.Ordercode));
                }
                // Up to 2000 orders are logged per shop in blocks of 100; for example, 250 orders
                // from one shop start LogOrder for 100, 100 and 50 codes. Above 2000, one
                // ThreadLogOrder covers all shops and sends the total count, the operation and
                // only the time range as JSON with keys startTime and endTime.
                if (orders.Count<=2000)
                {
                    foreach (var item in dicOrders)
                    {
                        foreach (var block in GetBlockList(item.Value, 100))
                        {
                            new jalrero.KSOrderPrint.Common.LogOrder(item.Key)
                            {
                                // The as cast yields a List<long> because GetBlockList returns
                                // either the original List<long> or List<T> blocks that it creates
                                // itself.
                                orerids = block as List<long>,
                                operation = operation,
                            }.Start();
                        }
                    }
                }
                else
                {
                    //在大于 2000 的情况下使用接口上传
                    new ThreadLogOrder(shopids)
                    {
                        _data = JsonConvert.SerializeObject(new Dictionary<string, object> { { "startTime", startTime }, { "endTime", endTime } }),
                        _orderTotal = orders.Count,
                        _operation = operation
                    }.Start();
                }
            }) { IsBackground = true }.Start();
        }
        /// <summary>
        /// 获取当前时间的时间戳
        /// </summary>
        /// <param name="Now"></param>
        /// <returns></returns>
        public static long GetTimeStamp(DateTime? Now)
        {
            // Returns milliseconds since the Unix epoch in UTC. A given value goes through
            // ToUniversalTime, which treats the Local and Unspecified kinds as local time; null
            // falls back to the current UTC time. Example: one second after the epoch, in UTC,
            // gives 1000.
            DateTime datetime = DateTime.UtcNow;
            if (Now.HasValue)
            {
                datetime = Now.Value.ToUniversalTime();
            }
            TimeSpan ts = datetime - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return DataConvert.ToLong(ts.TotalMilliseconds);
        }
        /// <summary>
        /// 将订单集合分割成n个集合
        /// </summary>
        /// <returns></returns>
        public IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            // Sizes below 20 are raised to 20. A list no longer than the block size comes back as
            // one block holding the original list; an empty list therefore yields one empty block.
            // Longer lists are cut into consecutive blocks with a shorter last block: 250 items at
            // size 100 give 100, 100 and 50.
            blockSize = blockSize < 20 ? 20 : blockSize;
            if (blockSize >= list.Count)
            {
                return new List<IList<T>>() { list };
            }
            IList<IList<T>> BlockList = new List<IList<T>>();
            List<T> NowList = new List<T>();
            foreach (var item in list)
            {
                NowList.Add(item);
                var index = list.IndexOf(item);
                if ((index + 1) % blockSize == 0 && index > 0)
                {
                    if(NowList.Count > 0) BlockList.Add(NowList);
                    NowList = new List<T>();
                }
                if (index == list.Count - 1 && NowList.Count > 0)
                {
                    BlockList.Add(NowList);
                }
            }
            return BlockList;
        }

        /// <summary>
        /// 对订单的个人信息进行解密
        /// </summary>
        /// <returns></returns>
        public bool GetOrderListDecrypt(Bill_order order,ref string ErrorMsg)
        {
            // Passes one order to the encryption presenter for decryption of its personal fields.
            // Returns that presenter's flag, with any message text in ErrorMsg.
            return EncryptAndDecryptDataPresenter.GetOneOrderDecrypt(order, ref ErrorMsg);
        }

        public bool UpdateReceiverMsg(ref Bill_order order, string newReceivername, string newReceivermobile, string newReceiverstreetaddress,ref string errorMsg)
        {
            // order is passed by ref, so the service can replace the caller's reference with the
            // updated order; errorMsg carries the service's message text.
            return _orderListService.UpdateReceiverMsg(ref order, newReceivername, newReceivermobile, newReceiverstreetaddress,ref errorMsg);
        }

      
    }
}
