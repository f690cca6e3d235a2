/*
 * Drives the order list screen. On first use it builds the list-and-detail view and runs start-up
 * maintenance: deleting orders, creating indexes and moving old orders to history. It then fills
 * the filter combos and forwards each user action to a service call or to a sub-presenter. Most
 * sub-presenters and dialogs are created on first property access and cached in a field, so
 * repeated actions reuse one instance. Results go into _orderListView, which only the View getter
 * assigns, so Start must run before any method that touches the list. Long steps run through
 * ExcuteUseProgessBar.Excute, whose params-object callbacks unpack their arguments by position.
 */
using System;
using IPrintSetPresenter = jalrero.MTOrderPrint.IPresenter.IPrintSetPresenter;
using IInvoiceTemplateManagePresenter = Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.DbEntity.Enum;
using jalrero.MTOrderPrint.DbEntity.ViewEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Bean = Renrafen.CommonUtil.Bean;
using System.Data;
using System.Threading;
using System.Text.RegularExpressions;

namespace jalrero.MTOrderPrint.Presenter
{
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        /// <summary>
        /// Backs nearly all order reads and writes in this class: searches, shop and region
        /// lookups, status changes, detail saving and history counts.
        /// </summary>
        private readonly IOrderListService _orderListService;
        /// <summary>
        /// Read before each logistics print to decide whether the print settings dialog must open
        /// first and whether the multi-printer or single-printer view is used.
        /// </summary>
        private readonly IPrintSetService _printSetService;
        private readonly IColumnShowsSetService _columnShowsSetService;
        /// <summary>
        /// Used only by StartCreaIndex to run the bill_order index update during Start.
        /// </summary>
        private readonly IToolService _service;
        /// <summary>
        /// Built once by the View getter. Dispose detaches and disposes it and then clears the
        /// field, so a later View access builds a fresh container.
        /// </summary>
        private OrderListAndDetailView _orderListAndDetailView;
        /// <summary>
        /// The list part of _orderListAndDetailView, reassigned on every View access. It is null
        /// until View is first read, so any method calling it depends on Start, which reads View.
        /// </summary>
        private OrderListView _orderListView;

        /// <summary>
        /// Region system id read by GetAllCityByProvinceId and GetAllDistrictByCityId. It holds
        /// whatever SettingLocationCity stored last and is 0 before that method runs.
        /// </summary>
        private int _sysId;
        private bool _isBackUpSearch = false;

        private string _appId = "YOUR_APP_ID";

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
        private IBackUpOrderDataPresenter _backUpOrderDataPresenter;
        private IBillOrderExpressCheckPresenter _billOrderExpressCheckPresenter;
        private IBillOrderExpressSearchPresenter _billOrderExpressSearchPresenter;

        private IAddDzmdInfoPresenter _addDzmdInfoPresenter;
        private IZhuzhuExpresCheckPresenter _zhuzhuExpressCheckPresenter;
        private IWayBillCodeSharePresenter _wayBillCodeSharePresenter;
        private IKdnRegPresenter _KdnRegPresenter;
        private IKdnServiceSetPresenter _KdnServiceSetPresenter;
        private IJDSuperZoneSetPresenter _JDSuperZoneSetPresenter;
        private PrintTipSetView _printTipSetView;
        private SetNumsCountShowView _setNumsCountShowView;
        private PrintBottomSheetView _printBottomSheetView;
        private ShowLogisticsNoRecordView _showLogisticsNoRecordView;
        /// <summary>
        /// Static, so all instances share it. Start stores its list view here, and Dispose on any
        /// instance disposes whichever list view was stored last.
        /// </summary>
        private static OrderListView _view;

        /// <summary>
        /// Like the other presenter properties in this class, the getter asks ObjectGetter for an
        /// instance only while the field is null and then keeps returning the cached one. A null
        /// result is simply requested again on the next access.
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

        public IKdnRegPresenter KdnRegPresenter
        {
            get
            {
                if (_KdnRegPresenter == null)
                {
                    _KdnRegPresenter = ObjectGetter.GetPresenter<IKdnRegPresenter>();
                }

                return _KdnRegPresenter;
            }

            
        }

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

        /// <summary>
        /// Created on first access and kept, so ShowPrintTipSet reopens the same form each time.
        /// The setter lets callers replace or clear the cached form.
        /// </summary>
        public PrintTipSetView PrintTipSetView
        {
            get
            {
                if (_printTipSetView == null)
                {
                    _printTipSetView = new PrintTipSetView();
                }

                return _printTipSetView;
            }
            set { _printTipSetView = value; }
        }

        /// <summary>
        /// Cached the same way. ShowNumsCountTip calls InitView on this one instance before each
        /// ShowDialog, so the form is re-initialised on every use.
        /// </summary>
        public SetNumsCountShowView SetNumsCountShowView
        {
            get
            {
                if (_setNumsCountShowView == null)
                {
                    _setNumsCountShowView = new SetNumsCountShowView();
                }

                return _setNumsCountShowView;
            }

            set { _setNumsCountShowView = value; }
        }

        /// <summary>
        /// Unlike the other lazy views, this getter reattaches this presenter on every access. A
        /// form assigned through the setter therefore also gets its Presenter set before it is
        /// used.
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

        /// <summary>
        /// GetNewDzmdCode reuses this cached dialog and calls Start with the failure message before
        /// each ShowDialog.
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
        /// Only the services are injected here. No view or sub-presenter is created until Start
        /// runs or a property is first read.
        /// </summary>
        public OrderListPresenter(IOrderListService orderListService, IPrintSetService printSetService, IColumnShowsSetService columnShowsSetService, IToolService service)
        {
            _orderListService = orderListService;
            _printSetService = printSetService;
            _columnShowsSetService = columnShowsSetService;
            _service = service;
        }

        /// <summary>
        /// Each read rebinds _orderListView from the container and points it back at this
        /// presenter, so reading View is what makes _orderListView usable. The container itself is
        /// created only once.
        /// </summary>
        private OrderListAndDetailView View
        {
            get
            {
                if (_orderListAndDetailView == null)
                {
                    _orderListAndDetailView = new OrderListAndDetailView();
                    // The container gets this presenter before GetOrderListView is called below,
                    // so both the container and the inner list view call back into the same
                    // instance.
                    _orderListAndDetailView.OrderListPresenter = this;
                }

                _orderListView = _orderListAndDetailView.GetOrderListView();
                _orderListView.OrderListPresenter = this;
                return _orderListAndDetailView;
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

        private IShipSortingPresenter shipSortingPresenter;

        /// <summary>
        /// Private lazy property with an underscore name. It still creates the ship-sorting
        /// presenter on first access, and ShowShipSorting and the two sorting lookups read only
        /// through it.
        /// </summary>
        private IShipSortingPresenter _shipSortingPresenter
        {
            get
            {
                if (shipSortingPresenter == null)
                {
                    shipSortingPresenter = ObjectGetter.GetPresenter<IShipSortingPresenter>();
                }
                return shipSortingPresenter;
            }
            set { shipSortingPresenter = value; }
        }

        private IBuyerMessageSetPresenter buyerMessageSetPresenter;
        private IBuyerMessageSetPresenter BuyerMessageSetPresenter
        {
            get
            {
                if (buyerMessageSetPresenter == null)
                {
                    buyerMessageSetPresenter = ObjectGetter.GetPresenter<IBuyerMessageSetPresenter>();
                }
                return buyerMessageSetPresenter;
            }
            set { buyerMessageSetPresenter = value; }
        }
        private ILogisticsNoCountPresenter _logisticsNoCountPresenter;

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

        /// <summary>
        /// Starts the cached buyer message presenter. It is not disposed here, so the same instance
        /// serves the next call.
        /// </summary>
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

        private IShipTemplateManagePresenter _shipTemplateManagePresenter;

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

        private IDefaultProvincePresenter _defaultProvincePresenter;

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

        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;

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

        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;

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

        private IModifyKdInfoPresenter _modifyKdInfoPresenter;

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

        private ICustomMessageShowPresenter _customMessageShowPresenter;

        public ICustomMessageShowPresenter CustomMessageShowPresenter
        {
            get
            {
                if (_customMessageShowPresenter == null)
                {
                    _customMessageShowPresenter = ObjectGetter.GetPresenter<ICustomMessageShowPresenter>();
                }
                return _customMessageShowPresenter;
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

        private IPreferentialPresenter _preferentialPresenter;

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

        private IExpressTransferSetPresenter _expressTransferSetPresenter;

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

        /// <summary>
        /// The order of steps matters. The three maintenance steps run before the view is shown,
        /// and View must be read before _orderListView is used. A migration error can only be
        /// reported once the view exists, so BackUpOrderData's message is held until after
        /// ShowView.
        /// </summary>
        public void Start()
        {
            //删除无效订单
            DeleteOrder();

            //索引加快查询速度
            CreatIndex();
            //数据迁移
            string backupInfo = BackUpOrderData();
            // The first access to View builds the container and assigns _orderListView; every
            // _orderListView call below depends on it.
            View.ShowView();
            // BackUpOrderData returns an empty string both on success and when no migration was
            // due. Only a failed migration or an exception shows the generic migration message.
            if (!string.IsNullOrEmpty(backupInfo))
            {
                _orderListView.ShowErrorMsg("数据迁移失败,请联系客服!");
            }

            // Updates the three-hour express-check flag in user config before the combos and the
            // first search load.
            SetExpressFunction();

            _orderListView.InitcmbShop(_orderListService.GetShop());
            _orderListView.InitcmbOrderState(GetOrderStates());
            _orderListView.InitcmbShipCompany(GetShipCompany());
            _orderListView.InitcmbSorting();
            _orderListView.InitcmbSearchCondition();
            _orderListView.InitcmbUniteSate();
            _orderListView.InitcmbExpressCompany(_orderListService.GetAllExpressCompany());
            _orderListView.InitcmbPrintState(GetAllPrintState());
            _orderListView.InitcmbOrderTime(GetAllOrderDayList());
            // Runs the first search with fixed default arguments, after every filter combo above
            // has been filled.
            _orderListView.SearchData(0, 0, -1, "", -1, 0, 0, -1, -1);
            _orderListView.InitMessageShowView();
            _orderListView.sortingByShop();
            _orderListView.ShowTooltip();
            _orderListView.OnStartPreferetialView(20);
            // Publishes the list view to the shared static field that Dispose later stops and
            // disposes.
            _view = _orderListView;

            _orderListView.OrderListPresenter = this;

        }

        /// <summary>
        /// Tears down in a fixed order. The container is detached from its parent and disposed,
        /// then the shared static list view stops its timer and is disposed, then the message popup
        /// is stopped. Both view fields are cleared, so a later View access rebuilds the container.
        /// </summary>
        public void Dispose()
        {
            if (_orderListAndDetailView != null)
            {
                // Clearing Parent removes the container from its hosting control before it is
                // disposed, so the host no longer lists a disposed child.
                _orderListAndDetailView.Parent = null;
                _orderListAndDetailView.Dispose();
                _orderListAndDetailView = null;
            }

            if (_view != null)
            {
                _view.DisposeTimer();
                _view.Dispose();
                _view = null;
            }

            // The existing comment gives the reason: the popup presenter is stopped so a later
            // call cannot reach a form that has already been released.
            if (CustomMessageShowPresenter != null)
            {
                //防止其他地方过一会儿调用，该界面Form已释放，report报错
                CustomMessageShowPresenter.Stop();
            }
        }

        /// <summary>
        /// Runs the delete step under a progress bar. The method group resolves to the params
        /// overload below, which has the callback shape Excute takes.
        /// </summary>
        private void DeleteOrder()
        {
            ExcuteUseProgessBar.Excute("删除已删除网店订单", DeleteOrder);
        }

        /// <summary>
        /// Progress-bar callback that ignores its arguments and returns true once the service call
        /// returns. An exception from the service is not caught here.
        /// </summary>
        private object DeleteOrder(params object[] parms)
        {
            _orderListService.DelOrder();
            return true;
        }


        /// <summary>
        /// 加载订单明细
        /// </summary>
        public void LoadOrderDetails(int orderId)
        {
            // Fetches the order and its product lines as one entity and hands it straight to the
            // detail pane; nothing is cached in the presenter.
            OrderAndProductDetailEntity OrderAndProductDetailEntity = _orderListService.GetOrderDetailInfoByOrderId(orderId);

            _orderListView.LoadOrderAndProductDetails(OrderAndProductDetailEntity);
        }

        /// <summary>
        /// 保存订单明细
        /// </summary>
        public bool SaveOrderDetail(Bill_order billOrder)
        {
            // The saved order replaces the argument, so the remark comparison below uses the value
            // the service returned.
            billOrder = _orderListService.SaveOrderDetail(billOrder);
            //备注不相同时，卖家备注请求上传
            if (_orderListView.getPreOrderEntity() != null)
            {
                if (_orderListView.getPreOrderEntity().billOrder.Orderremark != billOrder.Orderremark)
                {
                    return BatchEditSellerNotePresenter.UploadRemark(billOrder);
                }
                return true;
            }
            return BatchEditSellerNotePresenter.UploadRemark(billOrder);
        }

        /// <summary>
        /// 获取店铺列表
        /// </summary>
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
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _orderListService.SaveProductShortName(orderProductShrtName);
        }

        /// <summary>
        /// 保存产品详细（目前只是修改商品简称）
        /// </summary>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            _orderListService.SaveProductDetail(product);
        }

        /// <summary>
        /// 查询订单及彩色网格的列及数据
        /// </summary>
        public void SearchColumnsAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int pageNum, string message, int unite, int shipCompnayId)
        {
            // Searches in two phases. The first phase runs when unite is 1, or when unite is -1 or
            // 0 and PDDUnite is false; it loads mergeable orders and groups them when more than
            // one comes back. The normal paged search runs only when the first phase did not end
            // with Unite true and unite is not 1, and its result replaces the first-phase entity.
            // The grid columns and rows always come from whichever entity is left at the end.
            Dictionary<string, string> dicUnite = new Dictionary<string, string>();
            OrderGridColumnAndDataEntity orderGridColumnsAndData = new OrderGridColumnAndDataEntity();
            // PDDUnite is read again on every search, so changing the setting affects the next
            // search without a restart.
            bool pddUnite = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDUnite", "PDDIsUnite", ""));
            if (unite == 1 || ((unite == -1 || unite == 0) && !pddUnite))
            {
                //查出已拆单订单
                orderGridColumnsAndData = ExcuteUseProgessBar.Excute("分拣合并订单", SearchUniteBillOrderList, shopId) as OrderGridColumnAndDataEntity;
                //插入列表
                IList<Bill_order> uniteBillorderList = orderGridColumnsAndData.billOrderList;

                // A single candidate is never grouped. At least two orders are needed before the
                // merge prompt and merge bar appear.
                if (uniteBillorderList != null && uniteBillorderList.Count > 1)
                {
                    // Only the -1 case may prompt the user. With 0, Unite keeps whatever value the
                    // service returned in the entity, and with 1 it is forced true further down.
                    if (unite == -1)
                    {
                        // When PDDUniteShow reads true, the prompt is skipped and Unite stays as
                        // the service returned it.
                        bool hideUnite = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDUniteShow", "PDDUniteShow", ""));

                        if (!hideUnite)
                        {
                            // OK switches the screen into merged mode, which skips the normal
                            // search below. For example, with unite -1 and three candidates, OK
                            // makes the grid show those three with their merge groups. Cancel
                            // leaves Unite unchanged, and if it is false, the normal search
                            // replaces them.
                            if (ShowUniteMessage(DataConvert.ToString(message), true) == DialogResult.OK)
                            {
                                orderGridColumnsAndData.Unite = true;
                            }
                        }
                    }
                    // The groups are stored on the entity as well as sent to the view, so the
                    // entity and the merge bar hold the same dictionary.
                    dicUnite = GetUniteBillorderList(uniteBillorderList);
                    orderGridColumnsAndData.dicUnite = dicUnite;
                    _orderListView.SetUniteView(orderGridColumnsAndData.dicUnite, orderGridColumnsAndData.Unite);
                }
                
            }

            // A unite value of 1 always means merged mode, even when fewer than two candidates
            // were found, so the normal search never runs for it.
            if (unite == 1)
            {
                orderGridColumnsAndData.Unite = true;
            }

            // message is not forwarded. The callback receives ten values in a fixed order, which
            // the params overload of SearchColumnsAndData unpacks by index.
            if (!orderGridColumnsAndData.Unite && unite != 1)
            {
                orderGridColumnsAndData = ExcuteUseProgessBar.Excute("查询", SearchColumnsAndData, shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, pageNum, unite, shipCompnayId) as OrderGridColumnAndDataEntity;
            }

            // Columns are loaded before rows, so the grid has its columns defined before any data
            // arrives.
            _orderListView.LoadOrderListGridColumns(orderGridColumnsAndData.billGridColumnList,orderGridColumnsAndData.billColumnList);
            _orderListView.LoadOrderListGridData(orderGridColumnsAndData.billOrderList);
            
        }

        //GetUniteOrders
        private void GetUniteOrders(OrderGridColumnAndDataEntity orderGridColumnsAndData)
        {
            if (orderGridColumnsAndData != null && orderGridColumnsAndData.dicUnite != null && orderGridColumnsAndData.dicUnite.Count > 0 
                && orderGridColumnsAndData.billOrderList != null && orderGridColumnsAndData.billOrderList.Count > 0)
            {
                foreach (KeyValuePair<string, string> kvp in orderGridColumnsAndData.dicUnite)
                {
                    IList<Bill_order> billOrderList = new List<Bill_order>();
                    // Group values are order codes joined by ';' as built in
                    // GetUniteBillorderList; for example, A1;A2 splits into two codes.
                    string[] process = kvp.Value.Split(';');

                    foreach (string str in process)
                    {
                        foreach (Bill_order billOrder in orderGridColumnsAndData.billOrderList)
                        {
                            if (billOrder.Ordercode == str)
                            {
                                billOrderList.Add(billOrder);
                            }
                        }
                    }

                    if (billOrderList != null && billOrderList.Count > 0)
                    {
                        foreach (Bill_order billOrder in billOrderList)
                        {
                            orderGridColumnsAndData.billOrderList.Remove(billOrder);
                        }
                    }
                }
            }
        }

        //查询订单列表的列及数据
        private object SearchColumnsAndData(params object[] parms)
        {
            // Positions must match the call in the public SearchColumnsAndData: 0 shopId, 1
            // orderState, 2 printState, 3 keyWord, 4 orderTimeValue, 5 sortingStyle, 6 unitState,
            // 7 pageNum, 8 unite, 9 shipCompnayId. Each value is converted with DataConvert. A
            // shorter array throws when a missing index is read.
            OrderGridColumnAndDataEntity ordersAndColumns = _orderListService.GetOrderListColumnAndData(
                DataConvert.ToInt(parms[0]), DataConvert.ToInt(parms[1]),
                DataConvert.ToInt(parms[2]),
                DataConvert.ToString(parms[3]), DataConvert.ToInt(parms[4]), DataConvert.ToInt(parms[5]), DataConvert.ToInt(parms[6]),DataConvert.ToInt(parms[7])
                , DataConvert.ToInt(parms[8]),DataConvert.ToInt(parms[9]));
            return ordersAndColumns;
        }

        /// <summary>
        /// 查询合并订单
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object SearchUniteBillOrderList(params object[] parms)
        {
            // Only the first argument, the shop id, is used; any further arguments are ignored.
            OrderGridColumnAndDataEntity ordersAndColumns = _orderListService.GetUniteBillorderList(
                DataConvert.ToInt(parms[0]));
            return ordersAndColumns;
        }

        /// <summary>
        /// 按省市区设置配送及显示的省市
        /// </summary>
        public void SettingLocationCity(int sysId)
        {
            sysId = 1;
            _sysId = sysId;
            // The dialog calls back into this presenter for cities and districts, and those
            // lookups read the _sysId stored just above.
            DistinctSettingView distinctSettingView = new DistinctSettingView();
            distinctSettingView.OrderListPresenter = this;
            distinctSettingView.LoadProvince(_orderListService.GetProvince(sysId));
            DialogResult dialogResult = distinctSettingView.ShowDialog();
            // Only OK copies the chosen location text and district id into the list view. Cancel
            // leaves the list filters as they were.
            if (dialogResult == DialogResult.OK)
            {
                _orderListView.SettingDistinct(distinctSettingView._locationCity, distinctSettingView._distinctId);
                distinctSettingView.Close();
            }
        }

        /// <summary>
        /// 按省查询市
        /// </summary>
        public IList<Bean> GetAllCityByProvinceId(int provinceId)
        {
            return _orderListService.GetAllCityByProvinceId(_sysId, provinceId);
        }

        /// <summary>
        /// 按市查询区
        /// </summary>
        public IList<Bean> GetAllDistrictByCityId(int cityId)
        {
            return _orderListService.GetAllDistrictByCityId(_sysId, cityId);
        }

        /// <summary>
        /// 显示物流跟踪页面
        /// </summary>
        public void FollowLogistisc()
        {
            // Nothing opens when no help URL is configured for LogisticsFollowing.
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "LogisticsFollowing", "");
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        /// <summary>
        /// 高级查询订单
        /// </summary>
        public void ShowHighSearchView()
        {
            // The dialog is filled from the same helper lists this class uses elsewhere. The
            // express, delivery and bill-of-loading print combos share GetPrintState, and the
            // order, pay and send time combos share GetAllDayList.
            HighSearchView highSearchView = new HighSearchView();
            highSearchView.InitcmbShop(GetAllShopWithImage());
            highSearchView.InitcmbOrderState(GetHighSearchOrderStates());
            highSearchView.InitcmbExpressPrintState(GetPrintState());
            highSearchView.InitcmbSendPrintState(GetPrintState());
            highSearchView.InitcmbBillOfLoading(GetPrintState());
            highSearchView.InitcmbInfoName();
            highSearchView.InitcmbOrderTime(GetAllDayList());
            highSearchView.InitcmbPayTime(GetAllDayList());
            highSearchView.InitcmbSendGoodsTime(GetAllDayList());
            highSearchView.InitCmbPrintTime();

            DialogResult result = highSearchView.ShowDialog();
            if (result == DialogResult.OK)
            {
                var condition = highSearchView.GetAllCondition();
                // Remembers the chosen provinces in the MLSDefaultProvince user setting. Each
                // chosen name is cut out of the stored text, doubled separators are collapsed, and
                // the selection is appended after ';'. For example, stored A;B,C with choice B
                // becomes A;,C, then ';,' becomes ';' giving A;C, and A;C;B is saved.
                if (!string.IsNullOrEmpty(condition.Province))
                {
                    //获取配置的省市区
                    string message = ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSDefaultProvince", "MLSDefaultProvince", "");
                    foreach (string province in condition.Province.Split(','))
                    {
                        if (!string.IsNullOrEmpty(province))
                        {
                            message = message.Replace(province, "");
                            message = message.Replace(",,", ",");
                            message = message.Replace(";,", ";");
                            message = message.Replace(";;", ";");
                        }
                    }

                    message = message + ";" + condition.Province;
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSDefaultProvince", "MLSDefaultProvince", message);
                }
                //订单列表加载订单
                IList<Bill_order> billOrderList = _orderListService.GetOrderListColumnAndDataByHighCondition(condition);
                // The high-search result replaces the grid rows directly, and the pager is then
                // reinitialised with false.
                _orderListView.LoadOrderListGridData(billOrderList);
                highSearchView.Close();
                _orderListView.InitPage(false);
            }
        }

        /// <summary>
        /// 显示备份历史订单查询界面
        /// </summary>
        public void ShowBackUpHistorySearchView()
        {
            // Start is followed by Dispose on the same cached instance. BackUpData reuses that
            // instance for the migration at start-up.
            BackUpOrderDataPresenter.Start();
            BackUpOrderDataPresenter.Dispose();
        }

        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _orderListService.GetOrdersByPageCondition(printTime, printIndex);
        }

        /// <summary>
        /// Builds one combo entry per order from GetOrdersByState that has a print batch time. Each
        /// entry's label is the time plus a printed suffix, and its value is the raw time. Orders
        /// without a time are skipped, and the result is empty when there are none.
        /// </summary>
        public IList<Bean> GetPrintBatchTimes()
        {
            IList<Bean> beans = new List<Bean>();
            IList<Bill_order> orderList = _orderListService.GetOrdersByState();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (var order in orderList)
                {
                    if (!string.IsNullOrEmpty(order.PrintBatchTime))
                    {
                        Bean bean = new Bean();
                        bean.Name = order.PrintBatchTime + " 已打印";
                        bean.Value = order.PrintBatchTime;
                        beans.Add(bean);
                    }
                }
            }
            return beans;
        }

        /// <summary>
        /// 显示查看/删除缺单界面
        /// </summary>
        public void MissedOrderSearchView()
        {
            MissedOrderView missedOrderView = new MissedOrderView();
            missedOrderView.InitalView(GetPrintBatchTimes());
            DialogResult result = missedOrderView.ShowDialog();
            if (result == DialogResult.OK)
            {
                string printTime = string.Empty;
                string printIndex = string.Empty;
                // With no condition, empty time and index strings go to the service. An index
                // containing both ',' and '-' ends the method without loading anything and without
                // closing the dialog.
                OrderMissedViewEntity condition = missedOrderView.GetAllCondition();
                if (condition != null)
                {
                    if (condition.printIndex.Contains(",") && condition.printIndex.Contains("-"))
                    {
                        return;
                    }

                    printTime = condition.printTime;
                    printIndex = condition.printIndex;
                }
                //订单列表加载订单
                IList<Bill_order> billOrderList = _orderListService.GetOrdersByPageCondition(printTime, printIndex);
                _orderListView.LoadOrderListGridData(billOrderList);
                missedOrderView.Close();
            }
        }

        /// <summary>
        /// 显示导出订单界面
        /// </summary>
        /// <param name="exportOrderIdList"></param>
        public void ShowExportView(IList<int> exportOrderIdList,bool isDelete)
        {
            // The id list must be set before Start, which reads it. After an export that deletes,
            // the list is searched again so the removed orders disappear.
            ExportOrderPresenter.ExportOrderIdList = exportOrderIdList;
            ExportOrderPresenter.Start(isDelete);
            if (isDelete)
            {
                RefreshBatchEdit();
            }
        }

        /// <summary>
        /// 显示导出待发货订单界面
        /// </summary>
        /// <param name="exportOrderIdList"></param>
        public void ShowWaitSendOrderExportView(IList<int> exportOrderIdList)
        {
            ExportOrderPresenter.ExportOrderIdList = exportOrderIdList;
            ExportOrderPresenter.StartWaitSendOrder();
            
        }


        /// <summary>
        /// 获取高级查询的订单状态列表
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetHighSearchOrderStates()
        {
            // The all-states entry uses -1. The other two entries take both their text and their
            // numeric value from OrderStateEnum.
            IList<Bean> beans = new List<Bean>();
            Bean orderState0 = new Bean();
            orderState0.Name = "全部订单状态";
            orderState0.Value = "-1";
            beans.Add(orderState0);
            Bean orderState1 = new Bean();
            orderState1.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Uncleared);
            orderState1.Value = ((int)OrderStateEnum.Uncleared).ToString();
            beans.Add(orderState1);
            Bean orderState2 = new Bean();
            orderState2.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Cleared);
            orderState2.Value = ((int)OrderStateEnum.Cleared).ToString();
            beans.Add(orderState2);
            return beans;
        }

        /// <summary>
        /// 获取订单状态列表
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetOrderStates()
        {
            // The fixed values -1, 0, 2, 3 and 5 are what the list view sends on as orderState. No
            // entry uses 1 or 4.
            IList<Bean> beans = new List<Bean>();
            Bean orderState0 = new Bean();
            orderState0.Name = "所有订单";
            orderState0.Value = "-1";
            beans.Add(orderState0);
            Bean orderState1 = new Bean();
            orderState1.Name = "待发货订单";
            orderState1.Value = "0";
            beans.Add(orderState1);
            Bean orderState2 = new Bean();
            orderState2.Name = "已发货订单";
            orderState2.Value = "2";
            beans.Add(orderState2);
            Bean orderState3 = new Bean();
            orderState3.Name = "售后订单";
            orderState3.Value = "3";
            beans.Add(orderState3);
            Bean orderState5 = new Bean();
            orderState5.Name = "已作废订单";
            orderState5.Value = "5";
            beans.Add(orderState5);
            return beans;
        }

        /// <summary>
        /// 获取快递公司
        /// </summary>
        public List<Renrafen.CommonUtil.Bean> GetShipCompany()
        {
            return _orderListService.GetCompanyIds();
        }

        /// <summary>
        /// 获取订单打印状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetPrintState()
        {
            // There is no all-states entry here; the dialog combos offer only the three
            // PrintStateEnum values, with the enum's int as each value.
            IList<Bean> beans = new List<Bean>();
            Bean orderState0 = new Bean();
            orderState0.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.None);
            orderState0.Value = ((int)PrintStateEnum.None).ToString();
            beans.Add(orderState0);
            Bean orderState1 = new Bean();
            orderState1.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.Printed);
            orderState1.Value = ((int)PrintStateEnum.Printed).ToString();
            beans.Add(orderState1);
            Bean orderState2 = new Bean();
            orderState2.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.Unprinted);
            orderState2.Value = ((int)PrintStateEnum.Unprinted).ToString();
            beans.Add(orderState2);
            return beans;
        }

        /// <summary>
        /// 获取当前所有的打印状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllPrintState()
        {
            // Values 0 to 3 combine the two print flags for the main screen: 0 means neither is
            // printed, 1 only the express slip, 2 only the delivery note, and 3 both. -1 means no
            // print filter.
            IList<Bean> beans = new List<Bean>();
            Bean orderState0 = new Bean();
            orderState0.Name = "全部打印状态";
            orderState0.Value = "-1";
            beans.Add(orderState0);
            Bean orderState1 = new Bean();
            orderState1.Name = "快递/发货单都未打印";
            orderState1.Value = "0";
            beans.Add(orderState1);
            Bean orderState2 = new Bean();
            orderState2.Name = "仅快递单已打印";
            orderState2.Value = "1";
            beans.Add(orderState2);
            Bean orderState3 = new Bean();
            orderState3.Name = "仅发货单已打印";
            orderState3.Value = "2";
            beans.Add(orderState3);
            Bean orderState4 = new Bean();
            orderState4.Name = "都已打印";
            orderState4.Value = "3";
            beans.Add(orderState4);
            return beans;
        }

        /// <summary>
        /// 获取当前所有的备注颜色
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllRemarkColors()
        {
            // Starts with the all-colors entry and then adds each RemarkColorEnum color in a fixed
            // order, using the enum's int as the value.
            IList<Bean> beans = new List<Bean>();
            Bean orderState0 = new Bean();
            orderState0.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.All);
            orderState0.Value = ((int)RemarkColorEnum.All).ToString();
            beans.Add(orderState0);
            Bean orderState1 = new Bean();
            orderState1.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Gray);
            orderState1.Value = ((int)RemarkColorEnum.Gray).ToString();
            beans.Add(orderState1);
            Bean orderState2 = new Bean();
            orderState2.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Green);
            orderState2.Value = ((int)RemarkColorEnum.Green).ToString();
            beans.Add(orderState2);
            Bean orderState3 = new Bean();
            orderState3.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Yellow);
            orderState3.Value = ((int)RemarkColorEnum.Yellow).ToString();
            beans.Add(orderState3);
            Bean orderState4 = new Bean();
            orderState4.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Orange);
            orderState4.Value = ((int)RemarkColorEnum.Orange).ToString();
            beans.Add(orderState4);
            Bean orderState5 = new Bean();
            orderState5.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Red);
            orderState5.Value = ((int)RemarkColorEnum.Red).ToString();
            beans.Add(orderState5);
            Bean orderState6 = new Bean();
            orderState6.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Blue);
            orderState6.Value = ((int)RemarkColorEnum.Blue).ToString();
            beans.Add(orderState6);
            return beans;
        }

        /// <summary>
        /// 获取当前所有的交易类型
        /// </summary>
        private IList<Bean> GetAllPayType()
        {
            // The all-types entry is -1; the four other entries take their text and value from
            // PayTypeEnum.
            IList<Bean> beans = new List<Bean>();
            Bean orderState0 = new Bean();
            orderState0.Name = "全部交易类型";
            orderState0.Value = "-1";
            beans.Add(orderState0);
            Bean orderState1 = new Bean();
            orderState1.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.COD);
            orderState1.Value = ((int)PayTypeEnum.COD).ToString();
            beans.Add(orderState1);
            Bean orderState2 = new Bean();
            orderState2.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.OnLine);
            orderState2.Value = ((int)PayTypeEnum.OnLine).ToString();
            beans.Add(orderState2);
            Bean orderState3 = new Bean();
            orderState3.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.Previous);
            orderState3.Value = ((int)PayTypeEnum.Previous).ToString();
            beans.Add(orderState3);
            Bean orderState4 = new Bean();
            orderState4.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.Switch);
            orderState4.Value = ((int)PayTypeEnum.Switch).ToString();
            beans.Add(orderState4);
            return beans;
        }

        /// <summary>
        /// 获取当前所有的退款状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllRefundSate()
        {
            // The all-states entry here uses -2 rather than the -1 used by the other lists; the
            // seven other entries come from RefundStateEnum.
            IList<Bean> beans = new List<Bean>();
            Bean orderState0 = new Bean();
            orderState0.Name = "全部状态";
            orderState0.Value = "-2";
            beans.Add(orderState0);
            Bean orderState1 = new Bean();
            orderState1.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.None);
            orderState1.Value = ((int)RefundStateEnum.None).ToString();
            beans.Add(orderState1);
            Bean orderState2 = new Bean();
            orderState2.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.Process);
            orderState2.Value = ((int)RefundStateEnum.Process).ToString();
            beans.Add(orderState2);
            Bean orderState3 = new Bean();
            orderState3.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.Completed);
            orderState3.Value = ((int)RefundStateEnum.Completed).ToString();
            beans.Add(orderState3);
            Bean orderState4 = new Bean();
            orderState4.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.Closed);
            orderState4.Value = ((int)RefundStateEnum.Closed).ToString();
            beans.Add(orderState4);
            Bean orderState5 = new Bean();
            orderState5.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.Behavior);
            orderState5.Value = ((int)RefundStateEnum.Behavior).ToString();
            beans.Add(orderState5);
            Bean orderState6 = new Bean();
            orderState6.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.Refused);
            orderState6.Value = ((int)RefundStateEnum.Refused).ToString();
            beans.Add(orderState6);
            Bean orderState7 = new Bean();
            orderState7.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.Other);
            orderState7.Value = ((int)RefundStateEnum.Other).ToString();
            beans.Add(orderState7);
            return beans;

        }

        /// <summary>
        /// 获取当前全部的评价状态
        /// </summary>
        private IList<Bean> GetAllEvaluateState()
        {
            // Evaluated is 1 and not evaluated is 0; -1 selects both.
            IList<Bean> beans = new List<Bean>();
            Bean orderState0 = new Bean();
            orderState0.Name = "全部状态";
            orderState0.Value = "-1";
            beans.Add(orderState0);
            Bean orderState1 = new Bean();
            orderState1.Name = "已评价";
            orderState1.Value = "1";
            beans.Add(orderState1);
            Bean orderState2 = new Bean();
            orderState2.Name = "未评价";
            orderState2.Value = "0";
            beans.Add(orderState2);
            return beans;
        }

        /// <summary>
        /// 获取当前所有时间天数列表
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllDayList()
        {
            // Values are day counts, with 30 and 90 standing for one and three months. -1 means no
            // time limit was chosen.
            IList<Bean> beans = new List<Bean>();
            Bean orderState0 = new Bean();
            orderState0.Name = "未选择";
            orderState0.Value = "-1";
            beans.Add(orderState0);
            Bean orderState1 = new Bean();
            orderState1.Name = "近1天";
            orderState1.Value = "1";
            beans.Add(orderState1);
            Bean orderState2 = new Bean();
            orderState2.Name = "近3天";
            orderState2.Value = "3";
            beans.Add(orderState2);
            Bean orderState3 = new Bean();
            orderState3.Name = "近7天";
            orderState3.Value = "7";
            beans.Add(orderState3);
            Bean orderState4 = new Bean();
            orderState4.Name = "近15天";
            orderState4.Value = "15";
            beans.Add(orderState4);
            Bean orderState5 = new Bean();
            orderState5.Name = "近1月";
            orderState5.Value = "30";
            beans.Add(orderState5);
            Bean orderState6 = new Bean();
            orderState6.Name = "近3月";
            orderState6.Value = "90";
            beans.Add(orderState6);
            return beans;
        }

        /// <summary>
        /// 获取当前所有下单时间，付款时间
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllOrderDayList()
        {
            // One combo mixes two filters. Order-time entries use the day count (1, 3, 7, 15) with
            // -1 for all. Payment-time entries use twice the day count (2, 6, 14, 30) with -2 for
            // all, so every entry has a distinct value. For example, paid in the last 7 days is
            // 14.
            IList<Bean> beans = new List<Bean>();
            Bean orderState0 = new Bean();
            orderState0.Name = "所有下单时间";
            orderState0.Value = "-1";
            beans.Add(orderState0);
            Bean orderState1 = new Bean();
            orderState1.Name = "   近1天下单";
            orderState1.Value = "1";
            beans.Add(orderState1);
            Bean orderState2 = new Bean();
            orderState2.Name = "   近3天下单";
            orderState2.Value = "3";
            beans.Add(orderState2);
            Bean orderState3 = new Bean();
            orderState3.Name = "   近7天下单";
            orderState3.Value = "7";
            beans.Add(orderState3);
            Bean orderState4 = new Bean();
            orderState4.Name = "   近15天下单";
            orderState4.Value = "15";
            beans.Add(orderState4);

            Bean orderState7 = new Bean();
            orderState7.Name = "所有付款时间";
            orderState7.Value = "-2";
            beans.Add(orderState7);
            Bean orderState8 = new Bean();
            orderState8.Name = "   近1天付款";
            orderState8.Value = "2";
            beans.Add(orderState8);
            Bean orderState9 = new Bean();
            orderState9.Name = "   近3天付款";
            orderState9.Value = "6";
            beans.Add(orderState9);
            Bean orderState10 = new Bean();
            orderState10.Name = "   近7天付款";
            orderState10.Value = "14";
            beans.Add(orderState10);
            Bean orderState11 = new Bean();
            orderState11.Name = "   近15天付款";
            orderState11.Value = "30";
            beans.Add(orderState11);
            return beans;
        }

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

        private IManageShortTitlePresenter _ManageShortTitlePresenter;

        private IColumnShowsSetPresenter _ColumnShowsSetPresenter;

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

        private IBatchDeleteOrderListPresenter _batchDeleteOrderListPresenter;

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
        /// Shared pattern for the batch edits. The sub-presenter runs its dialog and returns the
        /// edited orders through the out list, and only OK with at least one order refreshes those
        /// rows in place. Dispose is called whatever the result, while the property keeps the same
        /// instance cached.
        /// </summary>
        public void OnBatchEditPrintInfo(IList<int> codeList)
        {
            IList<Bill_order> orderList;
            DialogResult result = BatchEditPrintInfoPresenter.Start(codeList, out orderList);
            if (result == DialogResult.OK)
            {
                if (orderList != null && orderList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(orderList);
                }
            }
            BatchEditPrintInfoPresenter.Dispose();
        }

        public void OnBatchEditSellerNote(IList<int> codeList)
        {
            IList<Bill_order> orderList;
            DialogResult result = BatchEditSellerNotePresenter.Start(codeList, out orderList);
            if (result == DialogResult.OK)
            {
                if (orderList != null && orderList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(orderList);
                }
            }
            BatchEditSellerNotePresenter.Dispose();
        }

        public void OnBatchEditSalerInfo(IList<int> codeList)
        {
            IList<Bill_order> orderList;
            DialogResult result = BatchEditSalerInfoPresenter.Start(codeList, out orderList);
            if (result == DialogResult.OK)
            {
                if (orderList != null && orderList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(orderList);
                }
            }
            BatchEditSalerInfoPresenter.Dispose();
        }

        public void OnBatchDeleteOrder(IList<int> codeList)
        {
            DialogResult result = BatchDeleteOrderPresenter.Start(codeList);
            if (result == DialogResult.OK)
            {
                // On OK the detail pane is cleared first, so it no longer shows an order that may
                // be among the deleted ones; then the deleted ids are removed from the grid.
                _orderListView.ClearOrderProductDetail();
                _orderListView.BatchDeleteRefresh(codeList);
            }
            BatchDeleteOrderPresenter.Dispose();
        }

        /// <summary>
        /// 弃单
        /// </summary>
        public void AbandonOrder(IList<int> codeList)
        {
            // The service runs before the view: the grid drops these orders only after the service
            // call returns, and an exception leaves the grid unchanged.
            _orderListService.AbandonOrder(codeList);
            _orderListView.RefreshUserfulOrderList(codeList);
        }

        /// <summary>
        /// 恢复订单
        /// </summary>
        public void RecoveryOrder(IList<int> codeList)
        {
            // Mirror of AbandonOrder. Restored orders are taken out of the abandoned list once the
            // service call returns.
            _orderListService.RecoveryOrder(codeList);
            _orderListView.RefreshAbandonOrderList(codeList);
        }



        /// <summary>
        /// The grid's print state is set to the requested value even when the service returns
        /// false. The service result is only passed back to the caller.
        /// </summary>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            bool result = _orderListService.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
            _orderListView.RefreshPrintState(orderIdList, isPrinted, isLogistisc);
            return result;
        }

        /// <summary>
        /// 修改发货状态
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <param name="isDelivery"></param>
        /// <returns></returns>
        public bool SetDeliveryState(IList<int> orderIdList, bool isDelivery)
        {
            return _orderListService.SetDeliveryState(orderIdList, isDelivery);
        }

        /// <summary>
        /// After the send dialog finishes, the whole list is searched again rather than single rows
        /// being refreshed.
        /// </summary>
        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList)
        {
            BatchSendItemPresenter.Start(cannotSendCount, orderList);
            RefreshBatchEdit();
        }

        public void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList)
        {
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

        public void ShowDefaultProvince()
        {
            DefaultProvincePresenter.ShowView();
        }

        /// <summary>
        /// 发货单模板管理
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

        /// <summary>
        /// A change to the column layout needs a fresh search, so only OK triggers one; Dispose
        /// follows either way.
        /// </summary>
        public void OnColumnShowSetting()
        {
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
        /// 刷新批量编辑
        /// </summary>
        private void RefreshBatchEdit()
        {
            // Re-runs the list view's current search; called after operations that can change
            // which orders match the filters.
            _orderListView.SearchData();
        }

        public void OnBatchDeleteOrderList(int shopid)
        {
            BatchDeleteOrderListPresenter.Start(shopid);
            RefreshBatchEdit();
        }

        /// <summary>
        /// 下载订单（指定订单号时，只是刷新指定订单，不显示在列表中）
        /// </summary>
        public void DownloadOrder(string orderCodes, int shopId, bool onlyRefreshSelectedOrders)
        {
            // A selected-only refresh needs order codes. With none, it falls back to a full
            // download followed by a full search.
            if (onlyRefreshSelectedOrders && string.IsNullOrEmpty(orderCodes))
            {
                onlyRefreshSelectedOrders = false;
            }

            int orderCount = 0;
            bool isSelectedOrders = onlyRefreshSelectedOrders;
            // orderCount comes back through out. The shop combo is reloaded whatever the result,
            // so shops added by the download appear.
            bool result = DownloadOfOrderDetailPresenter.Start(orderCodes, shopId, isSelectedOrders, out orderCount);
            _orderListView.InitcmbShop(_orderListService.GetShop());
            if (result && orderCount > 0)
            {
                if (onlyRefreshSelectedOrders)
                {
                    IList<string> orderCodeList = new List<string>();
                    IList<Bill_order> orderList = new List<Bill_order>();
                    // Codes are separated by ';' and blanks are dropped. For example, A;;B; yields
                    // A and B, and only those two rows are reloaded in place.
                    string[] codes = orderCodes.Split(';');
                    for (int i = 0; i < codes.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(codes[i]))
                        {
                            orderCodeList.Add(codes[i]);
                        }
                    }
                    orderList = _orderListService.GetOrderListByOrderCodes(orderCodeList);
                    _orderListView.BatchEditRefresh(orderList);
                }
                else
                {
                    _orderListView.SearchData();
                }
            }
        }


        /// <summary>
        /// Looks an order up by its code, not its numeric id, through the code-list query. Returns
        /// the first match, or null when the query finds none.
        /// </summary>
        public Bill_order GetBillOrder(string orderId)
        {
            IList<string> orderIdList = new List<string>();
            IList<Bill_order> _billOrderList = new List<Bill_order>();
            orderIdList.Add(orderId);
            _billOrderList = _orderListService.GetOrderListByOrderCodes(orderIdList);
            if (_billOrderList.Count==0)
            {
                return null;
            }
            return _billOrderList[0];
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return _orderListService.GetBillOrderById(orderId);
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _orderListService.GetOrderListByOrderCodes(orderCodes);
        }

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
        /// Shared pattern for waybill cancel and re-fetch. The print presenter fills orderList by
        /// ref with the orders it changed, and those rows are refreshed before the message is
        /// checked. An empty message means success; any other message is shown as it is.
        /// </summary>
        public void Cancel(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> orderList = new List<Bill_order>();
            string message = OrdersPrintPresenter.Cancel(_billOrderList, ref orderList);
            _orderListView.BatchEditRefresh(orderList);
            if (string.IsNullOrEmpty(message))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
                return;
            }
            _orderListView.ShowErrorMsg(message);
        }

        public void TMSDisCard(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> orderList = new List<Bill_order>();
            string message = OrdersPrintPresenter.TMSDisCard(_billOrderList, ref orderList);
            _orderListView.BatchEditRefresh(orderList);
            if (string.IsNullOrEmpty(message))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
                return;
            }
            _orderListView.ShowErrorMsg(message);
        }

        public void PddWaybillDisCard(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> orderList = new List<Bill_order>();
            string message = OrdersPrintPresenter.PddWaybillDisCard(_billOrderList, ref orderList);
            _orderListView.BatchEditRefresh(orderList);
            if (string.IsNullOrEmpty(message))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
                return;
            }
            _orderListView.ShowErrorMsg(message);
        }

        public void CancelMailNo(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> orderList = new List<Bill_order>();
            string message = OrdersPrintPresenter.CancelMailNo(_billOrderList, ref orderList);
            _orderListView.BatchEditRefresh(orderList);
            if (string.IsNullOrEmpty(message))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
                return;
            }
            _orderListView.ShowErrorMsg(message);
        }

        /// <summary>
        /// Here a failure message opens the record dialog, except the exact text 未订购, which ends
        /// silently after the rows have been refreshed.
        /// </summary>
        public void GetNewDzmdCode(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> orderList = new List<Bill_order>();
            string message = OrdersPrintPresenter.GetNewDzmdCodeLogic(_billOrderList, ref orderList);
            _orderListView.BatchEditRefresh(orderList);
            if (string.IsNullOrEmpty(message))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
                return;
            }
            if (message != "未订购")
            {
                ShowLogisticsNoRecordView.Start(message);
                ShowLogisticsNoRecordView.ShowDialog();
            }
        }

        /// <summary>
        /// A failure here is shown in a plain MessageBox rather than in the list view's message
        /// area.
        /// </summary>
        public void TMSNewWaybillGet(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> orderList = new List<Bill_order>();
            string result = OrdersPrintPresenter.TMSNewWaybillCodeGet(_billOrderList, ref orderList);
            _orderListView.BatchEditRefresh(orderList);
            if (string.IsNullOrEmpty(result))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
                return;
            }
            MessageBox.Show(result);
        }

        public void PddWaybillNewGet(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> orderList = new List<Bill_order>();
            string result = OrdersPrintPresenter.PddWaybillNewCodeGet(_billOrderList, ref orderList);
            _orderListView.BatchEditRefresh(orderList);
            if (string.IsNullOrEmpty(result))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
                return;
            }
            MessageBox.Show(result);
        }

        public void ModifyKdInfo()
        {
            ModifyKdInfoPresenter.Start();
        }

        public void ShowLogisticsNoCount(int sysId)
        {
            LogisticsNoCountPresenter.Start(sysId);
        }

        /// <summary>
        /// 发货信息留存
        /// </summary>
        /// <returns></returns>
        public DialogResult DeliveryMessage()
        {
            // Creates a new dialog on each call and returns its modal result; nothing is stored by
            // this method.
            IsDeliveryOrdersView isDeliveryOrdersView= new IsDeliveryOrdersView();
           return isDeliveryOrdersView.ShowDialog();
        }

        /// <summary>
        /// 查询总页数
        /// </summary>
        public int GetTotalPageCount(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, ref int orderCount, int unite,int shipCompnayId)
        {
            // orderCount is taken by ref but forwarded as out, so the service always overwrites
            // the caller's value.
            return _orderListService.GetTotalPageCount( shopId,  orderState,  printState,  keyWord,  orderTimeValue,  sortingStyle,  unitState,out  orderCount,  unite, shipCompnayId);
        }

        /// <summary>
        /// 单店铺设置每页显示数
        /// </summary>
        /// <returns></returns>
        public DialogResult OnStartPageSizeView()
        {
            BatchPageSizeSetView view = new BatchPageSizeSetView();
            view.InitView();
            return view.ShowDialog();
        }

        /// <summary>
        /// 发送发货提醒短信
        /// </summary>
        public void SendSmsMessage(IList<Bill_order> orderList)
        {
            // An empty message from the send presenter shows the success text; otherwise the
            // returned message is shown.
            string message = BatchSendItemPresenter.SendSmsMessage(null, orderList, 2);
            if (string.IsNullOrEmpty(message))
            {
                _orderListView.ShowErrorMsg("批量发送发货提醒短信成功!");
                return;
            }
            _orderListView.ShowErrorMsg(message);
        }

        /// <summary>
        /// 获取合并客户订单
        /// </summary>
        public Dictionary<string, string> GetUniteBillorderList(IList<Bill_order> orderList)
        {
            // Groups orders by receiver name, mobile and address joined with ';', and each key
            // maps to that receiver's order codes joined with ';'. For example, A1 and A2 sent to
            // the same person and address give one entry with value A1;A2, while A3 with a
            // different mobile gets its own entry. Null or empty input gives an empty dictionary.
            Dictionary<string, string> dicuniteOrder = new Dictionary<string, string>();
            //判断数据库里已拆单的订单是否有合并订单
            if (orderList != null && orderList.Count > 0)
            {
                string str = "";
                foreach (Bill_order info in orderList)
                {
                    str = info.Receivername + ";" + info.Receivermobile + ";" + info.Buyeraddress;
                    if (dicuniteOrder.ContainsKey(str))
                    {
                        dicuniteOrder[str] += ";" + info.Ordercode;
                    }
                    else
                    {
                        dicuniteOrder.Add(str, info.Ordercode);
                    }
                }
            }
            return dicuniteOrder;
        }

        /// <summary>
        /// 合并订单提示信息界面
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowUniteMessage(string message, bool unite)
        {
            SearchMessageShow view = new SearchMessageShow();
            view.InitView(message, unite);
            return view.ShowDialog();
        }

        public DialogResult ShowNumsCountTips()
        {
            ShowNumsCountTip showNumsCountTip = new ShowNumsCountTip();
            return showNumsCountTip.ShowDialog();
        }


        /// <summary>
        /// 发货提醒显示
        /// </summary>
        /// <param name="dicOrderCode">订单号</param>
        /// <param name="showTime">显示时间</param>
        public void show(Dictionary<int, IList<string>> dicOrderCode, int showTime)
        {
            // The display time has a floor of 10: for example, 5 becomes 10 and 12 stays 12. The
            // same adjusted time is passed to ShowPddUseCaiNiao.
            if (showTime < 10)
            {
                showTime = 10;
            }
            CustomMessageShowPresenter.StarCustomMessageShowView(3, true, dicOrderCode, showTime, Color.Red, Color.Blue);
            _orderListView.ShowPddUseCaiNiao(showTime);
        }

        /// <summary>
        /// 开通菜鸟通提醒显示
        /// </summary>
        public void UserCaiNiaoShow()
        {
            // Shows a fixed text and help link for 10 seconds, through the same popup presenter
            // that show uses.
            CustomMessageShowPresenter.StarCustomMessageShowView(1, true, "开通拼多多电子面单，享流量免罚特权，提升打单稳定性及发货速度，规避物流处罚",
                "http://www.vendor-help.example/help/5254.html", 10,Color.Red,Color.Blue);
        }

        public bool GetPddUseCaiNiao()
        {
            return _orderListService.GetPddUsCaiNiao();
        }

        /// <summary>
        /// 获取未发货订单，菜鸟获取正在揽件的订单信息
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, IList<Bill_order>> GetNoActualDeliveryOrder()
        {
            return _orderListService.GetNoActualDeliveryOrder();
        }

        /// <summary>
        /// 获取待发货订单
        /// </summary>
        /// <returns></returns>
        public IList<string> GetNoDeliveryOrder()
        {
            return _orderListService.GetNoDeliveryOrder();
        }

        public void UpdateOrderDeliveryMessage(IList<Bill_order> orderList)
        {
            // The list is searched again after the express check, so any delivery changes made by
            // the check appear.
            BillOrderExpressCheckPresenter.Start(orderList);
            RefreshBatchEdit();
        }

        public void OnStartExpressSearch(IList<Bill_order> orderList)
        {
            BillOrderExpressSearchPresenter.Start(orderList);
        }

        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
            return _orderListService.GetAfterSaleOrders(orderList);
        }

        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            _orderListService.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        public void TooltipViewShow(Point point, int totalCount, int monthCount)
        {
            // The warning shows when there are more than 50000 orders in total or when monthCount
            // is above zero. For example, totalCount 60000 shows the warning and, if IsDataBackUp
            // is off, also opens the history view.
            if (totalCount > 50000 || monthCount > 0)
            {
                string message = "当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除三个月前的历史订单或者其他时间段的订单。";
                TooltipTextPresenter.SetViewShow(point, message);
            }

            if (totalCount > 50000)
            {
                bool isDataBackUp = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "IsDataBackUp", "PDDIsDataBackUp", ""));
                if (!isDataBackUp)
                {
                    ShowBackUpHistorySearchView();
                }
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
            SetBillOrderUnitView setBillOrderUnitView = new SetBillOrderUnitView();
            setBillOrderUnitView.InitView();
            setBillOrderUnitView.ShowDialog();
        }

        /// <summary>
        /// 备份订单数据(按配置的间隔天数将数据移动到历史表)
        /// </summary>
        private string BackUpOrderData()
        {
            // Moves orders to history when migration is enabled and the interval has passed. A
            // stored last-run date whose text contains 0001, the unset DateTime, is treated as
            // exactly one interval ago, so the first enabled start migrates at once. With interval
            // 30, a last run 40 days ago migrates and one 10 days ago does not. An interval of 0
            // migrates on every start. The method returns empty text on success or skip, and
            // otherwise the error text.
            string message = string.Empty;
            try
            {
                bool isDataBackUp = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "IsDataBackUp", "PDDIsDataBackUp", ""));
                if (isDataBackUp)
                {
                    int backUpDateInterval = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "DataBackUpDate", "PDDDataBackUpDate", ""));
                    DateTime dtBackUpDate = DataConvert.ToDateTime(ToolServer.ConfigData.GetUserConfig("AppConfig", "DataBackUp", "PDDDataBackUp", ""));
                    if (DataConvert.ToString(dtBackUpDate).Contains("0001"))
                    {
                        dtBackUpDate = DateTime.Now.AddDays(-backUpDateInterval);
                    }
                    DateTime dt = DateTime.Now;
                    if ((dt - dtBackUpDate).TotalDays >= backUpDateInterval)
                    {
                        message = DataConvert.ToString(ExcuteUseProgessBar.Excute("迁移数据", BackUpData));
                        // On failure the time is not stored, so the migration is tried again at
                        // the next start. On success the current time becomes the new last run.
                        if (!string.IsNullOrEmpty(message))
                        {
                            Log.WriteLog(message);
                        }
                        else {
                            ToolServer.ConfigData.SetUserConfig("AppConfig", "DataBackUp", "PDDDataBackUp", dt.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and turned into a message, so Start still shows the view
                // and reports the failure.
                Log.WriteLog(ex);
                message = "数据迁移出错," + ex.Message;
            }
            return message;
        }

        /// <summary>
        /// Progress-bar callback that returns the presenter's result; BackUpOrderData converts it
        /// to a string in which empty means success.
        /// </summary>
        private object BackUpData(params object[] parms)
        {
            return BackUpOrderDataPresenter.BackUpOrderData();
        }

        /// <summary>
        /// 为一些常用列字段添加索引，提高查询速度
        /// </summary>
        private void CreatIndex()
        {
            ExcuteUseProgessBar.Excute("创建索引", StartCreaIndex);
        }

        private object StartCreaIndex(params object[] parms)
        {
            try
            {
                // Errors are swallowed, so start-up continues. The UpdateSql flag is written only
                // when the index update returns without throwing, and the callback returns true
                // either way.
                _service.UpdateSqlofbill_order_index();
                ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql", "PDDSql", "true");
            }
            catch { }
            return true;
        }

        /// <summary>
        /// 初始化特大优惠打印显示界面
        /// </summary>
        public void OnStartPreferentialView()
        {
            // Reads the image from the list view, so Start must have run first. The same end time
            // and value are passed to both presenter calls.
            Image image = _orderListView.GetPreferentialImage();
            DateTime endTime = DataConvert.ToDateTime("2019-12-31 23:59:59");
            PreferentialPresenter.SetViewShow(true, 49, endTime);
            PreferentialPresenter.Start("萌推活动", "http://www.vendor-help.example/help/5313.html", image, 10, endTime, 49);
        }

        /// <summary>
        /// 拼多多3个小时检测
        /// </summary>
        public void SetExpressFunction()
        {
            // Maintains a three-hour window for the express check. The first start stores the
            // current time and sets StartExpressCheck to true, and any start more than three hours
            // after that stored time sets the flag to false. For example, stored 09:00 plus 3
            // hours is before 12:30, so the flag turns false. The stored time is never moved
            // forward here.
            string msgTime = ToolServer.ConfigData.GetUserConfig("AppConfig", "PddExpressCheckFunction", "DataTime", "");
            var time = DateTime.Now;
            if (string.IsNullOrEmpty(msgTime))
            {
                time = System.DateTime.Now;
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PddExpressCheckFunction", "DataTime", time.ToString("yyyy-MM-dd HH:mm:ss"));
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PddExpressCheckFunction", "StartExpressCheck", "true");

            }
            else
            {
                time = DataConvert.ToDateTime(msgTime);
            }

            if (time.AddHours(3) < DateTime.Now)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PddExpressCheckFunction", "StartExpressCheck", "false");
            }
        }

        #region 导入订单
        public void UpdateBillOrder(IList<Bill_order> orderList)
        {
            // The orders are saved before their logistics numbers are passed on by the print
            // presenter.
            _orderListService.UpdateBillOrder(orderList);
            OrdersPrintPresenter.UpLogisticsNosFunction(orderList);

        }

        public void OnStartImportOrders()
        {
            OrderImportView orderImportView = new OrderImportView();
            // The import view receives this presenter, and the list is searched again after the
            // dialog closes, whatever its result.
            orderImportView.InitView(this);
            orderImportView.ShowDialog();
            _orderListView.SearchData();
        }
        #endregion

        #region 状态刷新，物流刷新
        public void OnCheckOrderStatus(IList<Bill_order> orderList)
        {
            // The completion message is shown even when the update returned false. Only a true
            // result triggers a new search.
            bool flag = DataConvert.ToBoolean(ExcuteUseProgessBar.Excute("更新订单状态", OnCheckOrderStatus, orderList));
            _orderListView.ShowErrorMsg("订单状态更新完成!");
            if (flag)
            {
                _orderListView.SearchData();
            }
        }

        private object OnCheckOrderStatus(params object[] parms)
        {
            try
            {
                // Any exception becomes false, which the caller treats as nothing to refresh.
                return _orderListService.OnCheckOrderStatus(parms[0] as IList<Bill_order>);
            }
            catch
            {
                return false;
            }

        }

        public void GetOrderStatus(IList<Bill_order> orderList)
        {
            _orderListService.GetOrderStatus(orderList);
        }

        /// <summary>
        /// 获取未发货订单id
        /// </summary>
        /// <returns></returns>
        public IList<string> GetWaiDeliveryOrders()
        {
            return _orderListService.GetWaiDeliveryOrders();
        }

        /// <summary>
        /// 查询超过7天未发货订单订单状态更新为买家付款以后，未发货的订单被关闭
        /// </summary>
        public void UpdateOrderStatus()
        {
            _orderListService.UpdateOrderStatus();
        }

        /// <summary>
        /// 物流刷新
        /// </summary>
        public void OnStartZhuzhuExpressCheck(IList<Bill_order> orderList)
        {
            // Passes the _appId field along with the orders to the express check.
            ZhuzhuExpresCheckPresenter.Start(orderList,_appId);
        }

        public void OnStartZhuzhuExpressQurey(IList<Bill_order> orderList)
        {
            // A non-null result goes through the batch send flow with 0 unsendable orders, and
            // that flow also refreshes the list.
            IList<Bill_order> billOrderList = ZhuzhuExpresCheckPresenter.Start(orderList);
            if (billOrderList != null)
            {
                OnBatchSendItem(0, billOrderList);
            }
        }

        #endregion

        #region 打印

        public void PrintDelivery(IList<Bill_order> selectedOrders)
        {
            OrdersPrintPresenter.StartDeliveryView(selectedOrders);
        }

        public void PrintLogistics(IList<Bill_order> selectedOrders)
        {
            //选择需要打印的快递单，要在第一次直接点打印快递单时候提示用户打印面板的位置。因为很多人反映直接点击打印快递单，还没有选择纸张大小就已经打印了一张出来，然后选择之后又运单要求重打。
            Bill_printSet printParam = _printSetService.GetPrintSet();
            if (printParam == null)
            {
                PrintSetPresenter.Start();
            }

            printParam = _printSetService.GetPrintSet();
            if (printParam != null)
            {
                if (printParam.Usemultiprinter)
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
            // Same settings check as PrintLogistics, applied to printing delivery notes and
            // express slips together.
            Bill_printSet printParam = _printSetService.GetPrintSet();
            if (printParam == null)
            {
                PrintSetPresenter.Start();
            }

            printParam = _printSetService.GetPrintSet();
            if (printParam != null)
            {
                if (printParam.Usemultiprinter)
                {
                    OrdersPrintPresenter.StartDeliveryAndLogisticsPluralityView(selectedOrders);
                }
                else
                {
                    OrdersPrintPresenter.StartDeliveryAndLogisticsSingleView(selectedOrders);
                }
            }
        }

        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId,ref string message)
        {
            return _orderListService.GetPackageDeliveryInfo(logistisctNo, shipCompanyId,ref message);
        }

        /// <summary>
        /// 显示网点查询页面
        /// </summary>
        public void ShowOutletsSearchPage(string address,int companyId)
        {
            // A configured URL replaces the built-in default. The address is URL-encoded into
            // searchText, and when the company id resolves, its Kd100CompanyId is added as a
            // further parameter.
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "OutletsSearch", "http://www.kuaidi100.com/network.jsp");
            url = url + "?searchText=" + System.Web.HttpUtility.UrlEncode(address);
            Renrafen.ToolBox.DbEntity.Sys_shipCompany company = ToolServer.BaseData.GetShipCompanyById(companyId);
            if (company != null)
            {
                url = url + "&company=" + company.Kd100CompanyId;
            }
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _orderListService.GetOrderListByIds(ids);
        }

        public void PrintSplitLogistics(IList<Bill_order> selectedOrders)
        {
            // Opens the settings dialog when none are stored, then starts the split print view
            // without reading the settings again.
            Bill_printSet printParam = _printSetService.GetPrintSet();
            if (printParam == null)
            {
                PrintSetPresenter.Start();
            }

            OrdersPrintPresenter.StartSplitLogisticsSingleView(selectedOrders);
        }

        #endregion

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return _orderListService.GetLogisticsNoCountByOrderCode(orderCode);
        }

        /// <summary>
        /// 显示物流公司转换界面
        /// </summary>
        public void ShowExperessTransferSet()
        {
            ExpressTransferSetPresenter.Start();
        }
        public void ShowSFSet()
        {
            AddDzmdInfoPresenter.Start();
        }

        public void ShowWaybillCount()
        {
            WaybillCountPresenter.Start(26);
        }

        public string CreateBSOrder(IList<int> orderIdList)
        {
            return OrdersPrintPresenter.CreateBSOrder(orderIdList);
        }

        public void ShowBuyerMessageSet()
        {
            BuyerMessageSetPresenter.Start();
        }

        /// <summary>
        /// 获取已发货订单，且快递公司为圆通/韵达，申通的物流信息，如果物流信息极为相似，则捕获剩下模糊部分
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, List<string>> GetDeliveryOrdersExpressMessag()
        {
            return _orderListService.GetDeliveryOrdersExpressMessage();
        }

        /// <summary>
        /// 获取已发货订单ID
        /// </summary>
        /// <returns></returns>
        public IList<string> GetDeliveryOrdersExpressCheck()
        {
            return _orderListService.GetDeliveryOrdersExpressCheck();
        }

        public IList<string> GetAfterSaleOrdersCode()
        {
            return _orderListService.GetAfterSaleOrdersCode();
        }

        public void ShowShipSorting(int sysId)
        {
            // The ship-company combo is reloaded after the sorting dialog so it reflects any
            // changes made there.
            _shipSortingPresenter.Start(sysId);
            _orderListView.InitcmbShipCompany(GetShipCompany());
        }

        /// <summary>
        /// 获取所有的分拣关系
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public IList<Bill_shipSorting> GetShipSortingsByCompanyId(int companyId)
        {
            return _shipSortingPresenter.GetShipSortingsByCompanyId(companyId);
        }

        /// <summary>
        /// 批量修改订单分拣关系
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public IList<Bill_shipSorting> GetShipSortingsByLevel(int level)
        {
            return _shipSortingPresenter.GetShipSortingsByLevel(level);
        }

        public DataTable GetDistrictIdAndCompanyId()
        {
            return _orderListService.GetDistrictIdAndCompanyId();
        }

        public DataTable GetOrderInfo()
        {
            return _orderListService.GetOrderInfo();
        }

        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            _orderListService.UpdateOrderCompanyId(companyId, orderCode);
        }

        public void ShowTMSSetView()
        {
            OrdersPrintPresenter.ShowTMSSetView();
        }


        public void ShowJDCodeView()
        {
            EditMerchantCodePresenter.Start();
        }

        public Bill_order GetOrder(int id)
        {
            return _orderListService.GetOrder(id);
        }

        public void ShowPrintBottomSheetView(Bill_order order)
        {
            PrintBottomSheetView.InitialView(order);
            PrintBottomSheetView.ShowDialog();
        }

        public void RepeatPrint(Bill_order order)
        {
            OrdersPrintPresenter.RepeatPrint(order);
        }

        public void RepeatView(Bill_order order)
        {
            OrdersPrintPresenter.RepeatView(order);
        }

        public void ShowJDSuperZoneSet()
        {
            JDSuperZoneSetPresenter.Start();
        }

        public void GetNewJDCode(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> orderList = new List<Bill_order>();
            string message = string.Empty;
            bool isJDLogisticsShow = false;
            // Decides the isJDLogisticsShow flag. Without the Pdd check, the CaiNiaoPrintRecord
            // setting decides, and it defaults to true. With the check, an empty or pddtool tool
            // value always sets true, sszgtool follows CaiNiaoPrintRecord, and any other value
            // leaves the flag false. For example, check on, tool sszgtool and record false gives
            // false.
            bool isPddShow = PddCheck.GetPddShow();
            string pddtoolval = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
            string caiNiaoPrintRecord = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");

            if (isPddShow)
            {
                if (string.IsNullOrEmpty(pddtoolval) || pddtoolval == "pddtool")
                {
                    isJDLogisticsShow = true;
                }
                else if (pddtoolval == "sszgtool")
                {
                    if (caiNiaoPrintRecord == "true")
                    {
                        isJDLogisticsShow = true;
                    }
                    else
                    {
                        isJDLogisticsShow = false;
                    }
                }

            }
            else
            {
                if (caiNiaoPrintRecord == "true")
                {
                    isJDLogisticsShow = true;
                }
                else
                {
                    isJDLogisticsShow = false;
                }
            }

            OrdersPrintPresenter.LogisticsPrintedViewJD(_billOrderList, false, false, false, isJDLogisticsShow, true);

            // Each order is reloaded by id after the print step, so the refreshed rows carry what
            // that step stored.
            foreach (Bill_order order in _billOrderList)
            {
                Bill_order _order = GetOrder(order.Id);
                orderList.Add(_order);
            }

            _orderListView.BatchEditRefresh(orderList);
            if (string.IsNullOrEmpty(message))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
                return;
            }
            _orderListView.ShowErrorMsg(message);

        }

        public void ShowNumsCountTip()
        {
            SetNumsCountShowView.InitView();
            SetNumsCountShowView.ShowDialog();
        }

        public void ShowKdnServiceView()
        {
            KdnServiceSetPresenter.Start();
        }

        public void DeleteSplitRecordAll()
        {
            _orderListService.DeleteSplitRecordAll();
        }

        public void ShowPrintTipSet()
        {
            PrintTipSetView.ShowDialog();
        }

        /// <summary>
        /// 展示快递鸟运费清算
        /// </summary>
        public void ShowKdnCountView()
        {
            string ebusinessID = ToolServer.ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", "");
            string appKey = ToolServer.ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "AppKey", "");
            string regName = ToolServer.ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "RegName", "");
            string regPhone = ToolServer.ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "RegPhone", "");
            // A missing id or key opens registration once and then rereads all four settings. If
            // they are still missing, a message is shown and the method stops.
            if (string.IsNullOrEmpty(ebusinessID) || string.IsNullOrEmpty(appKey))
            {
                KdnRegPresenter.Start();
                ebusinessID = ToolServer.ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", "");
                appKey = ToolServer.ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "AppKey", "");
                regName = ToolServer.ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "RegName", "");
                regPhone = ToolServer.ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "RegPhone", "");
                if (string.IsNullOrEmpty(ebusinessID) || string.IsNullOrEmpty(appKey))
                {
                    MessageBox.Show("未成功注册，无法进行运费结算查看!");
                    return;
                }
            }
            string ip = GetLocalIP();
            // Builds the request body as a JSON object by string concatenation from name, phone
            // and local IP. The body is signed with the app key, and then both body and signature
            // are URL-encoded as UTF-8 before going into the query string.
            string postdata = "{\"CustomerName\":\"" + regName + "\",\"PhoneNo\":\"" + regPhone + "\",\"IPAddress\":\"" + ip + "\"}";
            string dataSign = KD.Api.KdClient.Encrypt(postdata, appKey, "UTF-8");
            dataSign = System.Web.HttpUtility.UrlEncode(dataSign, Encoding.UTF8);
            postdata = System.Web.HttpUtility.UrlEncode(postdata, Encoding.UTF8);
            string url = "http://api.freight.kdniao.com/homeIndex.json?EBusinessID=" + ebusinessID + "&DataSign=" + dataSign + "&RequestData=" + postdata;
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 获取可用IP
        /// </summary>
        /// <returns></returns>
        public static string GetLocalIP()
        {
            // Parses route print output for the default-route line, whose destination and mask are
            // both 0.0.0.0. Group 1 is the gateway column and group 2, which is returned, is the
            // interface address.
            string result = RunApp("route", "print", true);
            Match m = Regex.Match(result, @"0.0.0.0\s+0.0.0.0\s+(\d+.\d+.\d+.\d+)\s+(\d+.\d+.\d+.\d+)");
            if (m.Success)
            {
                return m.Groups[2].Value;
            }

            // Fallback when no default-route line matches: connect by TCP to an external web host
            // on port 80 and take the local end's address. Any failure returns null.
            try
            {
                System.Net.Sockets.TcpClient c = new System.Net.Sockets.TcpClient();
                c.Connect("www.baidu.com", 80);
                string ip = ((System.Net.IPEndPoint)c.Client.LocalEndPoint).Address.ToString();
                c.Close();
                return ip;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Starts the program without a window and with stdout redirected, waits 100 ms, kills it
        /// if it is still running, and then reads what it wrote. On any exception the exception
        /// text is returned instead of output. GetLocalIP's pattern then finds no match and falls
        /// back to its TCP method.
        /// </summary>
        public static string RunApp(string filename, string arguments, bool recordLog)
        {
            try
            {
                if (recordLog)
                {
                    System.Diagnostics.Trace.WriteLine(filename + " " + arguments);
                }
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                proc.StartInfo.FileName = filename;
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.Arguments = arguments;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.UseShellExecute = false;
                proc.Start();
                using (System.IO.StreamReader sr = new System.IO.StreamReader(proc.StandardOutput.BaseStream, Encoding.Default))
                {
                    //让exe运行一段时间，获取需要的信息后再kill,免得最初的系统启动时间影响截获时间
                    Thread.Sleep(100);
                    if (!proc.HasExited)
                    {
                        proc.Kill();
                    }
                    // Reading happens after the kill, so the result holds whatever the process
                    // wrote within roughly the first 100 ms plus what was already buffered.
                    string txt = sr.ReadToEnd();
                    sr.Close();
                    if (recordLog)
                    {
                        System.Diagnostics.Trace.WriteLine(txt);
                    }
                    return txt;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// 面单公用
        /// </summary>
        /// <returns></returns>
        public int ShowShareView()
        {
            // State is read from the same cached presenter after Show returns.
            WayBillCodeSharePresenter.Show();
            return WayBillCodeSharePresenter.State;


        }


        /// <summary>
        /// 面单分享管理界面 面单管家管理后台
        /// </summary>

        public void ShowShareListView()
        {
            WayBillCodeSharePresenter.Start();
        }


        /// <summary>
        /// 面单借用明细界面
        /// </summary>

        public void ShowBeSharedView()
        {
            WayBillCodeSharePresenter.ShowBeSharedView();
        }
    }
}
