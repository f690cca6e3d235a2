/*
 * Drives the main order-list screen of an order-printing client. It builds the list view, prepares
 * the local order store, fills the search combos, and answers the view's callbacks for searching,
 * editing, printing, waybill actions, address-change review and polling. Start must run first,
 * because only the View getter, reached from Start, assigns _orderListView, and most later methods
 * write to that field. Dialog presenters sit behind properties that resolve through ObjectGetter
 * on first use and then stay cached. Slow work goes through ExcuteUseProgessBar.Excute as a params
 * object[] delegate, so arguments and results travel as positional arrays that both sides must
 * read in the same order.
 */
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.PrintInfo.IPresenter;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;
using jalrero.PDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JALDATRO.Request;

using jalrero.DOUYINOrderPrint.DbEntity.Enum;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    /// <summary>
    /// Holds the five services given to the constructor plus a cache of sub-presenters and views;
    /// nothing here touches the UI until Start or the View getter runs.
    /// </summary>
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        #region Ioc注入接口

        /// <summary>
        /// Main data access for this presenter. Shop lists, order queries and saves, index
        /// building, polling of after-sale, address and close events, and address checks all go
        /// through it.
        /// </summary>
        private readonly IOrderListService _orderListService;
        private IEncryptAndDecryptDataPresenter _encryptAndDecryptDataPresenter;
        private IPrintInfoPresenter _printInfoPresenter;
        private readonly IPrintSetService _printSetService;
        private readonly IColumnShowsSetService _columnShowsSetService;
        private readonly IToolService _service;
        /// <summary>
        /// Injected address-confirm presenter. ShowAddressConfirm() and the message lookups
        /// (GetMsgByCode, GetMsgByWhere, GetRefundMsgCode, GetCancalMsgCode,
        /// GetTradeAddressBillOrder) use this instance. ShowAddressConfirm(ref ...) and
        /// EditAddressConfirm use the separately cached BacthAddressConfirmPresenter, which can be
        /// a different object of the same interface.
        /// </summary>
        private readonly IBacthAddressConfirmPresenter _ConfirmPresenter;
        /// <summary>
        /// Container view built once by the View getter. Dispose detaches and disposes it and sets
        /// the field back to null, so the next View access creates a fresh one.
        /// </summary>
        private OrderListAndDetailView _orderListAndDetailView;
        /// <summary>
        /// Inner list view taken from the container on every View access. It stays null until View
        /// is read, so every method that calls into it depends on Start having run.
        /// </summary>
        private OrderListView _orderListView;
        private IBillOrderExpressCheckPresenter _billOrderExpressCheckPresenter;
        private IBillOrderExpressSearchPresenter _billOrderExpressSearchPresenter;
        /// <summary>
        /// Set by SettingLocationCity just before its dialog opens. GetAllCityByProvinceId and
        /// GetAllDistrictByCityId read it, so those two lookups use whatever value that dialog flow
        /// last stored.
        /// </summary>
        private int _sysId;
        private IBatchDeleteOrderPresenter _batchDeleteOrderPresenter;
        private IBatchEditPrintInfoPresenter _batchEditPrintInfoPresenter;
        private IBuyerMessagePresenter _buyerMessagePresenter;
        private IBatchEditSalerInfoPresenter _batchEditSalerInfoPresenter;
        private IBatchEditSellerNotePresenter _batchEditSellerNotePresenter;
        private IBatchSendItemPresenter _batchSendItemPresenter;
        private IBatchTradeRatePresenter _batchTradeRatePresenter;
        private IDownloadOfOrderDetailPresenter _downloadOfOrderDetailPresenter;
        private IExportOrderPresenter _exportOrderPresenter;
        private jalrero.DOUYINOrderPrint.IPresenter.IPrintSetPresenter _printSetPresenter;
        private IBillOfLoadingPresenter _billOfLoadingPresenter;
        private IBillOrderSortSettingPresenter _billOrderSortSettingPresenter;
        private IZhuzhuExpresCheckPresenter _zhuzhuExpressCheckPresenter;
        private IBatchProductSendItemPresenter _batchProductSendItemPresenter;
        private IDistrictScreeningPresenter _districtScreeningPresenter;
        private IShipSortingPresenter _shipSortingPresenter;
        private IWayBillCodeSharePresenter _wayBillCodeSharePresenter;
        private IEditMerchantCodePresenter _editMerchantCodePresenter;
        private IKdnServiceSetPresenter _KdnServiceSetPresenter;
        private ILogisticsNoCountPresenter _logisticsNoCountPresenter;
        private IWaybillCountPresenter _waybillCountPresenter;
        private IAddDzmdInfoPresenter _addDzmdInfoPresenter;
        private IExpressTransferSetPresenter _expressTransferSetPresenter;
        private IPreferentialPresenter _preferentialPresenter;
        /// <summary>
        /// Backing field for ShowLogisticsNoRecordView. GetNewDzmdCode and GetNewAlphaDzmdCode
        /// reuse this one instance, while ShowSendGoodsTradeeAddress builds its own separate view
        /// each time.
        /// </summary>
        private ShowLogisticsNoRecordView _showLogisticsNoRecordView;
        private IShipTemplateManagePresenter _shipTemplateManagePresenter;
        private IDefaultProvincePresenter _defaultProvincePresenter;
        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;
        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        private IModifyKdInfoPresenter _modifyKdInfoPresenter;
        private ICustomMessageShowPresenter _customMessageShowPresenter;
        private ITooltipTextPresenter _tooltipTextPresenter;
        /// <summary>
        /// Public field behind the lazily resolved BacthAddressConfirmPresenter property. It has
        /// the same type as the injected _ConfirmPresenter but is filled independently through
        /// ObjectGetter.
        /// </summary>
        public IBacthAddressConfirmPresenter _bacthAddressConfirmPresenter;
        public IDistributeOrderPresenter _distributeOrderPresenter;
        private IOrdersPrintPresenter _ordersPrintPresenter;
        private IColumnShowsSetPresenter _ColumnShowsSetPresenter;
        private IManageShortTitlePresenter _ManageShortTitlePresenter;
        private IManageDeleveryPresenter _manageDeleveryPresenter;
        private IBatchDeleteOrderListPresenter _batchDeleteOrderListPresenter;
        /// <summary>
        /// Polling popup created by CustomMessaeShow the first time any polled count is positive,
        /// and updated in place on later rounds.
        /// </summary>
        private CustomMessaeShowView _CustomView;
        #endregion
        /// <summary>
        /// Passed unchanged to ZhuzhuExpresCheckPresenter.Start by OnStartZhuzhuExpressCheck; no
        /// other method reads it.
        /// </summary>
        private string _appId = "YOUR_APP_ID";
        /// <summary>
        /// Only stores the injected services. The view and all other presenters are created on
        /// demand, so constructing this class opens no window and resolves nothing else.
        /// </summary>
        public OrderListPresenter(IOrderListService orderListService, IPrintSetService printSetService, IColumnShowsSetService columnShowsSetService, IToolService service, IBacthAddressConfirmPresenter ConfirmPresenter)
        {
            _orderListService = orderListService;
            _printSetService = printSetService;
            _columnShowsSetService = columnShowsSetService;
            _ConfirmPresenter = ConfirmPresenter;
            _service = service;
        }

        /// <summary>
        /// Lazy accessor: the first read resolves the presenter through ObjectGetter and stores it
        /// in the field, and later reads return the stored instance. Most presenter properties
        /// below follow this pattern, and those with a setter let the cached instance be replaced
        /// from outside.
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
        /// Private lazy accessor with a setter; ShowPrintInfo is its only reader in this class.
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
        /// <summary>
        /// Used by ShowShipSorting, which reloads the shipping-company combo once this presenter's
        /// dialog returns.
        /// </summary>
        private IShipSortingPresenter shipSortingPresenter
        {
            get
            {
                if (_shipSortingPresenter == null)
                {
                    _shipSortingPresenter = ObjectGetter.GetPresenter<IShipSortingPresenter>();
                }
                return _shipSortingPresenter;
            }
            set { _shipSortingPresenter = value; }
        }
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
        //优惠活动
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
        /// Unlike the presenter properties, this one builds the record view directly with new
        /// rather than through ObjectGetter. The setter lets the cached dialog be swapped out.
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

        public IBatchProductSendItemPresenter BatchProductSendItemPresenter
        {
            get
            {
                if (_batchProductSendItemPresenter == null)
                {
                    _batchProductSendItemPresenter = ObjectGetter.GetPresenter<IBatchProductSendItemPresenter>();
                }
                return _batchProductSendItemPresenter;
            }
        }

        /// <summary>
        /// Builds the container once and links it to this presenter. Every read then fetches the
        /// inner list view again and sets its OrderListPresenter, and this is the only place
        /// _orderListView gets a value. Reading View is therefore the step that makes the list-view
        /// calls in the rest of the class usable.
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

        /// <summary>
        /// Starts the buyer-message presenter, which is resolved on the first call.
        /// </summary>
        public void showBuyerMessage()
        {
            this.BuyerMessagePresenter.Start();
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

        public jalrero.DOUYINOrderPrint.IPresenter.IPrintSetPresenter PrintSetPresenter
        {
            get
            {
                if (_printSetPresenter == null)
                {
                    _printSetPresenter = ObjectGetter.GetPresenter<jalrero.DOUYINOrderPrint.IPresenter.IPrintSetPresenter>();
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
        public IBacthAddressConfirmPresenter BacthAddressConfirmPresenter
        {
            get
            {
                if (_bacthAddressConfirmPresenter == null)
                {
                    _bacthAddressConfirmPresenter = ObjectGetter.GetPresenter<IBacthAddressConfirmPresenter>();
                }
                return _bacthAddressConfirmPresenter;
            }
        }
        public IDistributeOrderPresenter DistributeOrderPresenter
        {
            get
            {
                if (_distributeOrderPresenter == null)
                {
                    _distributeOrderPresenter = ObjectGetter.GetPresenter<IDistributeOrderPresenter>();
                }
                return _distributeOrderPresenter;
            }
        }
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
        /// Startup order matters. Stale orders are deleted and the index is built before the window
        /// shows. The window must show through View before _orderListView is used. Every combo is
        /// filled before the first SearchData call, and the message, tooltip and promotion views
        /// are set up only after that search.
        /// </summary>
        public void Start()
        {
            //删除订单数据
            DelOrders();
            // A failure while creating the index is logged inside StartCreaIndex and does not stop
            // startup.
            CreatIndex();
            //开启主程序
            View.ShowView();
            _orderListView.OrderListPresenter = this;
            //加载搜索条件
            //初始化区域筛选
            _orderListView.InitcmbDistrictScreening(DistrictScreeningPresenter.GetAllDistrictScreening());
            //加载店铺
            _orderListView.InitcmbShop(_orderListService.GetShop());
            //加载物流公司
            _orderListView.InitcmbShipCompany(GetShipCompany());
            //加载订单状态
            _orderListView.InitcmbOrderState(GetOrderStates());
            //加载排序方式
            _orderListView.InitcmbSorting();
            //加载合并选项
            _orderListView.InitcmbUnite();

            _orderListView.InitcmbSearchCondition();
            //物流公司
            _orderListView.InitcmbExpressCompany(_orderListService.GetAllExpressCompany());

            // Combo values -1 to 3 from GetAllPrintState: all, neither printed, only express
            // printed, only delivery printed, both printed.
            _orderListView.InitcmbPrintState(GetAllPrintState());
            // This combo mixes order-time and pay-time ranges; see GetAllOrderDayList for how
            // their values are kept apart.
            _orderListView.InitcmbOrderTime(GetAllOrderDayList());
            //实例化订单数据
            OrderListSearchConditionEntity orderListSearchCondition = new OrderListSearchConditionEntity();
            // Default first search. Shop is 0. Order state 0 is the 待发货订单 entry in GetOrderStates.
            // Print state -1 and order time -1 are the 'all' entries of GetAllPrintState and
            // GetAllOrderDayList. Shipping company and unite are -1, and combination sort is the
            // text 0.
            orderListSearchCondition.shopId = 0;
            orderListSearchCondition.orderState = 0;
            orderListSearchCondition.printState = -1;
            orderListSearchCondition.keyWord = "";
            orderListSearchCondition.orderTimeValue = -1;
            orderListSearchCondition.sortingStyle = 0;
            orderListSearchCondition.unite = -1;
            orderListSearchCondition.combinationSort = "0";
            orderListSearchCondition.shipCompanyId = -1;
            //加载订单数据   
            _orderListView.SearchData(orderListSearchCondition);
            // After the first search the view sets up its message area, shop sorting, tooltip and
            // short-name check, in that order.
            _orderListView.InitMessageShowView();
            _orderListView.sortingByShop();
            _orderListView.ShowTooltip();
            _orderListView.CheckItemShortName();
            //启动优惠活动
            _orderListView.OnStartPreferetialView(20);
            _orderListView.InitRefundShowView();
        }

        /// <summary>
        /// Releases the container view and stops the rolling message. Setting Parent to null
        /// removes the control from its host before disposal, and clearing the field lets a later
        /// View access rebuild it.
        /// </summary>
        public void Dispose()
        {
            if (_orderListAndDetailView != null)
            {
                _orderListAndDetailView.Parent = null;
                _orderListAndDetailView.Dispose();
                _orderListAndDetailView = null;
            }

            //关闭正式消息显示
            if (CustomMessageShowPresenter != null)
            {
                // The property resolves a presenter if none was cached yet, so this null test only
                // matters when ObjectGetter itself returns null.
                CustomMessageShowPresenter.Stop();
            }
        }

        public void DelOrders()
        {
            // Runs DeleteOrders behind a progress bar titled with the given text; the delegate's
            // result is ignored here.
            ExcuteUseProgessBar.Excute("删除已删除网店订单", new ExcuteDelegate(DeleteOrders));
        }

        private void CreatIndex()
        {
            ExcuteUseProgessBar.Excute("创建索引", new ExcuteDelegate(StartCreaIndex));
        }

        /// <summary>
        /// Delegate for CreatIndex. Any exception from rebuilding the bill_order index is logged
        /// and swallowed, and true is returned in every case, so a failed index never stops Start.
        /// </summary>
        private object StartCreaIndex(params object[] param)
        {
            try
            {
                _service.UpdateSqlofbill_order_index();
            }
            catch (Exception exx)
            {
                Log.WriteLog("创建索引失败，" + exx);
            }
            return true;
        }

        /// <summary>
        /// Public delegate used by DelOrders. The params are ignored and the result is always true;
        /// exceptions from DelOrder are not caught here.
        /// </summary>
        public object DeleteOrders(params object[] parms)
        {
            _orderListService.DelOrder();
            return true;
        }

        /// <summary>
        /// Loads one order with its products and pushes the result straight into the detail panel
        /// of the list view.
        /// </summary>
        public void LoadOrderDetails(int orderId)
        {
            OrderAndProductDetailEntity orderDetail = _orderListService.GetOrderDetailInfoByOrderId(orderId);
            _orderListView.LoadOrderAndProductDetails(orderDetail);
        }

        /// <summary>
        /// Saves locally first, then compares the saved order's remark with the entity the view
        /// held before the edit, to decide whether the remark must be uploaded. The comparison uses
        /// the object returned by SaveOrderDetail, not the one passed in. Example: a previous
        /// remark X and a saved remark X returns true with no upload. A saved remark Y, or no
        /// previous entity, calls BatchEditSellerNotePresenter.UploadRemark and returns its result.
        /// </summary>
        public bool SaveOrderDetail(Bill_order billOrder)
        {
            billOrder = _orderListService.SaveOrderDetail(billOrder);
            if (_orderListView.getPreOrderEntity() != null)
            {
                if (_orderListView.getPreOrderEntity().billOrder.Orderremark == billOrder.Orderremark)
                {
                    return true;
                }
            }
            return  this.BatchEditSellerNotePresenter.UploadRemark(billOrder);;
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
        /// Chooses between the merge-candidate query and the normal column-and-data query, based on
        /// the unite option and the DYQIsUnite user setting. It then loads columns and rows into
        /// the grid and passes the rows to LogOrderQuery.
        /// </summary>
        public void SearchColumnsAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            Dictionary<string, string> dicUnite = new Dictionary<string, string>();
            OrderGridColumnAndDataEntity columnAndData = new OrderGridColumnAndDataEntity();
            bool DYQIsUnite = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "DYQUnite", "DYQIsUnite", ""));
            // Takes the merge path when unite is 合并, or when unite is 无 or 全部 and DYQIsUnite is
            // off. With 无 and DYQIsUnite on, columnAndData is still the freshly built entity, so
            // the outcome depends on that entity's Unite value at the check below.
            if (orderListSearchCondition.unite == (int)UniteEnum.合并 || ((orderListSearchCondition.unite == (int)UniteEnum.无 || orderListSearchCondition.unite == (int)UniteEnum.全部) && !DYQIsUnite))
            {
                // SearchUniteBillOrderList receives only the shop id, so the merge candidates do
                // not depend on the other fields of the search condition.
                columnAndData = ExcuteUseProgessBar.Excute("分拣合并订单", new ExcuteDelegate(SearchUniteBillOrderList), orderListSearchCondition.shopId) as OrderGridColumnAndDataEntity;
                IList<Bill_order> billOrder = columnAndData.billOrderList;
                // Grouping and prompting need at least two candidates, since a single order has
                // nothing to merge with.
                if (billOrder != null && billOrder.Count > 1)
                {
                    // With 无, the user is asked unless the DYQUniteShow setting is on, and
                    // choosing OK switches the grid to merge mode. With 合并, merge mode is set
                    // without asking. With 全部, the grouping is still sent to the view but Unite is
                    // not set here.
                    if (orderListSearchCondition.unite == (int)UniteEnum.无)
                    {
                        if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "DYQUniteShow", "DYQUniteShow", "")))
                        {
                            if (ShowUniteMessage(DataConvert.ToString("待发货订单中存在可合并订单，是否优先处理？"), true) == DialogResult.OK)
                            {
                                columnAndData.Unite = true;
                            }
                        }
                    }
                    else if (orderListSearchCondition.unite == (int)UniteEnum.合并)
                    {
                        columnAndData.Unite = true;
                    }
                    // Groups the candidates by receiver and hands the groups and the merge flag to
                    // the list view.
                    dicUnite = GetUniteBillorderList(billOrder);
                    columnAndData.dicUnite = dicUnite;
                    _orderListView.SetUniteView(columnAndData.dicUnite,columnAndData.Unite);
                }
            }
            // Falls back to the normal query unless merge mode was chosen. When unite is 合并, the
            // fallback is skipped even with fewer than two candidates, so the grid shows the merge
            // query's own result. Example: 合并 with one candidate loads that one order with no
            // groups.
            if (!columnAndData.Unite && orderListSearchCondition.unite != (int)UniteEnum.合并)
            {
                columnAndData = ExcuteUseProgessBar.Excute("查询", new ExcuteDelegate(SearchColumnsAndData), orderListSearchCondition) as OrderGridColumnAndDataEntity;
            }
            // Columns and rows come from whichever entity survived the branches above, so the
            // merge query's result must carry its own column lists as well.
            _orderListView.LoadOrderListGridColumns(columnAndData.billGridColumnList, columnAndData.billColumnList);
            _orderListView.LoadOrderListGridData(columnAndData.billOrderList);
            // The same LogOrderQuery call follows the advanced search and the missed-order search,
            // so every path that loads the grid hands its rows over.
            new LogOrderQuery().antispamStartThread(columnAndData.billOrderList, (AntispamOrderQueryRequest.OperationType)1);
        }

        /// <summary>
        /// Progress-bar delegate: parms[0] must be the search condition. Any other type becomes
        /// null through the as cast and is passed to the service as null.
        /// </summary>
        private object SearchColumnsAndData(params object[] parms)
        {
            OrderListSearchConditionEntity orderListSearchCondition = parms[0] as OrderListSearchConditionEntity;
            return _orderListService.GetOrderListColumnAndData(orderListSearchCondition);
        }

        /// <summary>
        /// Progress-bar delegate: parms[0] is the shop id, converted with DataConvert.ToInt before
        /// it reaches the service.
        /// </summary>
        private object SearchUniteBillOrderList(params object[] parms) {
            return _orderListService.GetUniteBillorderList(DataConvert.ToInt(parms[0]));
        }

        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            return _orderListService.GetTotalPageCount(orderListSearchCondition, out orderCount);
        }

        /// <summary>
        /// Opens the location dialog modally. The dialog receives this presenter as its
        /// OrderListPresenter, along with the province list loaded for the stored system id. On OK,
        /// the chosen city text and district id are passed to the list view.
        /// </summary>
        public void SettingLocationCity(int sysId)
        {
            sysId = 1;
            _sysId = sysId;

            DistinctSettingView _distinctSettingView = new DistinctSettingView();
            _distinctSettingView.OrderListPresenter = this;
            _distinctSettingView.LoadProvince(_orderListService.GetProvince(sysId));
            if (_distinctSettingView.ShowDialog() == DialogResult.OK)
            {
                _orderListView.SettingDistinct(_distinctSettingView._locationCity, _distinctSettingView._distinctId);
                _distinctSettingView.Close();
            }
        }

        /// <summary>
        /// Uses the stored _sysId rather than a parameter, so it follows the value recorded by
        /// SettingLocationCity; GetAllDistrictByCityId works the same way.
        /// </summary>
        public IList<Bean> GetAllCityByProvinceId(int provinceId)
        {
            return _orderListService.GetAllCityByProvinceId(_sysId, provinceId);
        }

        public IList<Bean> GetAllDistrictByCityId(int cityId)
        {
            return _orderListService.GetAllDistrictByCityId(_sysId, cityId);
        }

        /// <summary>
        /// Opens the help URL read from the system config; nothing happens when that setting is
        /// empty.
        /// </summary>
        public void FollowLogistisc()
        {
            string url = ConfigData.GetSysConfig("AppConfig", "Help", "LogisticsFollowing", "");
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        /// <summary>
        /// 高级搜搜
        /// </summary>
        public void ShowHighSearchView()
        {
            // Builds the advanced-search dialog from scratch on each call. The three print-state
            // combos share the three-entry GetPrintState list. The three time combos share
            // GetAllDayList, so their values are day counts or -1.
            HighSearchView highSearchView = new HighSearchView();
            highSearchView.InitcmbShop(GetAllShopWithImage());
            //订单状态
            highSearchView.InitcmbOrderState(GetHighSearchOrderStates());
            //物流打印状态
            highSearchView.InitcmbExpressPrintState(GetPrintState());
            //发货单打印状态
            highSearchView.InitcmbSendPrintState(GetPrintState());
            //配货单打印状态
            highSearchView.InitcmbBillOfLoading(GetPrintState());
            //下单时间
            highSearchView.InitcmbOrderTime(GetAllDayList());
            //支付时间
            highSearchView.InitcmbPayTime(GetAllDayList());
            //发货时间
            highSearchView.InitcmbSendGoodsTime(GetAllDayList());
            //最后打印时间
            highSearchView.InitCmbPrintTime();
            highSearchView.InitcmbInfoName();
            if (highSearchView.ShowDialog() == DialogResult.OK)
            {
                OrderListHighSearchConditionEntity orderListHighSearchCondition = highSearchView.GetAllCondition();
                // Keeps a user-config list of recently chosen provinces. Each chosen province is
                // cut out of the stored text, separators left doubled are collapsed, and the new
                // selection is appended after a semicolon. Example: stored A;B,C with selection B
                // becomes A;,C, then A;C after the ';,' cleanup, then A;C;B after the append.
                if (!string.IsNullOrEmpty(orderListHighSearchCondition.Province))
                {
                    string _BRINERENDefaultProvince = ConfigData.GetUserConfig("AppConfig", "BRINERENDefaultProvince", "BRINERENDefaultProvince", "");
                    foreach (string Provin in orderListHighSearchCondition.Province.Split(','))
                    {
                        if (!string.IsNullOrEmpty(Provin))
                        {
                            _BRINERENDefaultProvince = _BRINERENDefaultProvince.Replace(Provin + "", "");
                            _BRINERENDefaultProvince = _BRINERENDefaultProvince.Replace(",,", ",");
                            _BRINERENDefaultProvince = _BRINERENDefaultProvince.Replace(";,", ";");
                            _BRINERENDefaultProvince = _BRINERENDefaultProvince.Replace(";;", ";");
                        }
                    }
                    _BRINERENDefaultProvince =_BRINERENDefaultProvince+ ";" + orderListHighSearchCondition.Province;
                    ConfigData.SetUserConfig("AppConfig", "BRINERENDefaultProvince", "BRINERENDefaultProvince", _BRINERENDefaultProvince);
                }
                //加载订单和订单产品
                IList<Bill_order> billOrderList = _orderListService.GetOrderListColumnAndDataByHighCondition(orderListHighSearchCondition);
                //显示订单列表
                _orderListView.LoadOrderListGridData(billOrderList);
                // Only the 厂家待发货 state enables the distribution controls; any other state disables
                // them.
                if (orderListHighSearchCondition.orderState==(int)OrderStateEnum.厂家待发货)
                {
                    _orderListView.SetDistrControlPermissions(true);
                }
                else
                {
                    _orderListView.SetDistrControlPermissions(false);
                }
                new LogOrderQuery().antispamStartThread(billOrderList, (AntispamOrderQueryRequest.OperationType)1);
                highSearchView.Close();
            }
        }

        /// <summary>
        /// 根据缺失单条件获取订单列表
        /// </summary>
        /// <param name="printTime"></param>
        /// <param name="printIndex"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            // Pass-through used by the missed-order flow. MissedOrderSearchView sends empty
            // strings here when its dialog returns no condition.
            return _orderListService.GetOrdersByPageCondition(printTime, printIndex);
        }

        /// <summary>
        /// 根据订单列表获取当天批次列表
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetPrintBatchTimes()
        {
            // Turns every order from GetOrdersByState that has a PrintBatchTime into a combo
            // entry. The entry's value is the batch time and its label adds 已打印. Orders that share
            // a batch time each add their own entry, so a time can appear more than once. An empty
            // or null result gives an empty list.
            IList<Bean> events = new List<Bean>();
            IList<Bill_order> billOrders = _orderListService.GetOrdersByState();
            if (billOrders != null && billOrders.Count > 0)
            {
                foreach (Bill_order billOrder in billOrders)
                {
                    if (!string.IsNullOrEmpty(billOrder.PrintBatchTime))
                    {
                        Bean _events = new Bean();
                        _events.Name = billOrder.PrintBatchTime + " 已打印";
                        _events.Value = billOrder.PrintBatchTime;
                        events.Add(_events);
                    }
                }
            }
            return events;
        }

        /// <summary>
        /// Builds the print index first. A failure is logged by CreatePrintIndex, and the dialog
        /// still opens.
        /// </summary>
        public void MissedOrderSearchView()
        {
            ExcuteUseProgessBar.Excute("创建索引", new ExcuteDelegate(CreatePrintIndex));
            MissedOrderView missedOrderView = new MissedOrderView();
            missedOrderView.InitalView(GetPrintBatchTimes());
            if (missedOrderView.ShowDialog() == DialogResult.OK)
            {
                string printTime = string.Empty;
                string printIndex = string.Empty;
                OrderMissedViewEntity _conditionEntity = missedOrderView.GetAllCondition();
                // If the dialog returns no condition, the query below runs with an empty print
                // time and index.
                if (_conditionEntity != null)
                {
                    // A print index that contains both a comma and a dash is refused. The method
                    // returns without querying, so the grid keeps its current rows and Close is
                    // not called.
                    if ((_conditionEntity.printIndex.Contains(",") && _conditionEntity.printIndex.Contains("-")) == true)
                    {
                        return;
                    }
                    printTime = _conditionEntity.printTime;
                    printIndex = _conditionEntity.printIndex;
                }
                IList<Bill_order> billOrderList = _orderListService.GetOrdersByPageCondition(printTime, printIndex);
                _orderListView.LoadOrderListGridData(billOrderList);
                new LogOrderQuery().antispamStartThread(billOrderList, (AntispamOrderQueryRequest.OperationType)1);
                missedOrderView.Close();
            }
        }

        /// <summary>
        /// Returns false instead of throwing when index creation fails. The callers in this class
        /// ignore the value.
        /// </summary>
        public object CreatePrintIndex(params object[] parms)
        {
            try
            {
                _orderListService.CreatePrintIndex();
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("创建打印索引失败，原因：" + ex);
                return false;
            }
        }

        /// <summary>
        /// Sets the ids on the cached export presenter and then starts it; the list stays assigned
        /// on that instance after the call.
        /// </summary>
        public void ShowExportView(IList<int> exportOrderIdList)
        {
            ExportOrderPresenter.ExportOrderIdList = exportOrderIdList;
            ExportOrderPresenter.Start();
        }

        /// <summary>
        /// Labels come from OrderStateGetter and values from the enum's numeric format d. The
        /// exceptions are the 'all' entry, -1, and the last two entries, which are fixed at 6 and
        /// 7, the same values GetOrderStates uses for them.
        /// </summary>
        private IList<Bean> GetHighSearchOrderStates()
        {
            IList<Bean> list = new List<Bean>();
            Bean bean0 = new Bean();
            bean0.Name = "全部订单状态";
            bean0.Value = "-1";
            list.Add(bean0);
            Bean bean1 = new Bean();
            bean1.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.待发货);
            bean1.Value = OrderStateEnum.待发货.ToString("d");
            list.Add(bean1);
            Bean bean2 = new Bean();
            bean2.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.待付款);
            bean2.Value = OrderStateEnum.待付款.ToString("d");
            list.Add(bean2);
            Bean beanDelivery = new Bean();
            beanDelivery.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.部分发货);
            beanDelivery.Value = OrderStateEnum.部分发货.ToString("d");
            list.Add(beanDelivery);
            Bean bean3 = new Bean();
            bean3.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.已发货);
            bean3.Value = OrderStateEnum.已发货.ToString("d");
            list.Add(bean3);
            Bean bean4 = new Bean();
            bean4.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.交易成功);
            bean4.Value = OrderStateEnum.交易成功.ToString("d");
            list.Add(bean4);
            Bean bean5 = new Bean();
            bean5.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.交易关闭);
            bean5.Value = OrderStateEnum.交易关闭.ToString("d");
            list.Add(bean5);
            Bean bean6 = new Bean();
            bean6.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.退款中);
            bean6.Value = OrderStateEnum.退款中.ToString("d");
            list.Add(bean6);
            Bean bean7 = new Bean();
            bean7.Name = "作废订单";
            bean7.Value = "6";
            list.Add(bean7);
            Bean bean8 = new Bean();
            bean8.Name = "厂家代发订单";
            bean8.Value = "7";
            list.Add(bean8);
            return list;
        }

        /// <summary>
        /// Main-screen order-state list with every value written by hand. 部分发货 uses 101, and
        /// Start's default orderState 0 selects 待发货订单.
        /// </summary>
        private IList<Bean> GetOrderStates()
        {
            IList<Bean> list = new List<Bean>();
            Bean bean0 = new Bean();
            bean0.Name = "所有订单";
            bean0.Value = "-1";
            list.Add(bean0);
            Bean bean1 = new Bean();
            bean1.Name = "待发货订单";
            bean1.Value = "0";
            list.Add(bean1);
            Bean bean2 = new Bean();
            bean2.Name = "待付款订单";
            bean2.Value = "1";
            list.Add(bean2);
            Bean beanDelivery = new Bean();
            beanDelivery.Name = "部分发货";
            beanDelivery.Value = "101";
            list.Add(beanDelivery);
            Bean bean3 = new Bean();
            bean3.Name = "已发货订单";
            bean3.Value = "2";
            list.Add(bean3);
            Bean bean4 = new Bean();
            bean4.Name = "交易成功";
            bean4.Value = "3";
            list.Add(bean4);
            Bean bean5 = new Bean();
            bean5.Name = "交易关闭";
            bean5.Value = "4";
            list.Add(bean5);
            Bean bean6 = new Bean();
            bean6.Name = "退款中订单";
            bean6.Value = "5";
            list.Add(bean6);
            Bean bean7 = new Bean();
            bean7.Name = "作废订单";
            bean7.Value = "6";
            list.Add(bean7);
            Bean bean8 = new Bean();
            bean8.Name = "厂家代发订单";
            bean8.Value = "7";
            list.Add(bean8);
            return list;
        }

        /// <summary>
        /// Three-entry print-state list built from PrintStateEnum. Names come from
        /// PrintStateGetter, and values are the enum's int values as text.
        /// </summary>
        private IList<Bean> GetPrintState()
        {
            IList<Bean> list = new List<Bean>();
            Bean bean0 = new Bean();
            bean0.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.全部打印状态);
            bean0.Value = ((int)PrintStateEnum.全部打印状态).ToString();
            list.Add(bean0);
            Bean bean1 = new Bean();
            bean1.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.快递单未打印);
            bean1.Value = ((int)PrintStateEnum.快递单未打印).ToString();
            list.Add(bean1);
            Bean bean2 = new Bean();
            bean2.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.快递单已打印);
            bean2.Value = ((int)PrintStateEnum.快递单已打印).ToString();
            list.Add(bean2);
            return list;
        }

        /// <summary>
        /// Combined express and delivery print state for the main combo: -1 all, 0 neither printed,
        /// 1 express only, 2 delivery only, 3 both. Start's default printState of -1 matches the
        /// first entry.
        /// </summary>
        private IList<Bean> GetAllPrintState()
        {
            IList<Bean> list = new List<Bean>();
            Bean bean0 = new Bean();
            bean0.Name = "全部打印状态";
            bean0.Value = "-1";
            list.Add(bean0);
            Bean bean1 = new Bean();
            bean1.Name = "快递/发货单都未打印";
            bean1.Value = "0";
            list.Add(bean1);
            Bean bean2 = new Bean();
            bean2.Name = "仅快递单已打印";
            bean2.Value = "1";
            list.Add(bean2);
            Bean bean3 = new Bean();
            bean3.Name = "仅发货单已打印";
            bean3.Value = "2";
            list.Add(bean3);
            Bean bean4 = new Bean();
            bean4.Name = "都已打印";
            bean4.Value = "3";
            list.Add(bean4);
            return list;
        }

        /// <summary>
        /// One entry per listed RemarkColorEnum member, starting with 全部. Names come from
        /// RemarkColorGetter, and values are the enum's int values as text.
        /// </summary>
        private IList<Bean> GetAllRemarkColors()
        {
            IList<Bean> list = new List<Bean>();
            Bean bean0 = new Bean();
            bean0.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.全部);
            bean0.Value = ((int)RemarkColorEnum.全部).ToString();
            list.Add(bean0);
            Bean bean1 = new Bean();
            bean1.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.白色);
            bean1.Value = ((int)RemarkColorEnum.白色).ToString();
            list.Add(bean1);
            Bean bean2 = new Bean();
            bean2.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.蓝色);
            bean2.Value = ((int)RemarkColorEnum.蓝色).ToString();
            list.Add(bean2);
            Bean bean3 = new Bean();
            bean3.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.绿色);
            bean3.Value = ((int)RemarkColorEnum.绿色).ToString();
            list.Add(bean3);
            Bean bean4 = new Bean();
            bean4.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.黄色);
            bean4.Value = ((int)RemarkColorEnum.黄色).ToString();
            list.Add(bean4);
            Bean bean5 = new Bean();
            bean5.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.紫色);
            bean5.Value = ((int)RemarkColorEnum.紫色).ToString();
            list.Add(bean5);
            Bean bean6 = new Bean();
            bean6.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.灰色);
            bean6.Value = ((int)RemarkColorEnum.灰色).ToString();
            list.Add(bean6);
            return list;
        }

        /// <summary>
        /// Payment-type list: a fixed -1 'all' entry, followed by four PayTypeEnum members with
        /// names from PayTypeGetter.
        /// </summary>
        private IList<Bean> GetAllPayType()
        {
            IList<Bean> list = new List<Bean>();
            Bean bean0 = new Bean();
            bean0.Name = "全部交易类型";
            bean0.Value = "-1";
            list.Add(bean0);
            Bean bean1 = new Bean();
            bean1.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.货到付款);
            bean1.Value = ((int)PayTypeEnum.货到付款).ToString();
            list.Add(bean1);
            Bean bean2 = new Bean();
            bean2.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.线上支付);
            bean2.Value = ((int)PayTypeEnum.线上支付).ToString();
            list.Add(bean2);
            Bean bean3 = new Bean();
            bean3.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.货到付款_上门自提);
            bean3.Value = ((int)PayTypeEnum.货到付款_上门自提).ToString();
            list.Add(bean3);
            Bean bean4 = new Bean();
            bean4.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.款到发货_上门自提);
            bean4.Value = ((int)PayTypeEnum.款到发货_上门自提).ToString();
            list.Add(bean4);
            return list;
        }

        /// <summary>
        /// Refund-state list with two leading sentinels: -2 for every state, and -1 labelled from
        /// RefundStateEnum.全部. The remaining values use the enum's numeric format.
        /// </summary>
        private IList<Bean> GetAllRefundSate()
        {
            IList<Bean> list = new List<Bean>();
            Bean bean0 = new Bean();
            bean0.Name = "全部状态";
            bean0.Value = "-2";
            list.Add(bean0);
            Bean bean1 = new Bean();
            bean1.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.全部);
            bean1.Value = "-1";
            list.Add(bean1);
            Bean bean2 = new Bean();
            bean2.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.买家已经申请退款等待卖家同意);
            bean2.Value = RefundStateEnum.买家已经申请退款等待卖家同意.ToString("d");
            list.Add(bean2);
            Bean bean3 = new Bean();
            bean3.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.卖家已经同意退款等待买家退货);
            bean3.Value = RefundStateEnum.卖家已经同意退款等待买家退货.ToString("d");
            list.Add(bean3);
            Bean bean4 = new Bean();
            bean4.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.买家已经退货等待卖家确认收货);
            bean4.Value = RefundStateEnum.买家已经退货等待卖家确认收货.ToString("d");
            list.Add(bean4);
            Bean bean5 = new Bean();
            bean5.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.卖家不同意协议买卖家重新协商后回到退款处理);
            bean5.Value = RefundStateEnum.卖家不同意协议买卖家重新协商后回到退款处理.ToString("d");
            list.Add(bean5);
            Bean bean6 = new Bean();
            bean6.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.卖家拒绝退款);
            bean6.Value = RefundStateEnum.卖家拒绝退款.ToString("d");
            list.Add(bean6);
            Bean bean7 = new Bean();
            bean7.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.卖家不同意协议等待买家修改);
            bean7.Value = RefundStateEnum.卖家不同意协议等待买家修改.ToString("d");
            list.Add(bean7);
            return list;
        }

        /// <summary>
        /// Evaluation filter values: -1 all, 1 rated, 0 not rated.
        /// </summary>
        private IList<Bean> GetAllEvaluateState()
        {
            IList<Bean> list = new List<Bean>();
            Bean bean1 = new Bean();
            bean1.Name = "全部状态";
            bean1.Value = "-1";
            list.Add(bean1);
            Bean bean2 = new Bean();
            bean2.Name = "已评价";
            bean2.Value = "1";
            list.Add(bean2);
            Bean bean3 = new Bean();
            bean3.Name = "未评价";
            bean3.Value = "0";
            list.Add(bean3);
            return list;
        }

        /// <summary>
        /// Relative date ranges for the advanced search. Each value is a day count (one month is
        /// 30, three months 90), and -1 means nothing is chosen.
        /// </summary>
        private IList<Bean> GetAllDayList()
        {
            IList<Bean> list = new List<Bean>();

            Bean bean0 = new Bean();
            bean0.Name = "未选择";
            bean0.Value = "-1";
            list.Add(bean0);
           
            Bean bean1 = new Bean();
            bean1.Name = "近1天";
            bean1.Value = "1";
            list.Add(bean1);
            //3天；7天；15天；1月；2月；3月；
            Bean bean2 = new Bean();
            bean2.Name = "近3天";
            bean2.Value = "3";
            list.Add(bean2);

            Bean bean3 = new Bean();
            bean3.Name = "近7天";
            bean3.Value = "7";
            list.Add(bean3);

            Bean bean4 = new Bean();
            bean4.Name = "近15天";
            bean4.Value = "15";
            list.Add(bean4);

            Bean bean5 = new Bean();
            bean5.Name = "近1月";
            bean5.Value = "30";
            list.Add(bean5);

            Bean bean6 = new Bean();
            bean6.Name = "近3月";
            bean6.Value = "90";
            list.Add(bean6);
            return list;
        }

        /// <summary>
        /// One combo holds both order-time and pay-time ranges. Order-time entries use the day
        /// count itself (1, 3, 7, 15), with -1 for all. Pay-time entries use twice the day count
        /// (2, 6, 14, 30), with -2 for all, so no value appears in both groups. The leading spaces
        /// indent the sub-entries under their group entries.
        /// </summary>
        private IList<Bean> GetAllOrderDayList()
        {
            IList<Bean> list = new List<Bean>();
            Bean bean0 = new Bean();
            bean0.Name = "所有下单时间";
            bean0.Value = "-1";
            list.Add(bean0);

            Bean bean1 = new Bean();
            bean1.Name = "   近1天下单";
            bean1.Value = "1";
            list.Add(bean1);
            Bean bean2 = new Bean();
            bean2.Name = "   近3天下单";
            bean2.Value = "3";
            list.Add(bean2);

            Bean bean3 = new Bean();
            bean3.Name = "   近7天下单";
            bean3.Value = "7";
            list.Add(bean3);

            Bean bean4 = new Bean();
            bean4.Name = "   近15天下单";
            bean4.Value = "15";
            list.Add(bean4);

            Bean bean5 = new Bean();
            bean5.Name = "所有付款时间";
            bean5.Value = "-2";
            list.Add(bean5);

            Bean bean6 = new Bean();
            bean6.Name = "   近1天付款";
            bean6.Value = "2";
            list.Add(bean6);
            //3天；7天；15天；1月；2月；3月；
            Bean bean7 = new Bean();
            bean7.Name = "   近3天付款";
            bean7.Value = "6";
            list.Add(bean7);

            Bean bean8 = new Bean();
            bean8.Name = "   近7天付款";
            bean8.Value = "14";
            list.Add(bean8);

            Bean bean9 = new Bean();
            bean9.Name = "   近15天付款";
            bean9.Value = "30";
            list.Add(bean9);
            return list;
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
        /// Opens the batch print-info editor modally. Rows are refreshed only when it returns OK
        /// with at least one changed order, and the cached presenter is disposed whatever the
        /// result. OnBatchEditSellerNote and OnBatchEditSalerInfo follow the same shape.
        /// </summary>
        public void OnBatchEditPrintInfo(IList<int> codeList)
        {
            IList<Bill_order> billOrderList;
            if (BatchEditPrintInfoPresenter.Start(codeList, out billOrderList) == DialogResult.OK)
            {
                if (billOrderList != null && billOrderList.Count > 0)
                {
                    //刷新批量修改后的订单
                    _orderListView.BatchEditRefresh(billOrderList);
                }
            }
            BatchEditPrintInfoPresenter.Dispose();
        }

        public void OnBatchEditSellerNote(IList<int> codeList)
        {
            IList<Bill_order> billOrderList;
            if (BatchEditSellerNotePresenter.Start(codeList, out billOrderList) == DialogResult.OK)
            {
                if (billOrderList != null && billOrderList.Count > 0)
                {
                    //刷新批量修改后的订单
                    _orderListView.BatchEditRefresh(billOrderList);
                }
            }
            BatchEditSellerNotePresenter.Dispose();
        }

        public void OnBatchEditSalerInfo(IList<int> codeList)
        {
            IList<Bill_order> billOrderList;
            if (BatchEditSalerInfoPresenter.Start(codeList, out billOrderList) == DialogResult.OK)
            {
                if (billOrderList != null && billOrderList.Count > 0)
                {
                    //刷新批量修改后的订单
                    _orderListView.BatchEditRefresh(billOrderList);
                }
            }
            BatchEditSalerInfoPresenter.Dispose();
        }

        /// <summary>
        /// On OK, the detail panel is cleared before the deleted rows are removed from the grid.
        /// The presenter is disposed either way.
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
        /// Marks the orders abandoned in the store, then has the view refresh its list for those
        /// ids; the service result is not checked. RecoveryOrder mirrors this with the
        /// abandoned-list refresh.
        /// </summary>
        public void AbandonOrder(IList<int> codeList)
        {
            _orderListService.AbandonOrder(codeList);
            //调用列表页刷新
            _orderListView.RefreshUserfulOrderList(codeList);
        }

        public void RecoveryOrder(IList<int> codeList)
        {
            _orderListService.RecoveryOrder(codeList);
            //调用列表页刷新
            _orderListView.RefreshAbandonOrderList(codeList);
        }

        /// <summary>
        /// The grid's print-state cells are refreshed even when the store update reports failure.
        /// The caller receives the service's result.
        /// </summary>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            bool isSucess = _orderListService.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
            _orderListView.RefreshPrintState(orderIdList, isPrinted, isLogistisc);
            return isSucess;
        }

        /// <summary>
        /// Runs batch shipping, then re-runs the view's search regardless of what happened in the
        /// dialog.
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

        public void OnInvoiceTmpManage()
        {
            InvoiceTemplateManagePresenter.Start();
        }

        /// <summary>
        /// Runs the short-title manager and disposes it right after; _isDownLoad is passed through
        /// unchanged.
        /// </summary>
        public void OnManageShortTitle(bool _isDownLoad)
        {
            ManageShortTitlePresenter.Start(_isDownLoad);
            ManageShortTitlePresenter.Dispose();
        }
        /// <summary>
        /// Lists short-title records that have no product id, as reported by the short-title
        /// presenter.
        /// </summary>
        public IList<Bill_itemShortName> OnCheckShortTitle()
        {
            return ManageShortTitlePresenter.GetItemShortByEmptyProductId();
        }

        /// <summary>
        /// Only an OK from the column dialog re-runs the search. The presenter is disposed in every
        /// case.
        /// </summary>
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
        /// Shared refresh used after most dialogs. It calls the view's parameterless SearchData
        /// instead of updating rows one by one.
        /// </summary>
        private void RefreshBatchEdit()
        {
            _orderListView.SearchData();
        }

        /// <summary>
        /// Deletes orders for the given shop through its dialog, then re-runs the search.
        /// </summary>
        public void OnBatchDeleteOrderList(int shopid)
        {
            BatchDeleteOrderListPresenter.Start(shopid);
            RefreshBatchEdit();
        }

        public void OnStartZhuzhuExpressCheck(IList<Bill_order> orderList)
        {
            ZhuzhuExpresCheckPresenter.Start(orderList, _appId);
        }
        /// <summary>
        /// Query overload of the check presenter. When it returns a list, that list goes into batch
        /// shipping with zero unshippable orders, which also refreshes the grid. A null result does
        /// nothing.
        /// </summary>
        public void OnStartZhuzhuExpressQurey(IList<Bill_order> orderList)
        {
            IList<Bill_order> impOrderList = ZhuzhuExpresCheckPresenter.Start(orderList);
            if (impOrderList != null)
            {
                OnBatchSendItem(0, impOrderList);
            }
        }

        /// <summary>
        /// Refreshes orders from the platform, either only the listed codes or a whole shop.
        /// Selected-only mode is dropped when no codes are given. The first code decides OrderType
        /// for the download, and when it is not found locally, a blank Bill_order supplies the
        /// type.
        /// </summary>
        public void DownloadOrder(string orderCodes, int shopId, bool onlyRefreshSelectedOrders)
        {
            if (onlyRefreshSelectedOrders)
            {
                if (string.IsNullOrEmpty(orderCodes))
                {
                    onlyRefreshSelectedOrders = false;
                }
            }
            Bill_order _Order = new Bill_order();
            if (!string.IsNullOrEmpty(orderCodes))
            {
                // Full-width semicolons, full-width commas and ASCII commas all become ';'.
                // Example: A1，A2,A3； becomes A1;A2;A3; and, after the semicolons are trimmed,
                // splits into A1, A2 and A3. Only A1 is looked up.
                orderCodes = orderCodes.Replace('；', ';').Replace('，', ';').Replace(',', ';');

                string[] _order_CodeArr = orderCodes.Trim(';').Split(';');
                if (_order_CodeArr != null && _order_CodeArr.Length > 0)
                {
                    _Order = _orderListService.GetOrderByOrdercode(_order_CodeArr[0]) ?? new Bill_order();
                }
            }
            int updateCount = 0;
            bool IsSingle = onlyRefreshSelectedOrders;
            bool isDownloaded = DownloadOfOrderDetailPresenter.Start(orderCodes, shopId, IsSingle, _Order.OrderType, out updateCount);
            // The shop combo is rebuilt after every download attempt, whether or not it succeeded.
            _orderListView.InitcmbShop(_orderListService.GetShop());
            if (isDownloaded)
            {
                // Nothing is refreshed when the download failed or updated zero orders.
                if (updateCount > 0)
                {
                    if (onlyRefreshSelectedOrders)
                    {
                        IList<string> orderCodesList = new List<string>();
                        IList<Bill_order> OrderLists = new List<Bill_order>();
                        // Splits the normalized but untrimmed code string, so a trailing ';'
                        // leaves an empty piece; the IsNullOrEmpty test drops it before the
                        // lookup.
                        string[] codes = orderCodes.Split(';');
                        for (int i = 0; i < codes.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(codes[i]))
                            {
                                orderCodesList.Add(codes[i]);
                            } 
                        }
                        OrderLists = _orderListService.GetOrderListByOrderCodes(orderCodesList);
                        _orderListView.BatchEditRefresh(OrderLists);
                    }
                    else
                    {
                        _orderListView.SearchData();
                    }
                }
            }
        }
        /// <summary>
        /// 根据ID 查询订单
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetBillOrder(string orderId)
        {
            IList<string> orderCodesList = new List<string>();
            IList<Bill_order> OrderLists = new List<Bill_order>();
            orderCodesList.Add(orderId);
            OrderLists = _orderListService.GetOrderListByOrderCodes(orderCodesList);
            if (OrderLists.Count == 0)
            {
                return null;
            }
            else
            {
                return OrderLists[0];
            }
        }
        /// <summary>
        /// 根据订单编号查询订单
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _orderListService.GetOrderListByOrderCodes(orderCodes);
        }
        public void UpdateBillColumn(Bill_column column)
        {
            _columnShowsSetService.UpdateBillColumn(column);
        }

        /// <summary>
        /// Starts DzmdShipTemplatePresenter with 0 as its argument.
        /// </summary>
        public void CanDzmdManage()
        {
            DzmdShipTemplatePresenter.Start(0);
        }
        /// <summary>
        /// 配货分割
        /// </summary>
        /// <param name="selectedOrders">配货的订单</param>
        public void BillOfLoading(IList<Bill_order> selectedOrders)
        {
            BillOfLoadingPresenter.Start(selectedOrders);
        }

        /// <summary>
        /// 取消电子面单
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void Cancel(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> nBillOrder = new List<Bill_order>();
            //取消后的订单数据
            string ReturnMsg = OrdersPrintPresenter.Cancel(_billOrderList, ref nBillOrder);
            _orderListView.BatchEditRefresh(nBillOrder);
            if (string.IsNullOrEmpty(ReturnMsg))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(ReturnMsg);
            }
        }
        /// <summary>
        /// 取消运单号：仅仅回收对应的运单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void CancelMailNo(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> nBillOrder = new List<Bill_order>();
            //取消后的订单数据
            string ReturnMsg = OrdersPrintPresenter.CancelMailNo(_billOrderList, ref nBillOrder);
            _orderListView.BatchEditRefresh(nBillOrder);
            if (string.IsNullOrEmpty(ReturnMsg))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(ReturnMsg);
            }
        }

        public void ModifyKdInfo()
        {
            ModifyKdInfoPresenter.Start();
        }

        /// <summary>
        /// Opens the number-count presenter for the given system id.
        /// </summary>
        public void ShowLogisticsNoCount(int sysId)
        {
            LogisticsNoCountPresenter.Start(sysId);
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return _orderListService.GetBillOrderById(orderId);
        }

        /// <summary>
        /// 批量发送短信
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="templateType"></param>
        public void SendSmsMessage(IList<Bill_order> orderList, int templateType)
        {
            string returnMsg = BatchSendItemPresenter.SendSmsMessage(null, orderList, templateType);
            if (string.IsNullOrEmpty(returnMsg))
            {
                if (templateType == (int)SmsTemplateTypeEnum.发货提醒)
                {
                    _orderListView.ShowErrorMsg("批量发送发货提醒短信成功!");
                }
                else if (templateType == (int)SmsTemplateTypeEnum.好评提醒)
                {
                    _orderListView.ShowErrorMsg("批量发送好评提醒短信成功!");
                }
            }
            else
            {
                if (!returnMsg.Contains("未开通短信营销"))
                {
                    _orderListView.ShowErrorMsg(returnMsg);
                }
            }
        }
        /// <summary>
        /// Modal prompt used by SearchColumnsAndData; an OK result is what switches the grid into
        /// merge mode.
        /// </summary>
        public DialogResult ShowUniteMessage(string message, bool unite)
        {
            SearchMessageShow messageView= new SearchMessageShow();
            messageView.InitView(message,unite);
            return messageView.ShowDialog();
        }
        public DialogResult ShowNumsCountTips()
        {
            ShowNumsCountTip Tips = new ShowNumsCountTip();
            return Tips.ShowDialog();
        }
        /// <summary>
        /// Groups merge candidates by receiver name, mobile and street address joined with ';', and
        /// collects order codes per key in list order. Example: orders 1001 and 1002 sent to N, M,
        /// S map to key N;M;S with value 1001;1002. District is not part of the key. A null or
        /// empty list gives an empty dictionary.
        /// </summary>
        private Dictionary<string, string> GetUniteBillorderList(IList<Bill_order> orderList) 
        {
            Dictionary<string, string> dicBillOrder = new Dictionary<string, string>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order order in orderList)
                {
                    string key = order.Receivername + ";" + order.Receivermobile + ";" + order.Receiverstreetaddress;
                    if (dicBillOrder.ContainsKey(key))
                    {
                        dicBillOrder[key] = dicBillOrder[key] + ";" + order.Ordercode;
                    }
                    else
                    {
                        dicBillOrder.Add(key, order.Ordercode);
                    }
                }
            }
            return dicBillOrder;
        }
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        { 
            return _orderListService.GetOrderListByIds(ids);
        }

        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            _orderListService.GetBillOrderHistoryCount(ref totalCount, ref monthCount); 
        }

        /// <summary>
        /// Shows the warning when the history holds more than 50000 orders or when monthCount is
        /// above zero. Example: 30000 and 0 shows nothing, while 30000 and 5 shows it. Hiding is
        /// left to CloseTooltipView.
        /// </summary>
        public void TooltipViewShow(Point point, int totalCount, int monthCount)
        {
            if (totalCount > 50000 || monthCount > 0)
            {
                string message = "当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除三个月前的历史订单或者其他时间段的订单。";
                TooltipTextPresenter.SetViewShow(point, message);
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

        public DialogResult OnStartPageSizeView()
        {
            BatchPageSizeSetView _pageSizeSetView = new BatchPageSizeSetView();
            _pageSizeSetView.InitView();
            return _pageSizeSetView.ShowDialog();
        }

        public void PrintDelivery(IList<Bill_order> selectedOrders)
        {
            OrdersPrintPresenter.StartDeliveryView(selectedOrders);
        }

        /// <summary>
        /// If no print settings exist, the settings dialog opens and the settings are read again;
        /// if they are still missing, nothing is printed. Usemultiprinter selects the multi-printer
        /// view, otherwise the single-printer view is used. PrintDeliveryAndLogistics follows the
        /// same steps.
        /// </summary>
        public void PrintLogistics(IList<Bill_order> selectedOrders)
        {
            Bill_printSet printSetModel = _printSetService.GetPrintSet();
            if (printSetModel == null)
            {
                PrintSetPresenter.Start();
            }
            printSetModel = _printSetService.GetPrintSet();
            if (printSetModel != null)
            {
                if (printSetModel.Usemultiprinter) //print by plurality
                {
                    OrdersPrintPresenter.StartLogisticsPluralityView(selectedOrders);
                }
                else //print by signality
                {
                    OrdersPrintPresenter.StartLogisticsSingleView(selectedOrders);
                }
            }
        }

        /// <summary>
        /// 打印快递和发货单
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders)
        {
            Bill_printSet printSetModel = _printSetService.GetPrintSet();
            if (printSetModel == null)
            {
                PrintSetPresenter.Start();
            }
            printSetModel = _printSetService.GetPrintSet();
            if (printSetModel != null)
            {
                if (printSetModel.Usemultiprinter) //print by plurality
                {
                    OrdersPrintPresenter.StartDeliveryAndLogisticsPluralityView(selectedOrders);
                }
                else //print by signality
                {
                    OrdersPrintPresenter.StartDeliveryAndLogisticsSingleView(selectedOrders);
                }
            }
        }

        /// <summary>
        /// 查询包裹信息
        /// </summary>
        /// <param name="logistisctNo"></param>
        /// <param name="shipCompanyId"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            return _orderListService.GetPackageDeliveryInfo(logistisctNo, shipCompanyId, ref message);
        }
        /// <summary>
        /// 查询网点地址
        /// </summary>
        /// <param name="address"></param>
        /// <param name="companyId"></param>
        public void ShowOutletsSearchPage(string address, int companyId)
        {
            string url = ConfigData.GetSysConfig("AppConfig", "Help", "OutletsSearch", "http://www.kuaidi100.com/network.jsp");
            url = url + "?searchText=" + System.Web.HttpUtility.UrlEncode(address);
            Sys_shipCompany shipCompany = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetShipCompanyById(companyId);
            if (shipCompany != null)
            {
                url = url + "&company=" + shipCompany.Kd100CompanyId;
            }
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        /// <summary>
        /// 分割打印
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void PrintSplitLogistics(IList<Bill_order> selectedOrders)
        {
            // Offers the settings dialog when no print settings exist, then starts the split view
            // without reading the settings again.
            if (_printSetService.GetPrintSet() == null)
            {
                PrintSetPresenter.Start();
            }
            OrdersPrintPresenter.StartSplitLogisticsSingleView(selectedOrders);
        }
        /// <summary>
        /// 中通、德邦运单号转移
        /// </summary>
        public void ShowExperessTransferSet()
        {
            ExpressTransferSetPresenter.Start();
        }
        public void ShowSFSet()
        {
            AddDzmdInfoPresenter.Start();
        }

        /// <summary>
        /// 跳转到自定义菜单->运单号剩余
        /// </summary>
        public void ShowWaybillCount()
        {
            // Uses the current system id from SysHelper rather than a parameter.
            WaybillCountPresenter.Start(SysHelper.CurrSysId);
        }
        /// <summary>
        /// Returns the print presenter's text result for the given order ids unchanged.
        /// </summary>
        public string CreateBSOrder(IList<int> orderIdList)
        {
            return OrdersPrintPresenter.CreateBSOrder(orderIdList);
        }

        public void TMSDisCard(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> nBillOrder = new List<Bill_order>();
            //取消后的订单数据
            string ReturnMsg = OrdersPrintPresenter.TMSDisCard(_billOrderList, ref nBillOrder);
            _orderListView.BatchEditRefresh(nBillOrder);
            if (string.IsNullOrEmpty(ReturnMsg))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(ReturnMsg);
            }
        }

        /// <summary>
        /// Same refresh-then-report flow as Cancel, except that failures appear in a plain
        /// MessageBox.
        /// </summary>
        public void TMSNewWaybillGet(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> nBillOrder = new List<Bill_order>();
            //取消后的订单数据
            string ReturnMsg = OrdersPrintPresenter.TMSNewWaybillCodeGet(_billOrderList, ref nBillOrder);
            _orderListView.BatchEditRefresh(nBillOrder);
            if (string.IsNullOrEmpty(ReturnMsg))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            { 
                MessageBox.Show(ReturnMsg);
            }
        }

        /// <summary>
        /// After the rows are refreshed, success shows a note. The reply 未订购 is ignored silently.
        /// Any other error text goes into the shared record dialog, which is filled with Start and
        /// then shown modally. GetNewAlphaDzmdCode does the same through AlphaNewWaybillCodeGet.
        /// </summary>
        public void GetNewDzmdCode(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> nBillOrder = new List<Bill_order>();
            //取消后的订单数据
            string ReturnMsg = OrdersPrintPresenter.GetNewDzmdCodeLogic(_billOrderList, ref nBillOrder);
            _orderListView.BatchEditRefresh(nBillOrder);
            if (string.IsNullOrEmpty(ReturnMsg))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                if (ReturnMsg != "未订购")
                {
                    ShowLogisticsNoRecordView.Start(ReturnMsg);
                    ShowLogisticsNoRecordView.ShowDialog();
                }
            }
        }

        public void ShowTMSSetView()
        {
            OrdersPrintPresenter.ShowTMSSetView();
        }

        /// <summary>
        /// Pass-through; the second list comes back through the out parameter as the service sets
        /// it.
        /// </summary>
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList,out IList<Bill_order> calcalOrderList)
        {
            return _orderListService.GetAfterSaleOrders(orderList, out calcalOrderList);
        }

        public void GetNewAlphaDzmdCode(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> nBillOrder = new List<Bill_order>();
            //取消后的订单数据
            string ReturnMsg = OrdersPrintPresenter.AlphaNewWaybillCodeGet(_billOrderList, ref nBillOrder);
            _orderListView.BatchEditRefresh(nBillOrder);
            if (string.IsNullOrEmpty(ReturnMsg))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                if (ReturnMsg != "未订购")
                {
                    ShowLogisticsNoRecordView.Start(ReturnMsg);
                    ShowLogisticsNoRecordView.ShowDialog();
                }
            }
        }
        public void ShowSetAlphaInfoView()
        {
            OrdersPrintPresenter.ShowAlphaSetView();
        }
        public void ShowKdnServiceView() {
            KdnServiceSetPresenter.Start();
        }

        public void ShowNotPddSetView()
        {
            OrdersPrintPresenter.ShowNotPddSetView();
        }
        //优惠活动
        public void OnStartPreferentialView(){
            Image image = _orderListView.GetPreferentialImage();
            DateTime _endTime= DataConvert.ToDateTime("2021-12-31 23:59:59");
            PreferentialPresenter.SetViewShow(true, 7, _endTime);
            PreferentialPresenter.Start("抖音活动", "http://www.activity-site.example/activity/n0820.aspx", image, 10, _endTime,50);
        }

        /// <summary>
        /// isPddNot is handed straight to PddWaybillNewCodeGet. Rows are refreshed from nBillOrder,
        /// and failures appear in a MessageBox.
        /// </summary>
        public void PddWaybillNewGet(IList<Bill_order> _billOrderList, bool isPddNot)
        {
            IList<Bill_order> nBillOrder = new List<Bill_order>();
            string ReturnMsg = string.Empty;
            if (isPddNot)
            {
                ReturnMsg = OrdersPrintPresenter.PddWaybillNewCodeGet(_billOrderList, ref nBillOrder, isPddNot);
            }
            else
            {
                ReturnMsg = OrdersPrintPresenter.PddWaybillNewCodeGet(_billOrderList, ref nBillOrder, isPddNot);
            }
            _orderListView.BatchEditRefresh(nBillOrder);
            if (string.IsNullOrEmpty(ReturnMsg))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                MessageBox.Show(ReturnMsg);
            }
        }

        public void PddWaybillDisCard(IList<Bill_order> _billOrderList, bool isPddNot)
        {
            IList<Bill_order> nBillOrder = new List<Bill_order>();
            string ReturnMsg = string.Empty;
            if (isPddNot)
            {
                ReturnMsg = OrdersPrintPresenter.PddWaybillDisCard(_billOrderList, ref nBillOrder, isPddNot);
            }
            else
            {
                ReturnMsg = OrdersPrintPresenter.PddWaybillDisCard(_billOrderList, ref nBillOrder, isPddNot);
            }

            _orderListView.BatchEditRefresh(nBillOrder);
            if (string.IsNullOrEmpty(ReturnMsg))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(ReturnMsg);
            }
        }

        /// <summary>
        /// 更新发货单信息
        /// </summary>
        /// <param name="orderList"></param>
        public void UpdateOrderDeliveryMessage(IList<Bill_order> orderList)
        {
            BillOrderExpressCheckPresenter.Start(orderList);
            RefreshBatchEdit();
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

        public void OnStartExpressSearch(IList<Bill_order> orderList)
        {
            this.BillOrderExpressSearchPresenter.Start(orderList);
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

        public void ShowJDCodeView()
        {
            EditMerchantCodePresenter.Start();
        }

        /// <summary>
        /// Shows the share dialog and reports the presenter's State as it stands once Show returns.
        /// </summary>
        public int ShowShareView()
        {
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

        public bool SetDeliveryState(IList<int> Arr, bool IsDelivery)
        {
            return _orderListService.SetDeliveryState(Arr, IsDelivery);
        }

        public Dictionary<int, IList<string>> GetOrdersList()
        {
            return _orderListService.GetOrdersList();
        }

        public IList<string> GetDeliveryOrdersExpressCheck()
        {
            return _orderListService.GetDeliveryOrdersExpressCheck();
        }

        /// <summary>
        /// Clamps the display time from below: any value under ShowTimeEnum.十 is raised to it, and
        /// larger values pass through. The codes are shown as rolling text in the order-list slot,
        /// in red and blue.
        /// </summary>
        public void show(Dictionary<int, IList<string>> dicOrderCode, int showTime)
        {
            if (showTime<(int)ShowTimeEnum.十)
            {
                showTime = (int)ShowTimeEnum.十;
            }
            CustomMessageShowPresenter.StarCustomMessageShowView((int)RollingMsgEnum.订单列表, true, dicOrderCode, showTime, Color.Red, Color.Blue);
        }

        /// <summary>
        /// Product-level counterpart of OnBatchSendItem; the search is re-run afterwards.
        /// </summary>
        public void OnBatchProductSendItem(int cannotSendCount, IList<Bill_orderProduct> orderList)
        {
            BatchProductSendItemPresenter.Start(cannotSendCount, orderList);
            RefreshBatchEdit();
        }

        public IList<Bill_orderProduct> GetOrderProduct(string OrderCode) {
           return _orderListService.GetOrderProduct(OrderCode);
        }

        /// <summary>
        /// Builds the logistics index before the scan dialog opens. Afterwards the grid is
        /// re-searched on OK or Cancel only, and the batch-send presenter is disposed in every
        /// case.
        /// </summary>
        public void OnScanCodeSendItem()
        {
            ExcuteUseProgessBar.Excute("创建索引", new ExcuteDelegate(CreateLogisticsIndex));
            DialogResult _dailogRel = BatchSendItemPresenter.StartScanCodeView();
            if (_dailogRel == DialogResult.OK || _dailogRel == DialogResult.Cancel)
            {
                RefreshBatchEdit();
            }
            BatchSendItemPresenter.Dispose();
        }

        /// <summary>
        /// Same contract as CreatePrintIndex: true on success, and false with a log entry on
        /// failure.
        /// </summary>
        public object CreateLogisticsIndex(params object[] parms)
        {
            try
            {
                _orderListService.CreateLogisticsIndex();
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("创建运单号索引失败，原因：" + ex);
                return false;
            }
        }

        public DataTable GetDistrictIdAndCompanyId()
        {
            return _orderListService.GetDistrictIdAndCompanyId();
        }

        public List<Bean> GetShipCompany()
        {
            return _orderListService.GetCompanyIds();
        }

        /// <summary>
        /// Reloads the shipping-company combo once the sorting dialog returns, so the combo
        /// reflects what that dialog saved.
        /// </summary>
        public void ShowShipSorting(int sysId)
        {
            shipSortingPresenter.Start(sysId);
            _orderListView.InitcmbShipCompany(GetShipCompany());
        }


        /// <summary>
        /// 检测地址变更并且修改
        /// 只返回已经处理的地址变更订单和未处理的订单
        /// </summary>
        /// <param name="order"></param>
        public void ShowAddressConfirm(ref IList<Bill_order> order)
        {
            //3检查地址变更，返回地址变更的订单,然后弹出让用户进行修改
            List<object> result = ExcuteUseProgessBar.Excute("检测地址变更订单", new ExcuteDelegate(CheckedAddress), order, true) as List<object>;
            // order is replaced by the list CheckedAddress returns, because the service takes the
            // list by ref and can hand back a different one.
            order = result[0] as IList<Bill_order>;

            //未处理的订单
            IList<Bill_order> waitTod = result[1] as IList<Bill_order>;
            if ((int)result[2] > 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中存在地址变更订单,已自动变更地址!", "提示");
            }
            if (waitTod.Count > 0)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中有买家申请修改地址的订单需要审核,是否审核?\r\n\r\n是: 审核订单 \r\n\r\n否: 不审核订单,且本次打印将会过滤这部分订单!", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information).Equals(DialogResult.Yes))
                {
                    //弹出让用户进行修改
                    BacthAddressConfirmPresenter.Start(ref order,ref waitTod);
                }
                else
                {
                    foreach (Bill_order item in waitTod)
                    {
                        order.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// 订单发货检查地址
        /// </summary>
        /// <param name="order"></param>
        public void ShowSendGoodsTradeeAddress(ref IList<Bill_order> order)
        {
            //3检查地址变更，返回地址变更的订单,然后弹出让用户进行修改
            List<object> result = ExcuteUseProgessBar.Excute("检测地址变更订单", new ExcuteDelegate(CheckedAddress), order, true) as List<object>;
            order = result[0] as IList<Bill_order>;

            //未处理的订单
            IList<Bill_order> waitTod = result[1] as IList<Bill_order>;

            //自动修改的订单
            int addressOrderCount = (int)result[2];
            //所有修改地址的订单
            string allOrders = (string)result[3];

            //需要审核的订单
            IList<Bill_order> checkOrders = new List<Bill_order>();

            // Order codes are compared with every A removed on both sides. Example: entry 123A
            // matches order 123, and entry 456 matches order 456A. Each entry adds at most one new
            // order, the first match not already collected.
            string[] orderCodeArr = allOrders.Split(new char[] { ',' });

            foreach (string orderCode in orderCodeArr)
            {
                foreach (Bill_order _order in order)
                {
                    if (_order.Ordercode.Replace("A", "") == orderCode.Replace("A", ""))
                    {
                        if (!checkOrders.Contains(_order))
                        {
                            checkOrders.Add(_order);
                            break;
                        }
                    }
                }
            }

            // Pending orders are removed and their codes appended with a trailing comma; TrimEnd
            // below strips the last comma before display.
            foreach (Bill_order item in waitTod)
            {
                order.Remove(item);
                allOrders = allOrders + item.Ordercode + ",";
            }

            foreach (Bill_order item in checkOrders)
            {
                order.Remove(item);
            }

            // The dialog appears whenever the combined code text is non-empty, naming both the
            // auto-changed and the pending orders.
            if (!string.IsNullOrEmpty(allOrders))
            {
                ShowLogisticsNoRecordView view = new ShowLogisticsNoRecordView();
                view.Text = "订单地址变更提示";
                view.Start("以下订单买家申请修改地址信息,系统已自动过滤这部分订单发货!" + Environment.NewLine + allOrders.TrimEnd(','));
                view.ShowDialog();
            }
        }

        /// <summary>
        /// 检测并修改地址
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object CheckedAddress(params object[] obj)
        {
            List<object> returnData = new List<object>();

            //将要变更地址的订单数据
            IList<Bill_order> checkAddresswaitTod = new List<Bill_order>();

            IList<Bill_order> order = obj[0] as IList<Bill_order>;
            bool IsPrinted = DataConvert.ToBoolean(obj[1]);

            //修改数量
            int addressOrderCount = 0;
            string addressOrderStr = string.Empty;

            _orderListService.CheckAddress(ref order, IsPrinted, out checkAddresswaitTod, out addressOrderCount, out addressOrderStr);

            returnData.Add(order);
            returnData.Add(checkAddresswaitTod);
            returnData.Add(addressOrderCount);
            returnData.Add(addressOrderStr);
            return returnData;
        }

        /// <summary>
        /// 轮询服务
        /// </summary>
        /// <param name="obj"></param>
        public void PollingSerivce(out object obj)
        {
            IList<Sys_shop> shopList = ShopData.GetShopsBySys(50);

            int TradeCount = 0;
            int AddressCount = 0;
            int AddressOrder = 0;
            int CancalCount = 0;

            // StartTime is the end time saved by the last fully successful round. Without one, the
            // last three days are polled.
            string StartTime = ConfigData.GetUserConfig("AppConfig", "DouYinPolling", "LastTime", "");
            if (string.IsNullOrEmpty(StartTime))
            {
                //如果没有设置上一次的时间:默认查询前三天的
                StartTime = DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd HH:mm:ss");
            }
            //设置查询时间(抖音的高级接口是获取之前的数据，并非更新后的数据所以当前时间往前推10秒){如果刚好在5分钟内下单会导致下单客户时间小于时间段导致查不到订单的问题}
            string EndTime = DateTime.Now.AddSeconds(-10).ToString("yyyy-MM-dd HH:mm:ss");
            // Any failure leaves LastTime unchanged, so the next round polls from the same
            // StartTime again; only a round with no failures moves it to EndTime. The service
            // calls receive only StartTime.
            bool pollFailed = false;
            foreach (Sys_shop shop in shopList)
            {
                int currTradeCount = 0;
                int currAddressCount = 0;
                int currAddressOrder = 0;
                int currCancalCount = 0;
                try
                {
                    _orderListService.Polling_Refund(shop.Appkey, StartTime, out currTradeCount);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("查询售后信息失败!" + ex.Message);
                    pollFailed = true;
                    currTradeCount = 0;
                }

                try
                {
                    _orderListService.TradeAddress(shop.Id, shop.Appkey, StartTime, out currAddressCount, out currAddressOrder);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("查询地址变更数据失败!" + ex.Message);
                    pollFailed = true;
                    currAddressCount = 0;
                    currAddressOrder = 0;
                }

                try
                {
                    _orderListService.Polling_Cancal(shop.Appkey, StartTime, out currCancalCount);
                }
                catch (Exception ex)
                {
                    currCancalCount = 0;                   
                    Log.WriteLog("查询交易关闭数据失败!" + ex.Message);
                    pollFailed = true;
                }
                // Example: two shops that return 1 and 2 refund events give a TradeCount of 3.
                TradeCount = TradeCount + currTradeCount;
                AddressCount = AddressCount + currAddressCount;
                AddressOrder = AddressOrder + currAddressOrder;
                CancalCount= CancalCount + currCancalCount;
            }
            if (!pollFailed)
            {
                ConfigData.SetUserConfig("AppConfig", "DouYinPolling", "LastTime", EndTime);
            }
            // Slot order read by CustomMessaeShow: [0] address count, [1] address order count, [2]
            // TradeCount from Polling_Refund, [3] close count.
            List<object> returnObj = new List<object>();
            returnObj.Add(AddressCount);
            returnObj.Add(AddressOrder);
            returnObj.Add(TradeCount);
            returnObj.Add(CancalCount);
            obj = returnObj;
        }

        /// <summary>
        /// Set to true when the popup is first created. This class never sets it back to false, so
        /// later rounds only update the existing popup.
        /// </summary>
        public bool IsShowCustomMessae { get; set; }
        /// <summary>
        /// Shows or updates the polling popup when at least one count is positive. Example: counts
        /// 0, 0, 2, 0 open it with a refund count of 2, while all zeros leave any open popup
        /// showing its previous numbers. The first positive result creates the view; later ones
        /// clear its panel and write the four values again.
        /// </summary>
        public void CustomMessaeShow(object obj)
        {
            List<object> Count = obj as List<object>;
            bool IsShow = false;
            foreach (object item in Count)
            {
                if (DataConvert.ToInt(item) > 0)
                {
                    IsShow = true;
                    break;
                }
            }

            if (IsShow)
            {
                if (!IsShowCustomMessae)
                {
                    IsShowCustomMessae = true;

                    _CustomView = new CustomMessaeShowView();
                    _CustomView.orderlistPresenter = this;

                    // Slots 0 and 1 both feed the address text, slot 2 the refund label and slot 3
                    // the close label, matching the order PollingSerivce builds.
                    _CustomView.SetTraedText(DataConvert.ToInt(Count[0]), DataConvert.ToInt(Count[1]));

                    _CustomView.SetLabRefundText(DataConvert.ToInt(Count[2]));
                    _CustomView.SetLabCancalText(DataConvert.ToInt(Count[3]));

                    _CustomView.Show();
                }
                else if (_CustomView != null)
                {
                    _CustomView.ClearflowLayoutPanel();
                    _CustomView.SetTraedText(DataConvert.ToInt(Count[0]), DataConvert.ToInt(Count[1]));
                    _CustomView.SetLabRefundText(DataConvert.ToInt(Count[2]));
                    _CustomView.SetLabCancalText(DataConvert.ToInt(Count[3]));
                }
            }
        }
        /// <summary>
        /// 显示修改地址界面
        /// </summary>
        public void ShowAddressConfirm()
        {
            //先获取数据
            IList<Bill_order> order = ExcuteUseProgessBar.Excute("加载订单数据", new ExcuteDelegate(GetTradeAddressBillOrder)) as IList<Bill_order>;
            _ConfirmPresenter.Start(order, false, true);
            _orderListView.SearchData();
        }
        /// <summary>
        /// 获取地址变更数据
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public object GetTradeAddressBillOrder(params object[] obj)
        {
            IList<bill_RefundMsg> refeunList = _ConfirmPresenter.GetListMsgByWhere(
                        "(Type=3 and IsTrade=0) or (Type=2 and  modifyTime>={0} ) ", DateTime.Today);

            IList<Bill_order> billOrder = new List<Bill_order>();
            foreach (bill_RefundMsg item in refeunList)
            {
                //先查询订单
                Bill_order Order = _orderListService.GetOrderByOrdercode(item.orderCode);
                if (Order != null)
                {
                    Order.Receivername = item.Name;
                    // The message's single Tel fills both the mobile field and the phone field.
                    Order.Receivermobile = item.Tel;
                    Order.Receiverphone = item.Tel;
                    Order.Receiverdistrict = item.Receiverdistrict;
                    Order.Receiverstreetaddress = item.Receiverstreetaddress;

                    Order.NewName = item.NewName;
                    Order.Newtel = item.NewTel;
                    Order.NewReceiverdistrict = item.NewReceiverdistrict;
                    Order.NewReceiverdistrictid = item.NewReceiverdistrictid;
                    Order.NewReceiverstreetaddress = item.NewReceiverstreetaddress;

                    //添加密文字段
                    Order.EncryptReceiverName = item.EncryptReceiverName;
                    Order.IndexReceiverName = item.IndexReceiverName;
                    Order.EncryptReceiverPhone = item.EncryptReceiverPhone;
                    Order.IndexReceiverPhone = item.IndexReceiverPhone;
                    Order.EncryptReceiverAddress = item.EncryptReceiverAddress;
                    Order.IndexReceiverAddress = item.IndexReceiverAddress;
                    billOrder.Add(Order);
                }
            }
            return billOrder;
        }
        /// <summary>
        /// 手工确认地址界面
        /// </summary>
        /// <param name="order"></param>
        public void EditAddressConfirm(IList<Bill_order> order)
        {
            this.BacthAddressConfirmPresenter.Start(order, false, true);
        }

        /// <summary>
        /// 根据订单编号和退款原因查询
        /// </summary>
        /// <param name="ordercode"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public bill_RefundMsg GetMsgByCode(string ordercode, string type)
        {
            return _ConfirmPresenter.GetMsgByOrderCode(ordercode, type);
        }
        /// <summary>
        /// 根据订单编号查询
        /// </summary>
        /// <param name="ordercode"></param>
        /// <returns></returns>
        public bill_RefundMsg GetMsgByCode(string ordercode)
        {
            return _ConfirmPresenter.GetMsgByOrderCode(ordercode);
        }
        /// <summary>
        /// 根据条件查询
        /// </summary>
        /// <param name="wheresql"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public bill_RefundMsg GetMsgByWhere(string wheresql, params object[] parms)
        {
            return _ConfirmPresenter.GetMsgByWhere(wheresql, parms);
        }
        /// <summary>
        /// 查询售后或者未处理退款
        /// </summary>
        /// <returns></returns>
        public IList<string> GetRefundMsgCode()
        {
            IList<string> codeList = new List<string>();
            foreach (bill_RefundMsg item in _ConfirmPresenter.GetListMsgByWhere(" Type=1  and  modifyTime>={0}", DateTime.Today))
            {
                if (!codeList.Contains(item.orderCode))
                {
                    codeList.Add(item.orderCode);
                }
            }
            return codeList;
        }
        /// <summary>
        /// 查询交易关闭
        /// </summary>
        /// <returns></returns>
        public IList<string> GetCancalMsgCode()
        {
            IList<string> codeList = new List<string>();
            foreach (bill_RefundMsg item in _ConfirmPresenter.GetListMsgByWhere(" Type=4  and  modifyTime>={0}", DateTime.Today))
            {
                if (!codeList.Contains(item.orderCode))
                {
                    codeList.Add(item.orderCode);
                }
            }
            return codeList;
        }

        /// <summary>
        /// OK stores the chosen province ids on the view, reloads the combo and searches. Cancel
        /// only reloads the combo, and other results change nothing. The presenter is disposed in
        /// every case.
        /// </summary>
        public void ShowDistrictScreeningView()
        {
            DialogResult rel = DistrictScreeningPresenter.Start();
            if(rel == DialogResult.OK)
            {
                _orderListView._dicProvinceId = DistrictScreeningPresenter.GetProvinceId();
                _orderListView.InitcmbDistrictScreening(DistrictScreeningPresenter.GetAllDistrictScreening());
                _orderListView.SearchData();
            }
            else if (rel == DialogResult.Cancel)
            {
                _orderListView.InitcmbDistrictScreening(DistrictScreeningPresenter.GetAllDistrictScreening());
            }
            DistrictScreeningPresenter.Dispose();
        }

        public Bill_districtScreening GetDistrictScreening(int id)
        {
            return DistrictScreeningPresenter.GetDistrictScreening(id);
        }
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _orderListService.GetOrderDetailInfoByOrderId(orderId);
        }

        public void SaveOrder(Bill_order bill_order)
        {
            _orderListService.SaveOrder(bill_order);
        }

        //抖音召回电子面单号
        public void CancelDYWaybill(IList<Bill_order> _billOrderList)
        {
            try
            {
                string ReturnMsg = string.Empty;
                IList<Bill_order> nBillOrder = new List<Bill_order>();
                object[] objList = ExcuteUseProgessBar.Excute("取消电子面单", new ExcuteDelegate(CancelDYWaybill), _billOrderList) as object[];
                if (objList != null && objList.Length > 0)
                {
                    ReturnMsg = DataConvert.ToString(objList[0]);
                    nBillOrder = objList[1] as IList<Bill_order>;
                }
                _orderListView.BatchEditRefresh(nBillOrder);
                if (string.IsNullOrEmpty(ReturnMsg))
                {
                    _orderListView.ShowErrorMsg("取消电子面单号成功");
                }
                else
                {
                    _orderListView.ShowErrorMsg(ReturnMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("回收抖音电子面单号报错：" + ex);
            }
        }
        /// <summary>
        /// Exceptions are logged here, and the caller gets an error message with an empty or
        /// partly filled list.
        /// </summary>
        public object[] CancelDYWaybill(params object[] parms)
        {
            //取消后的订单数据
            string ReturnMsg = string.Empty;
            IList<Bill_order> nBillOrder = new List<Bill_order>();
            try
            {
                IList<Bill_order> _billOrderList = parms[0] as IList<Bill_order>;
                ReturnMsg = OrdersPrintPresenter.CancelDYWaybill(_billOrderList, ref nBillOrder);
            }
            catch (Exception ex)
            {
                Log.WriteLog("回收抖音电子面单号报错：" + ex);
                ReturnMsg = "取消电子面单失败：" + ex.Message;
            }
            return new object[] { ReturnMsg, nBillOrder };
        }


        /// <summary>
        /// Fetches new waybill numbers and refreshes the affected rows. No success or error message
        /// is shown, and exceptions are only logged.
        /// </summary>
        public void MELLEDORNewWaybillGet(IList<Bill_order> billOrderList)
        {
            try
            {
                string ReturnMsg = string.Empty;
                IList<Bill_order> nBillOrder = new List<Bill_order>();
                OrdersPrintPresenter.MELLEDORNewWaybillGet(billOrderList, ref nBillOrder);
                _orderListView.BatchEditRefresh(nBillOrder);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取抖音新的运单号报错：" + ex);
            }
        }

        /// <summary>
        /// Decrypts one order through the encryption presenter; ErrorMsg carries the reason back by
        /// ref.
        /// </summary>
        public bool GetOrderListDecrypt(Bill_order order, ref string ErrorMsg)
        {
            return this.EncryptAndDecryptDataPresenter.GetOneOrderDecrypt(order, ref ErrorMsg);
        }

        /// <summary>
        /// 更改收件人信息
        /// </summary>
        /// <param name="newReceivername"></param>
        /// <param name="newReceivermobile"></param>
        /// <param name="newReceiverstreetaddress"></param>
        /// <returns></returns>   
        public bool UpdateReceiverMsg(ref Bill_order order, string newReceivername, string newReceivermobile, string newReceiverstreetaddress, ref string errorMsg)
        {
            return _orderListService.UpdateReceiverMsg(ref order, newReceivername, newReceivermobile, newReceiverstreetaddress, ref errorMsg);
        }

        public void ShowPrintInfo(int sysId)
        {
            printInfoPresenter.Start(sysId);
        }

        /// <summary>
        /// The grid is refreshed from the list passed in, after the distribution dialog has run and
        /// been disposed.
        /// </summary>
        public void ShowDistributeOrderView(IList<Bill_order> orderList)
        {
            this.DistributeOrderPresenter.Start(orderList);
            this.DistributeOrderPresenter.Dispose();
            //订单列表刷新
            _orderListView.BatchEditRefresh(orderList);
        }
        /// <summary>
        /// 取消订单分配
        /// </summary>
        /// <param name="dicOrder"></param>
        /// <param name="dicError"></param>
        /// <returns></returns>
        public bool CancleDistributeOrder(Dictionary<int, List<Bill_order>> dicOrder,ref Dictionary<string,string> dicError)
        {
            return this.DistributeOrderPresenter.CancleDistributeOrder(dicOrder,ref dicError);
        }
        /// <summary>
        /// 检查密文不匹配订单
        /// </summary>
        /// <param name="billOrderList"></param>
        public void CheckMismatchEncryptOrder(IList<Bill_order> billOrderList)
        {
            string mismatchCode = string.Empty;
            // key=billOrderID value=billOrderStatus
            Dictionary<string, int> mismatchOrderDic = new Dictionary<string, int>();
            object[] objArr = ExcuteUseProgessBar.Excute("检测订单数据", new ExcuteDelegate(CheckMismatchEncryptOrder), billOrderList) as object[];
            if (objArr != null && objArr.Length == 2)
            {
                mismatchCode = DataConvert.ToString(objArr[0]);
                mismatchOrderDic = objArr[1] as Dictionary<string, int>;
            }
            billOrderList = ExcuteUseProgessBar.Excute("处理订单数据", new ExcuteDelegate(UpdateMismatchEncryptOrder), billOrderList, mismatchOrderDic) as IList<Bill_order>;
            if (!string.IsNullOrEmpty(mismatchCode))
            {
                XtraMessageBox.Show("以下订单：" + mismatchCode + "密文数据为空,本次打印将会过滤这部分订单!", "提示");
            }
        }
        /// <summary>
        /// Progress-bar delegate; GetBatchSensitiveData fills the code text and the id-to-status
        /// dictionary by ref. Exceptions are logged, and the partly filled values are still
        /// returned as code text, then dictionary.
        /// </summary>
        public object[] CheckMismatchEncryptOrder(params object[] parms)
        {
            string mismatchCode = string.Empty;
            // key=billOrderID value=billOrderStatus
            Dictionary<string, int> mismatchOrderDic = new Dictionary<string, int>();
            try
            {
                IList<Bill_order> billOrderList = parms[0] as IList<Bill_order>;
                this.EncryptAndDecryptDataPresenter.GetBatchSensitiveData(billOrderList, ref mismatchCode, ref mismatchOrderDic);
            }
            catch (Exception ex)
            {
                Log.WriteLog("检测是否有密文不匹配的订单编号报错：" + ex);
            }
            return new object[] { mismatchCode, mismatchOrderDic };
        }
        /// <summary>
        /// Returns the same list it received. A failing update is logged and does not stop the
        /// caller.
        /// </summary>
        public object UpdateMismatchEncryptOrder(params object[] parms)
        {
            IList<Bill_order> billOrderList = parms[0] as IList<Bill_order>;
            Dictionary<string, int> mismatchOrderDic = parms[1] as Dictionary<string, int>;
            try
            {
                _orderListService.UpdateMismatchEncryptOrder(billOrderList, mismatchOrderDic);
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新密文不匹配的订单报错：" + ex);
            }
            return billOrderList;
        }
    }
}
