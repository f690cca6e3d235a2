/*
 * Drives the order list screen: it builds the list-and-detail view, fills its filter combo boxes,
 * runs searches through the order list service and pushes the resulting grid columns and rows back
 * into the view. Many sub-presenters for batch edits, printing, waybill handling, templates and
 * settings are fetched from ObjectGetter on first use and then kept in fields for the life of this
 * presenter. A common pattern is to start a sub-presenter or dialog, then either refresh the
 * changed rows with BatchEditRefresh or rerun the current search with SearchData. Start has to run
 * before the other view-facing methods, because reading the View property is what assigns
 * _orderListView, which those methods use directly. Slow database steps such as index creation,
 * order deletion and some searches are handed to ExcuteUseProgessBar as an ExcuteDelegate with an
 * object array of arguments.
 */
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using IPrintSetPresenter = jalrero.DYDDOrderPrint.IPresenter.IPrintSetPresenter;
using Jalrero.OrderCommon.PrintInfo.IPresenter;
using Renrafen.CommonUtil;
using jalrero.Common;
using jalrero.DbEntity;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.DbEntity.Enum;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;
using jalrero.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Web;

namespace jalrero.DYDDOrderPrint.Presenter
{
    /// <summary>
    /// OrderList呈现器
    /// </summary>
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        #region 变量定义
        /// <summary>
        /// Backs nearly every data call in this class. The four constructor services are the only
        /// injected dependencies; the other presenters come from ObjectGetter, and views are
        /// created here with new.
        /// </summary>
        private readonly IOrderListService _orderListService;
        /// <summary>
        /// Read by the logistics printing methods to learn whether a print set exists and whether
        /// it uses multiple printers.
        /// </summary>
        private readonly IPrintSetService _printSetService;
        /// <summary>
        /// Used only by UpdateBillColumn.
        /// </summary>
        private readonly IColumnShowsSetService _columnShowsSetService;
        /// <summary>
        /// Used only by StartCreaIndex to update the order index.
        /// </summary>
        private readonly IToolService _service;
        private IBillOrderExpressCheckPresenter _billOrderExpressCheckPresenter;
        private IBillOrderExpressSearchPresenter _billOrderExpressSearchPresenter;
        /// <summary>
        /// Written by SettingLocationCity, which always stores 1, and read by
        /// GetAllCityByProvinceId and GetAllDistrictByCityId; it stays 0 until that dialog has been
        /// opened once.
        /// </summary>
        private int _sysId;
        private IDecryptAndEncryptMsgPresenter _decryptAndEncryptMsgPresenter;
        private IDistrictScreeningPresenter _districtScreeningPresenter;
        private IPrintInfoPresenter _printInfoPresenter;
        private IShipSortingPresenter _shipSortingPresenter;
        private IWayBillCodeSharePresenter _wayBillCodeSharePresenter;
        private IEditMerchantCodePresenter _editMerchantCodePresenter;
        private IKdnServiceSetPresenter _KdnServiceSetPresenter;
        private ILogisticsNoCountPresenter _logisticsNoCountPresenter;
        private IWaybillCountPresenter _waybillCountPresenter;
        private IAddDzmdInfoPresenter _addDzmdInfoPresenter;
        private IExpressTransferSetPresenter _expressTransferSetPresenter;
        private IPreferentialPresenter _preferentialPresenter;
        private IBatchProductSendItemPresenter _batchProductSendItemPresenter;
        private IBatchEditPrintInfoPresenter _batchEditPrintInfoPresenter;
        private IBuyerMessagePresenter _buyerMessagePresenter;
        private IBatchEditSalerInfoPresenter _batchEditSalerInfoPresenter;
        private IBatchEditSellerNotePresenter _batchEditSellerNotePresenter;
        private IBatchDeleteOrderPresenter _batchDeleteOrderPresenter;
        private IExportOrderPresenter _exportOrderPresenter;
        private IBatchSendItemPresenter _batchSendItemPresenter;
        private IBatchTradeRatePresenter _batchTradeRatePresenter;
        private IPrintSetPresenter _printSetPresenter;
        private IBillOfLoadingPresenter _billOfLoadingPresenter;
        private IShipTemplateManagePresenter _shipTemplateManagePresenter;
        private IDefaultProvincePresenter _defaultProvincePresenter;
        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;
        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        private IDownloadOfOrderDetailPresenter _downloadOfOrderDetailPresenter;
        private IModifyKdInfoPresenter _modifyKdInfoPresenter;
        private ICustomMessageShowPresenter _customMessageShowPresenter;
        private ITooltipTextPresenter _tooltipTextPresenter;
        private IBillOrderSortSettingPresenter _billOrderSortSettingPresenter;
        private IOrdersPrintPresenter _ordersPrintPresenter;
        private DistrictScreeningView _districtScreeningView;
        private string _appId = "1615";
        /// <summary>
        /// Created on first read of ShowLogisticsNoRecordView and then reused by GetNewDzmdCode and
        /// GetNewAlphaDzmdCode for every failure message.
        /// </summary>
        private ShowLogisticsNoRecordView _showLogisticsNoRecordView;
        /// <summary>
        /// Outer view, built by the View getter; Dispose detaches and nulls it so that the next
        /// read of View builds a new one.
        /// </summary>
        private OrderListAndDetailView _orderListAndDetailView;
        /// <summary>
        /// Inner list view that most methods talk to. It is assigned only as a side effect of
        /// reading View, so it is null until Start, or any other code that reads View, has run.
        /// </summary>
        private OrderListView _orderListView;
        private IColumnShowsSetPresenter _ColumnShowsSetPresenter;
        private IManageShortTitlePresenter _ManageShortTitlePresenter;
        private IManageDeleveryPresenter _manageDeleveryPresenter;
        private IBatchDeleteOrderListPresenter _batchDeleteOrderListPresenter;
        #endregion

        #region 构造
        /// <summary>
        /// Only stores the services; no view or sub-presenter is created here, so construction is
        /// cheap and everything else is built on demand.
        /// </summary>
        public OrderListPresenter(IOrderListService orderListService, IPrintSetService printSetService, IColumnShowsSetService columnShowsSetService, IToolService service)
        {
            _orderListService = orderListService;
            _printSetService = printSetService;
            _columnShowsSetService = columnShowsSetService;
            _service = service;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 解密呈现器
        /// </summary>
        public IDecryptAndEncryptMsgPresenter DecryptAndEncryptMsgPresenter
        {
            // The first read asks ObjectGetter for the presenter and keeps it; later reads return
            // the cached field. The presenter properties below follow the same pattern.
            get
            {
                if (_decryptAndEncryptMsgPresenter == null)
                {
                    _decryptAndEncryptMsgPresenter = ObjectGetter.GetPresenter<IDecryptAndEncryptMsgPresenter>();
                }
                return _decryptAndEncryptMsgPresenter;
            }
        }

        /// <summary>
        /// 地区赛选呈现器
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

        /// <summary>
        /// 打印信息呈现器
        /// </summary>
        private IPrintInfoPresenter printInfoPresenter
        {
            // Private, with a setter, so only code in this class can swap the cached instance;
            // ShowPrintInfo reads it.
            get
            {
                if (_printInfoPresenter == null)
                {
                    _printInfoPresenter = ObjectGetter.GetPresenter<IPrintInfoPresenter>();                
                }
                return _printInfoPresenter;
            }
            set
            {
                _printInfoPresenter = value;
            }
        }

        /// <summary>
        /// 故意数据区域匹配呈现器
        /// </summary>
        private IShipSortingPresenter shipSortingPresenter
        {
            // Cached presenter behind ShowShipSorting; the private setter lets this class replace
            // it.
            get
            {
                if (_shipSortingPresenter == null)
                {
                    _shipSortingPresenter = ObjectGetter.GetPresenter<IShipSortingPresenter>();
                }
                return _shipSortingPresenter;
            }
            set
            {
                _shipSortingPresenter = value;
            }
        }

        /// <summary>
        /// 运单号共享呈现器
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

        /// <summary>
        /// 编辑京东商家代码呈现器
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

        /// <summary>
        /// 快递.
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

        /// <summary>
        /// 查看物流单号
        /// </summary>
        private ILogisticsNoCountPresenter LogisticsNoCountPresenter
        {
            // Cached presenter behind ShowLogisticsNoCount; the private setter lets this class
            // replace it.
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
        /// 查看物流单号
        /// </summary>
        private IWaybillCountPresenter WaybillCountPresenter
        {
            // Cached presenter behind ShowWaybillCount, which passes it SysHelper.CurrSysId.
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
        /// 大头笔呈现器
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
        /// 物流订单合并设置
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
        /// 获取优惠呈现器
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
        /// 批量添加商品代码呈现器
        /// </summary>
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
        /// 批量修改打印信息呈现器
        /// </summary>
        public IBatchEditPrintInfoPresenter BatchEditPrintInfoPresenter
        {
            get
            {
                // OnBatchEditPrintInfo calls Dispose on this instance after every dialog but
                // leaves the field set, so the next batch edit runs Start on the same object
                // again.
                if (_batchEditPrintInfoPresenter == null)
                {
                    _batchEditPrintInfoPresenter = ObjectGetter.GetPresenter<IBatchEditPrintInfoPresenter>();
                }
                return _batchEditPrintInfoPresenter;
            }
        }

        /// <summary>
        /// 买家信息呈现器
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

        /// <summary>
        /// 批量修改发货人信息呈现器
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
        /// 批量修修改备注信息呈现器
        /// </summary>
        public IBatchEditSellerNotePresenter BatchEditSellerNotePresenter
        {
            get
            {
                // Used both by OnBatchEditSellerNote and by SaveOrderDetail, which calls
                // UploadRemark on it after a remark change.
                if (_batchEditSellerNotePresenter == null)
                {
                    _batchEditSellerNotePresenter = ObjectGetter.GetPresenter<IBatchEditSellerNotePresenter>();
                }
                return _batchEditSellerNotePresenter;
            }
        }

        /// <summary>
        /// 批量删除订单呈现器
        /// </summary>
        public IBatchDeleteOrderPresenter BatchDeleteOrderPresenter
        {
            get
            {
                // OnBatchDeleteOrder disposes this instance after each run while keeping the
                // field, so later deletes reuse it.
                if (_batchDeleteOrderPresenter == null)
                {
                    _batchDeleteOrderPresenter = ObjectGetter.GetPresenter<IBatchDeleteOrderPresenter>();
                }
                return _batchDeleteOrderPresenter;
            }
        }

        /// <summary>
        /// 导出订单呈现器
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
        /// 批量发货呈现
        /// </summary>
        public IBatchSendItemPresenter BatchSendItemPresenter
        {
            get
            {
                // Shared by OnBatchSendItem, OnScanCodeSendItem and SendSmsMessage;
                // OnScanCodeSendItem disposes it, and the other callers then keep working with
                // that same cached object.
                if (_batchSendItemPresenter == null)
                {
                    _batchSendItemPresenter = ObjectGetter.GetPresenter<IBatchSendItemPresenter>();
                }
                return _batchSendItemPresenter;
            }
        }

        /// <summary>
        /// 批量好评呈现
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

        /// <summary>
        /// 打印设置呈现器
        /// </summary>
        public IPrintSetPresenter PrintSetPresenter
        {
            get
            {
                // Opened directly by OnPrintSet, and by the printing methods when _printSetService
                // has no stored print set yet.
                if (_printSetPresenter == null)
                {
                    _printSetPresenter = ObjectGetter.GetPresenter<IPrintSetPresenter>();
                }
                return _printSetPresenter;
            }
        }

        /// <summary>
        /// 打印装车单呈现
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
        /// 物流模板呈现器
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
            // The public setter lets outside code put its own instance in place before the getter
            // would fetch one.
            set
            {
                _shipTemplateManagePresenter = value;
            }
        }

        /// <summary>
        /// 设置始发省呈现器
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
            set
            {
                _defaultProvincePresenter = value; 
            }
        }

        /// <summary>
        /// 发票模板呈现器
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
        /// 电子面单呈现器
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
            set
            {
                _dzmdShipTemplatePresenter = value;
            }
        }

        /// <summary>
        /// 下载订单详细信息呈现器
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
        /// 修改快递相关信息.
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
        /// 提醒呈现器
        /// </summary>
        public ICustomMessageShowPresenter CustomMessageShowPresenter
        {
            get
            {
                // Shown by show and stopped by Dispose.
                if (_customMessageShowPresenter == null)
                {
                    _customMessageShowPresenter = ObjectGetter.GetPresenter<ICustomMessageShowPresenter>();
                }
                return _customMessageShowPresenter;
            }
        }

        /// <summary>
        /// 提示语显示flowlayout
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
        /// 设置排序呈现器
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
        /// 打印呈现
        /// </summary>
        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            get
            {
                // Central collaborator for printing and waybill operations; its cancel and fetch
                // methods take a ref list, which they fill with the orders whose rows the view
                // must refresh.
                if (_ordersPrintPresenter == null)
                {
                    _ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                }
                return _ordersPrintPresenter;
            }
        }

        /// <summary>
        /// 地图点图赛选视图对象
        /// </summary>
        public DistrictScreeningView DistrictScreeningView
        {
            get
            {
                // Created with new on first read, not through ObjectGetter; the setter can replace
                // it.
                if (_districtScreeningView == null)
                {
                    _districtScreeningView = new DistrictScreeningView();
                }
                return _districtScreeningView;
            }
            set
            {
                _districtScreeningView = value;
            }
        }

        /// <summary>
        /// 配送电子面单单号视图对象.
        /// </summary>
        public ShowLogisticsNoRecordView ShowLogisticsNoRecordView
        {
            get
            {
                // A single instance is kept; callers pass the message text to Start and then call
                // ShowDialog.
                if (_showLogisticsNoRecordView == null)
                {
                    _showLogisticsNoRecordView = new ShowLogisticsNoRecordView();
                }
                return _showLogisticsNoRecordView;
            }
            set
            {
                _showLogisticsNoRecordView = value;
            }
        }
        #endregion

        #region IOrderListPresenter 成员
        /// <summary>
        /// OrderList视图对象
        /// </summary>
        private OrderListAndDetailView View
        {
            // Only the outer view gets its presenter when it is first created; every read, not
            // just the first, fetches the inner list view again through GetOrderListView and
            // points it back at this presenter.
            get
            {
                if(_orderListAndDetailView == null)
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
        /// 打开买家信息
        /// </summary>
        public void showBuyerMessage()
        {
            // Opens the buyer message presenter; no result is read back and the list is not
            // refreshed.
            BuyerMessagePresenter.Start();
        }
        #endregion

        #region 公共

        /// <summary>
        /// 初始化
        /// </summary>
        public void Start()
        {
            // Order deletion and index creation are both called, each through a progress bar,
            // before View.ShowView.
            DelOrders();
            CreatIndex();
            // Reading View here is what assigns _orderListView; every call below depends on that
            // field.
            View.ShowView();
            _orderListView.OrderListPresenter = this;
            // The shop, order-state, ship-company, express-company, print-state, order-time and
            // district combos are filled before the first SearchData call, from service data and
            // from the fixed lists in the data-source region.
            _orderListView.InitcmbShop(_orderListService.GetShop());
            _orderListView.InitcmbOrderState(GetOrderStates());
            _orderListView.InitcmbSorting();
            _orderListView.InitcmbShipCompany(GetShipCompany());
            _orderListView.InitcmbInfoName();
            _orderListView.InitcmbUnite();
            _orderListView.InitcmbExpressCompany(_orderListService.GetAllExpressCompany());
            _orderListView.InitcmbPrintState(GetAllPrintState());
            _orderListView.InitcmbOrderTime(GetAllOrderDayList());
            _orderListView.InitcmbDistrictScreening(DistrictScreeningPresenter.GetAllDistrictScreening());
            _orderListView.InitcmbSearchCondition();
            // Initial filter: orderState 1 is the entry with value "1" in GetOrderStates, and
            // printState -1 and orderTimeValue -1 are the first, all-inclusive entries of
            // GetAllPrintState and GetAllOrderDayList. unite 0 is the value for which
            // SearchColumnsAndData follows the DYDDIsUnite user setting.
            OrderListSearchConditionEntity condition = new OrderListSearchConditionEntity();
            condition.shopId = 0;
            condition.orderState = 1;
            condition.printState = -1;
            condition.keyWord = "";
            condition.orderTimeValue = -1;
            condition.sortingStyle = 0;
            condition.unite = 0;
            condition.combinationSort = "-1";
            condition.shipCompanyId = -1;
            condition.infoName = "-1";
            _orderListView.SearchData(condition);
            _orderListView.InitMessageShowView();
            _orderListView.sortingByShop();
            _orderListView.ShowTooltip();
            _orderListView.OnStartPreferetialView(20);
        }

        /// <summary>
        /// Clearing Parent first removes the view from its container's Controls collection before
        /// the control is disposed. Nulling the field makes the next View read build a fresh view;
        /// _orderListView keeps pointing at the old inner view until that happens.
        /// </summary>
        public void Dispose()
        {
            if (_orderListAndDetailView != null)
            {
                _orderListAndDetailView.Parent = null;
                _orderListAndDetailView.Dispose();
                _orderListAndDetailView = null;
            }
            // Reading this property creates the presenter through ObjectGetter if it was never
            // used, so Stop runs even when no message view was opened.
            if (CustomMessageShowPresenter != null)
            {
                CustomMessageShowPresenter.Stop();
            }
        }
        /// <summary>
        /// 打开前删除其它地方被过的订单，加载快一点
        /// </summary>
        public void DelOrders()
        {
            // DeleteOrders ignores its arguments, so null is passed.
            ExcuteUseProgessBar.Excute("删除已删除网店订单", new ExcuteDelegate(DeleteOrders), null);
        }


        /// <summary>
        /// Runs StartCreaIndex behind a progress bar.
        /// </summary>
        private void CreatIndex()
        {
            ExcuteUseProgessBar.Excute("创建索引", new ExcuteDelegate(StartCreaIndex));
        }

        /// <summary>
        /// Returns true whether or not the update succeeded; a failure only shows up as a log
        /// entry, and startup continues.
        /// </summary>
        private object StartCreaIndex( params object[] param)
        {
            try
            {
                _service.UpdateSqlofbill_order_index();
            }
            catch (Exception ex)
            {
                Log.WriteLog("创建索引失败，" + ex);
            }
            return true;
        }

        /// <summary>
        /// Public worker for DelOrders; it returns true on completion, and exceptions from DelOrder
        /// are not caught here.
        /// </summary>
        public object DeleteOrders(params object[] parms)
        {
            _orderListService.DelOrder();
            return true;
        }

        /// <summary>
        /// 加载订单详细信息
        /// </summary>
        /// <param name="orderId">订单Id</param>
        public void LoadOrderDetails(int orderId)
        {
            // Loads the order and its products by id and hands them to the list view's detail
            // area.
            OrderAndProductDetailEntity details = _orderListService.GetOrderDetailInfoByOrderId(orderId);
            _orderListView.LoadOrderAndProductDetails(details);
        }

        /// <summary>
        /// 保存订单详细信息
        /// </summary>
        /// <param name="billOrder">订单详细信息</param>
        /// <returns>成功返回真，失败返回假</returns>
        public bool SaveOrderDetail(Bill_order billOrder)
        {
            // The service returns the saved order, which replaces the parameter, so the remark
            // comparison below uses the stored value. The remark is uploaded only when the view
            // has no previous order entity, or when the previous remark differs. Example: previous
            // "A" and saved "A" returns true without an upload, while saved "B" returns whatever
            // UploadRemark returns. The return value therefore reflects only the upload, not the
            // save.
            billOrder = _orderListService.SaveOrderDetail(billOrder);
            if (_orderListView.getPreOrderEntity() != null)
            {
                if (_orderListView.getPreOrderEntity().billOrder.Orderremark != billOrder.Orderremark)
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

        /// <summary>
        /// 获取所有带图片的店铺
        /// </summary>
        /// <returns></returns>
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
        /// <param name="orderProductShrtName">商品简称实体</param>
        /// <returns></returns>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _orderListService.SaveProductShortName(orderProductShrtName);
        }

        /// <summary>
        /// 保存商品详细信息
        /// </summary>
        /// <param name="product"></param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            _orderListService.SaveProductDetail(product);
        }
        #endregion

        #region 查询相关
        
        /// <summary>
        /// 获取 查询栏列表和查询的订单数据
        /// </summary>
        /// <param name="orderListSearchCondition">查询条件</param>
        public void SearchColumnsAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            // Filled only when the merge search finds more than one order, and then handed to the
            // view via the result entity.
            Dictionary<string, string> disunite = new Dictionary<string, string>();
            OrderGridColumnAndDataEntity orderGridColumnAndData = new OrderGridColumnAndDataEntity();
            // User setting read as text and converted; together with
            // orderListSearchCondition.unite it decides whether the merge search runs.
            bool isunite = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "DYDDUnite", "DYDDIsUnite", ""));

            // The merge search runs when unite is 1, or when unite is 0 and the setting is off.
            // Example: unite 0, setting off, three orders returned, so the map is built and
            // SetUniteView gets Unite still false; the normal search below then also runs and
            // replaces orderGridColumnAndData. With unite 1 the merge result is always what gets
            // loaded.
            if (orderListSearchCondition.unite == 1  || (orderListSearchCondition.unite == 0 && !isunite))
            {
                // Only the shop id is passed to the merge search; the other filters in the
                // condition play no part in it.
                orderGridColumnAndData = ExcuteUseProgessBar.Excute("分拣合并订单", new ExcuteDelegate(SearchUniteBillOrderList), orderListSearchCondition.shopId) as OrderGridColumnAndDataEntity;
                IList<Bill_order> selects = orderGridColumnAndData.billOrderList;
                // With zero or one order nothing is grouped, and SetUniteView is not called.
                if (selects != null && selects.Count > 1)
                {
                    if (orderListSearchCondition.unite == -1)
                    {
                        bool isShow = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "DYDDUniteShow", "DYDDUniteShow", ""));
                        if(!isShow)
                        {
                            // Choosing OK in the prompt marks the result as a merge result, and
                            // that skips the normal search below.
                            DialogResult dlgRes = ShowUniteMessage(DataConvert.ToString("待发货订单中存在可合并订单，是否优先处理？"), true);

                            if(dlgRes == DialogResult.OK)
                            {
                                orderGridColumnAndData.Unite = true;
                            }
                        }
                    }
                    else if(orderListSearchCondition.unite == 1)
                    {
                        orderGridColumnAndData.Unite = true;
                    }
                    // Groups the order codes by Invoicename; see GetUniteBillorderList for the
                    // format.
                    disunite = GetUniteBillorderList(selects);
                    orderGridColumnAndData.dicUnite = disunite;
                    _orderListView.SetUniteView(orderGridColumnAndData.dicUnite, orderGridColumnAndData.Unite);
                }
            }

            // The normal search runs unless the result is already a merge result, or unite is 1.
            // When unite is 0 and the setting is on, the fresh entity from the top of the method
            // has Unite false, so this search is the only one that runs.
            if (!orderGridColumnAndData.Unite && orderListSearchCondition.unite != 1)
            {
                orderGridColumnAndData = ExcuteUseProgessBar.Excute("查询", new ExcuteDelegate(SearchColumnsAndData), orderListSearchCondition) as OrderGridColumnAndDataEntity;
            }

            // The column definitions are loaded before the rows, from whichever entity the two
            // branches left in orderGridColumnAndData.
            _orderListView.LoadOrderListGridColumns(orderGridColumnAndData.billGridColumnList, orderGridColumnAndData.billColumnList);
            _orderListView.LoadOrderListGridData(orderGridColumnAndData.billOrderList);
        }

        /// <summary>
        /// Overload with the ExcuteDelegate signature; it unpacks the condition from parms[0] and
        /// returns the service's column-and-data entity as object.
        /// </summary>
        private object SearchColumnsAndData(params object[] parms)
        {
            OrderListSearchConditionEntity orderListSearchCondition = parms[0] as OrderListSearchConditionEntity;
            return _orderListService.GetOrderListColumnAndData(orderListSearchCondition);
        }

        /// <summary>
        /// Progress-bar worker for the merge search; parms[0] is the shop id, converted with
        /// DataConvert.ToInt.
        /// </summary>
        private object SearchUniteBillOrderList(params object[] parms)
        {
            return _orderListService.GetUniteBillorderList(DataConvert.ToInt(parms[0]));
        }

        /// <summary>
        /// 获取查询总页数
        /// </summary>
        /// <param name="orderListSearchCondition">查询条件</param>
        /// <param name="orderCount">订单数量</param>
        /// <returns>查询总页数</returns>
        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition,out int orderCount)
        {
            // Pass-through to the service, which also returns the order count through the out
            // parameter.
            return _orderListService.GetTotalPageCount(orderListSearchCondition, out orderCount);
        }
        #endregion

        #region 创建地区赛选点图
        /// <summary>
        /// 获取城市和新区
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <returns></returns>
        public void SettingLocationCity(int sysId)
        {
            // The argument is overwritten, so the shown code always queries with system id 1. It
            // is stored in _sysId, which GetAllCityByProvinceId and GetAllDistrictByCityId read.
            sysId = 1;//暂时写死,只取收货地址
            _sysId = sysId;
            DistinctSettingView distinctSettingView = new DistinctSettingView();
            distinctSettingView.OrderListPresenter = this;
            distinctSettingView.LoadProvince(_orderListService.GetProvince(sysId));
            // Only on OK are the dialog's _locationCity and _distinctId passed to the list view,
            // and only on that path is Close called.
            if (distinctSettingView.ShowDialog() == DialogResult.OK)
            {
                _orderListView.SettingDistinct(distinctSettingView._locationCity, distinctSettingView._distinctId);
                distinctSettingView.Close();
            }
        }

        /// <summary>
        /// 根据省份Id 获取城市 或者地区
        /// </summary>
        /// <param name="provinceId">省份Id</param>
        /// <returns>列表IList</returns>
        public IList<Bean> GetAllCityByProvinceId(int provinceId)
        {
            return _orderListService.GetAllCityByProvinceId(_sysId, provinceId);
        }

        /// <summary>
        /// 根据城市Id 获取城市 或者地区
        /// </summary>
        /// <param name="cityId">城市Id</param>
        /// <returns>列表IList</returns>
        public IList<Bean> GetAllDistrictByCityId(int cityId)
        {
            return _orderListService.GetAllDistrictByCityId(_sysId, cityId);
        }
        #endregion

        #region 物流跟踪
        /// <summary>
        /// 快递信息
        /// </summary>
        public void FollowLogistisc()
        {
            // The link comes from system config; when it is missing or empty, nothing is opened.
            string url = ConfigData.GetSysConfig("AppConfig", "Help", "LogisticsFollowing", "");
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }
        #endregion

        #region 高级查询
        /// <summary>
        /// 显示高级查询界面
        /// </summary>
        public void ShowHighSearchView()
        {
            // The three print-state combos each get their own list from GetPrintState, and the
            // three time combos each get their own list from GetAllDayList.
            HighSearchView highSearchView = new HighSearchView();
            highSearchView.InitcmbShop(this.GetAllShopWithImage());
            highSearchView.InitcmbOrderState(this.GetHighSearchOrderStates());
            highSearchView.InitcmbExpressPrintState(this.GetPrintState());
            highSearchView.InitcmbSendPrintState(GetPrintState());
            highSearchView.InitcmbBillOfLoading(this.GetPrintState());
            highSearchView.InitcmbOrderTime(GetAllDayList());
            highSearchView.InitcmbPayTime(GetAllDayList());
            highSearchView.InitcmbSendGoodsTime(GetAllDayList());
            highSearchView.InitCmbPrintTime();
            if (highSearchView.ShowDialog() == DialogResult.OK)
            {
                OrderListHighSearchConditionEntity conditionEntity = highSearchView.GetAllCondition();

                // Merges the chosen provinces into the saved DYDDDefaultProvince user setting:
                // each new name is first removed from the saved text, then the leftover separators
                // are collapsed. Example: saved "P1;P2,P3" with new "P2" becomes "P1;,P3", then
                // ";," turns into ";" to give "P1;P3".
                if (!string.IsNullOrEmpty(conditionEntity.Province))
                {
                    
                    string userdefaultpro = ConfigData.GetUserConfig("AppConfig", "DYDDDefaultProvince", "DYDDDefaultProvince", "");
                    string[] newProvinceNames = conditionEntity.Province.Split(',');

                    foreach(string newpro in newProvinceNames)
                    {
                        if (!string.IsNullOrEmpty(newpro))
                        {
                            // Replace works on substrings, so every occurrence of the name inside
                            // the saved text is removed, not just whole entries.
                            userdefaultpro = userdefaultpro.Replace(newpro, "");
                            userdefaultpro = userdefaultpro.Replace(",,", ",");
                            userdefaultpro = userdefaultpro.Replace(";,", ";");
                            userdefaultpro = userdefaultpro.Replace(";;", ";");
                        }
                        
                    }
                    // Continuing the example, "P1;P3" becomes "P1;P3;P2"; an empty saved value
                    // gives ";P2".
                    userdefaultpro = userdefaultpro + ";" + conditionEntity.Province;
                    ConfigData.SetUserConfig("AppConfig", "DYDDDefaultProvince", "DYDDDefaultProvince", userdefaultpro);
                }
               

                // Only rows are loaded here; the grid keeps the columns it already has.
                IList<Bill_order> billOrderList = _orderListService.GetOrderListColumnAndDataByHighCondition(conditionEntity);
                _orderListView.LoadOrderListGridData(billOrderList);
                //将信息同步到主界面
                highSearchView.Close();
            }
        }
        #endregion

        #region 短信待回收查询
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _orderListService.GetOrdersByPageCondition(printTime, printIndex);
        }

        /// <summary>
        /// Builds one combo entry for each order with a non-empty PrintBatchTime. The label is the
        /// time plus a suffix and the value is the raw time. Duplicates are not merged, and a null
        /// or empty order list gives an empty result.
        /// </summary>
        public IList<Bean> GetPrintBatchTimes()
        {
            IList<Bean> result = new List<Bean>();
            IList<Bill_order> odlist = _orderListService.GetOrdersByState();
            if (odlist != null && odlist.Count > 0)
            {
                foreach (Bill_order o in odlist)
                {
                    if (!string.IsNullOrEmpty(o.PrintBatchTime))
                    {
                        Bean b = new Bean();
                        b.Name = o.PrintBatchTime + " 已打印";
                        b.Value = o.PrintBatchTime;
                        result.Add(b);
                    }
                }
            }
            return result;
        }

        public void MissedOrderSearchView()
        {
            // The print index is created before the dialog opens; the flag CreatePrintIndex
            // returns is not checked, and the dialog opens either way.
            ExcuteUseProgessBar.Excute("创建索引", new ExcuteDelegate(CreatePrintIndex), null);
            MissedOrderView missedOrderView = new MissedOrderView();
            missedOrderView.InitalView(GetPrintBatchTimes());
            if (missedOrderView.ShowDialog() == DialogResult.OK)
            {
                string printTime = string.Empty;
                string printIndex = string.Empty;
                OrderMissedViewEntity omv = missedOrderView.GetAllCondition();
                if (omv != null)
                {
                    // An index that contains both ',' and '-' ends the method with no search and
                    // no Close. For example, "1,3-5" stops here, while "1,3" or "3-5" go on. If
                    // omv is null, empty strings are passed to the service.
                    if ((omv.printIndex.Contains(",")) && (omv.printIndex.Contains("-")))
                    {
                        return;
                    }
                    printTime = omv.printTime;
                    printIndex = omv.printIndex;
                }

                IList<Bill_order> billOrderList = _orderListService.GetOrdersByPageCondition(printTime, printIndex);
                _orderListView.LoadOrderListGridData(billOrderList);
                //将信息同步到主界面
                missedOrderView.Close();
            }
        }

        /// <summary>
        /// Returns false and logs when index creation throws; otherwise it returns true.
        /// </summary>
        public object CreatePrintIndex(params object[] parms)
        {
            try
            {
                _orderListService.CreatePrintIndex();
                return true;
            }catch (Exception ex)
            {
                Log.WriteLog("创建打印索引失败，原因："+ex);
                return false;
            }
        }
        #endregion

        #region 数据导出

        /// <summary>
        /// 导出视图
        /// </summary>
        /// <param name="exportOrderIdList"></param>
        public void ShowExportView(IList<int> exportOrderIdList)
        {
            // The id list is set on the export presenter before Start is called.
            ExportOrderPresenter.ExportOrderIdList = exportOrderIdList;
            ExportOrderPresenter.Start();
        }
        #endregion

        #region 请求数据源
        /// <summary>
        /// 获取高级查询订单状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetHighSearchOrderStates()
        {
            // Entry names come from OrderReStateGetter and values are the enum numbers as text;
            // "-1" is the all-states entry in front of them.
            List<Bean> orderStates = new List<Bean>();
            Bean state0 = new Bean();
            state0.Name = "全部订单状态";
            state0.Value = "-1";
            orderStates.Add(state0);
            Bean state1 = new Bean();
            state1.Name = OrderReStateGetter.GetGetOrderStateByEnum(OrderReStateEnum.NotReturn);
            state1.Value = ((int)OrderReStateEnum.NotReturn).ToString();
            orderStates.Add(state1);
            Bean state2 = new Bean();
            state2.Name = OrderReStateGetter.GetGetOrderStateByEnum(OrderReStateEnum.Returned);
            state2.Value = ((int)OrderReStateEnum.Returned).ToString();
            orderStates.Add(state2);
            Bean state3 = new Bean();
            state3.Name = OrderReStateGetter.GetGetOrderStateByEnum(OrderReStateEnum.Canceled);
            state3.Value = ((int)OrderReStateEnum.Canceled).ToString();
            orderStates.Add(state3);
            return orderStates;
        }

        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetOrderStates()
        {
            // Fixed values -1 to 3; Start's initial orderState of 1 selects the second entry.
            List<Bean> orderStates = new List<Bean>();
            Bean state0 = new Bean();
            state0.Name = "所有订单";
            state0.Value = "-1";
            orderStates.Add(state0);
            Bean state1 = new Bean();
            state1.Name = "待回传订单";
            state1.Value = "1";
            orderStates.Add(state1);
            Bean state2 = new Bean();
            state2.Name = "已回传订单";
            state2.Value = "2";
            orderStates.Add(state2);
            Bean state3 = new Bean();
            state3.Name = "已取消分配";
            state3.Value = "3";
            orderStates.Add(state3);
            return orderStates;
        }

        /// <summary>
        /// 获取打印状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetPrintState()
        {
            // Three entries built from PrintStateEnum, the names from PrintStateGetter and the
            // values the enum numbers as text; the high-search view uses this list for three
            // separate combos.
            List<Bean> printStates = new List<Bean>();

            Bean state0 = new Bean();
            state0.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.All);
            state0.Value = ((int)PrintStateEnum.All).ToString();
            printStates.Add(state0);

            Bean state1 = new Bean();
            state1.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.Not);
            state1.Value = ((int)PrintStateEnum.Not).ToString();
            printStates.Add(state1);

            Bean state2 = new Bean();
            state2.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.Printed);
            state2.Value = ((int)PrintStateEnum.Printed).ToString();
            printStates.Add(state2);

            return printStates;
        }

        /// <summary>
        /// 获取打印状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllPrintState()
        {
            // Values 0 to 3 stand for neither slip printed, only the express slip, only the
            // delivery slip, and both; "-1" selects all, which matches Start's initial printState.
            List<Bean> printStates = new List<Bean>();

            Bean state0 = new Bean();
            state0.Name = "全部打印状态";
            state0.Value = "-1";
            printStates.Add(state0);

            Bean state1 = new Bean();
            state1.Name = "快递/发货单都未打印";
            state1.Value = "0";
            printStates.Add(state1);

            Bean state2 = new Bean();
            state2.Name = "仅快递单已打印";
            state2.Value = "1";
            printStates.Add(state2);

            Bean state3 = new Bean();
            state3.Name = "仅发货单已打印";
            state3.Value = "2";
            printStates.Add(state3);

            Bean state4 = new Bean();
            state4.Name = "都已打印";
            state4.Value = "3";
            printStates.Add(state4);

            return printStates;
        }

        /// <summary>
        /// 获取备注颜色
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllRemarkColors()
        {
            // One entry per RemarkColorEnum member used here, with names from RemarkColorGetter
            // and values the enum numbers as text.
            List<Bean> remarkColors = new List<Bean>();

            Bean remarkColor0 = new Bean();
            remarkColor0.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.All);
            remarkColor0.Value = ((int)RemarkColorEnum.All).ToString();
            remarkColors.Add(remarkColor0);

            Bean remarkColor1 = new Bean();
            remarkColor1.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Black);
            remarkColor1.Value = ((int)RemarkColorEnum.Black).ToString();
            remarkColors.Add(remarkColor1);

            Bean remarkColor2 = new Bean();
            remarkColor2.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Red);
            remarkColor2.Value = ((int)RemarkColorEnum.Red).ToString();
            remarkColors.Add(remarkColor2);

            Bean remarkColor3 = new Bean();
            remarkColor3.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Yellow);
            remarkColor3.Value = ((int)RemarkColorEnum.Yellow).ToString();
            remarkColors.Add(remarkColor3);

            Bean remarkColor4 = new Bean();
            remarkColor4.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Green);
            remarkColor4.Value = ((int)RemarkColorEnum.Green).ToString();
            remarkColors.Add(remarkColor4);

            Bean remarkColor5 = new Bean();
            remarkColor5.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Blue);
            remarkColor5.Value = ((int)RemarkColorEnum.Blue).ToString();
            remarkColors.Add(remarkColor5);

            Bean remarkColor6 = new Bean();
            remarkColor6.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Violet);
            remarkColor6.Value = ((int)RemarkColorEnum.Violet).ToString();
            remarkColors.Add(remarkColor6);

            return remarkColors;
        }

        /// <summary>
        /// 获取交易类型
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllPayType()
        {
            // The list has a "-1" entry first and, after it, a separate entry for PayTypeEnum.All,
            // followed by the remaining pay types.
            List<Bean> payTypes = new List<Bean>();

            Bean payType0 = new Bean();
            payType0.Name = "全部交易类型";
            payType0.Value = "-1";
            payTypes.Add(payType0);

            Bean payType1 = new Bean();
            payType1.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.All);
            payType1.Value = ((int)PayTypeEnum.All).ToString();
            payTypes.Add(payType1);

            Bean payType2 = new Bean();
            payType2.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.DanBao);
            payType2.Value = ((int)PayTypeEnum.DanBao).ToString();
            payTypes.Add(payType2);

            Bean payType3 = new Bean();
            payType3.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.DHFQ);
            payType3.Value = ((int)PayTypeEnum.DHFQ).ToString();
            payTypes.Add(payType3);

            Bean payType4 = new Bean();
            payType4.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.ZCFQ);
            payType4.Value = ((int)PayTypeEnum.ZCFQ).ToString();
            payTypes.Add(payType4);

            return payTypes;
        }

        /// <summary>
        /// 获取退款状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllRefundSate()
        {
            // The leading all-states entry uses "-2", not the "-1" the other lists use, ahead of
            // the RefundStateEnum entries, including RefundStateEnum.All.
            List<Bean> refundsSates = new List<Bean>();

            Bean refundsSate0 = new Bean();
            refundsSate0.Name = "全部状态";
            refundsSate0.Value = "-2";
            refundsSates.Add(refundsSate0);

            Bean refundsSate1 = new Bean();
            refundsSate1.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.All);
            refundsSate1.Value = ((int)RefundStateEnum.All).ToString();
            refundsSates.Add(refundsSate1);

            Bean refundsSate2 = new Bean();
            refundsSate2.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.NoRefund);
            refundsSate2.Value = ((int)RefundStateEnum.NoRefund).ToString();
            refundsSates.Add(refundsSate2);

            Bean refundsSate3 = new Bean();
            refundsSate3.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.WaitSellerAgree);
            refundsSate3.Value = ((int)RefundStateEnum.WaitSellerAgree).ToString();
            refundsSates.Add(refundsSate3);

            Bean refundsSate4 = new Bean();
            refundsSate4.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.Cancelled);
            refundsSate4.Value = ((int)RefundStateEnum.Cancelled).ToString();
            refundsSates.Add(refundsSate4);

            Bean refundsSate5 = new Bean();
            refundsSate5.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.NoReturnGood);
            refundsSate5.Value = ((int)RefundStateEnum.NoReturnGood).ToString();
            refundsSates.Add(refundsSate5);

            Bean refundsSate6 = new Bean();
            refundsSate6.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.WaitSellerConfirm);
            refundsSate6.Value = ((int)RefundStateEnum.WaitSellerConfirm).ToString();
            refundsSates.Add(refundsSate6);

            Bean refundsSate7 = new Bean();
            refundsSate7.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.Refunded);
            refundsSate7.Value = ((int)RefundStateEnum.Refunded).ToString();
            refundsSates.Add(refundsSate7);

            return refundsSates;

        }

        /// <summary>
        /// 获取评价状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllEvaluateState()
        {
            // "-1" means all, "1" evaluated and "0" not evaluated.
            List<Bean> evaluateState = new List<Bean>();

            Bean evaluateSate0 = new Bean();
            evaluateSate0.Name = "全部状态";
            evaluateSate0.Value = "-1";
            evaluateState.Add(evaluateSate0);

            Bean evaluateSate1 = new Bean();
            evaluateSate1.Name = "已评价";
            evaluateSate1.Value = "1";
            evaluateState.Add(evaluateSate1);

            Bean evaluateSate2 = new Bean();
            evaluateSate2.Name = "未评价";
            evaluateSate2.Value = "0";
            evaluateState.Add(evaluateSate2);

            return evaluateState;
        }

        /// <summary>
        /// 获取日期列表
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllDayList()
        {
            // Each value is the number of days in its label, with 30 and 90 for the one- and
            // three-month entries; "-1" means nothing is selected.
            List<Bean> dayList = new List<Bean>();

            Bean dayItem0 = new Bean();
            dayItem0.Name = "未选择";
            dayItem0.Value = "-1";
            dayList.Add(dayItem0);

            Bean dayItem1 = new Bean();
            dayItem1.Name = "近1天";
            dayItem1.Value = "1";
            dayList.Add(dayItem1);

            Bean dayItem2 = new Bean();
            dayItem2.Name = "近3天";
            dayItem2.Value = "3";
            dayList.Add(dayItem2);

            Bean dayItem3 = new Bean();
            dayItem3.Name = "近7天";
            dayItem3.Value = "7";
            dayList.Add(dayItem3);

            Bean dayItem4 = new Bean();
            dayItem4.Name = "近15天";
            dayItem4.Value = "15";
            dayList.Add(dayItem4);

            Bean dayItem5 = new Bean();
            dayItem5.Name = "近1月";
            dayItem5.Value = "30";
            dayList.Add(dayItem5);

            Bean dayItem6 = new Bean();
            dayItem6.Name = "近3月";
            dayItem6.Value = "90";
            dayList.Add(dayItem6);

            return dayList;
        }

        /// <summary>
        /// 获取日期列表
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllOrderDayList()
        {
            // Order-time entries carry their day counts 1, 3, 7 and 15, with -1 for all.
            // Payment-time entries carry 2, 6, 14 and 30 beside labels for 1, 3, 7 and 15 days,
            // with -2 for all, so no payment value equals an order-time value.
            List<Bean> dayList = new List<Bean>();

            Bean dayItem0 = new Bean();
            dayItem0.Name = "所有下单时间";
            dayItem0.Value = "-1";
            dayList.Add(dayItem0);

            Bean dayItem1 = new Bean();
            dayItem1.Name = "   近1天下单";
            dayItem1.Value = "1";
            dayList.Add(dayItem1);

            Bean dayItem2 = new Bean();
            dayItem2.Name = "   近3天下单";
            dayItem2.Value = "3";
            dayList.Add(dayItem2);

            Bean dayItem3 = new Bean();
            dayItem3.Name = "   近7天下单";
            dayItem3.Value = "7";
            dayList.Add(dayItem3);

            Bean dayItem4 = new Bean();
            dayItem4.Name = "   近15天下单";
            dayItem4.Value = "15";
            dayList.Add(dayItem4);

            Bean dayItem5 = new Bean();
            dayItem5.Name = "所有付款时间";
            dayItem5.Value = "-2";
            dayList.Add(dayItem5);

            Bean dayItem6 = new Bean();
            dayItem6.Name = "   近1天付款";
            dayItem6.Value = "2";
            dayList.Add(dayItem6);

            Bean dayItem7 = new Bean();
            dayItem7.Name = "   近3天付款";
            dayItem7.Value = "6";
            dayList.Add(dayItem7);

            Bean dayItem8 = new Bean();
            dayItem8.Name = "   近7天付款";
            dayItem8.Value = "14";
            dayList.Add(dayItem8);

            Bean dayItem9 = new Bean();
            dayItem9.Name = "   近15天付款";
            dayItem9.Value = "30";
            dayList.Add(dayItem9);

            return dayList;
        }


        public IManageShortTitlePresenter ManageShortTitlePresenter
        {
            // OnManageShortTitle disposes this instance after each Start and keeps it cached.
            get
            {
                if (_ManageShortTitlePresenter == null)
                {
                    _ManageShortTitlePresenter = ObjectGetter.GetPresenter<IManageShortTitlePresenter>();
                }
                return _ManageShortTitlePresenter;
            }
        }
        #endregion

        /// <summary>
        /// 列显示设置呈现器
        /// </summary>
        public IColumnShowsSetPresenter ColumnShowSetPresenter
        {
            // OnColumnShowSetting disposes this instance after each use and keeps the field.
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
        /// 管理配送信息模板呈现器
        /// </summary>
        public IManageDeleveryPresenter ManageDeleveryPresenter
        {
            // Started and then disposed by OnManageDelevery, and kept cached.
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
        /// 批量删除订单获取到订单呈现器
        /// </summary>
        public IBatchDeleteOrderListPresenter BatchDeleteOrderListPresenter
        {
            // Started by OnBatchDeleteOrderList with a shop id.
            get
            {
                if (_batchDeleteOrderListPresenter == null)
                {
                    _batchDeleteOrderListPresenter = ObjectGetter.GetPresenter<IBatchDeleteOrderListPresenter>();
                }
                return _batchDeleteOrderListPresenter;
            }
        }

        #region 批量操作订单

        /// <summary>
        /// 批量修改打印信息
        /// </summary>
        /// <param name="codeList">订单ID列表</param>
        public void OnBatchEditPrintInfo(IList<int> codeList)
        {
            // The dialog returns the edited orders through the out list. Rows are refreshed only
            // on OK with a non-empty list, and Dispose runs whatever the result.
            IList<Bill_order> billOrders = null;
            if (BatchEditPrintInfoPresenter.Start(codeList, out billOrders) == DialogResult.OK && billOrders != null && billOrders.Count > 0)
            {
                _orderListView.BatchEditRefresh(billOrders);
            }
            BatchEditPrintInfoPresenter.Dispose();
        }

        /// <summary>
        /// 批量录入卖家备注
        /// </summary>
        /// <param name="codeList">订单ID列表</param>
        public void OnBatchEditSellerNote(IList<int> codeList)
        {
            // Same flow as OnBatchEditPrintInfo: refresh only on OK with edited orders, and
            // Dispose always.
            IList<Bill_order> billOrders = null;
            if (BatchEditSellerNotePresenter.Start(codeList, out billOrders) == DialogResult.OK && billOrders != null && billOrders.Count > 0)
            {
                _orderListView.BatchEditRefresh(billOrders);
            }
            BatchEditSellerNotePresenter.Dispose();
        }

        /// <summary>
        /// 批量修改发货人信息
        /// </summary>
        /// <param name="codeList">订单ID列表</param>
        public void OnBatchEditSalerInfo(IList<int> codeList)
        {
            // Same flow as OnBatchEditPrintInfo, for the sender details.
            IList<Bill_order> billOrders = null;
            if (BatchEditSalerInfoPresenter.Start(codeList, out billOrders) == DialogResult.OK && billOrders != null && billOrders.Count > 0)
            {
                _orderListView.BatchEditRefresh(billOrders);
            }
            BatchEditSalerInfoPresenter.Dispose();
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="codeList">订单ID列表</param>
        public void OnBatchDeleteOrder(IList<int> codeList)
        {
            // On OK the detail pane is cleared first, then the deleted ids are removed from the
            // grid.
            if (BatchDeleteOrderPresenter.Start(codeList) == DialogResult.OK)
            {
                _orderListView.ClearOrderProductDetail();
                _orderListView.BatchDeleteRefresh(codeList);
            }
            BatchDeleteOrderPresenter.Dispose();
        }


        /// <summary>
        /// 取消分配
        /// </summary>
        /// <param name="codeList">订单ID列表</param>
        public void AbandonOrder(IList<int> codeList)
        {
            // The service changes the orders first; then the view updates the rows for the same
            // ids.
            _orderListService.AbandonOrder(codeList);
            _orderListView.RefreshUserfulOrderList(codeList);
        }

        /// <summary>
        /// 恢复分配
        /// </summary>
        /// <param name="codeList">订单ID列表</param>
        public void RecoveryOrder(IList<int> codeList)
        {
            // Mirror of AbandonOrder: restore in the service, then refresh the same ids in the
            // view.
            _orderListService.RecoveryOrder(codeList);
            _orderListView.RefreshAbandonOrderList(codeList);
        }

        /// <summary>
        /// 设置物流或者快递打印状态
        /// </summary>
        /// <param name="orderIdList">订单Id列表</param>
        /// <param name="isPrinted">已打印</param>
        /// <param name="isLogistisc">是否是物流</param>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // The view shows the new print state even when the service returns false; that flag is
            // only passed back to the caller.
            bool result = _orderListService.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
            _orderListView.RefreshPrintState(orderIdList, isPrinted, isLogistisc);
            return result;
        }

        /// <summary>
        /// 批量发货
        /// </summary>
        /// <param name="cannotSendCount">不能发货数量</param>
        /// <param name="orderList">批量上架订单列表</param>
        /// <param name="FilterReturn">过滤售后/返修/退货订单</param>
        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList,bool FilterReturn)
        {
            // After the batch-send dialog the whole list is searched again rather than refreshing
            // single rows.
            BatchSendItemPresenter.Start(cannotSendCount, orderList, FilterReturn);
            RefreshBatchEdit();
        }

        /// <summary>
        /// 批量好评
        /// </summary>
        /// <param name="cannotTradeRateCount">不能好评数量</param>
        /// <param name="orderIdList">订单Id列表</param>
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
        /// 物流模板
        /// </summary>
        public void OnShipTemplateManage()
        {
            ShipTemplateManagePresenter.Start();  
        }

        /// <summary>
        /// 设置始发省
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
              
        /// <summary>
        /// 管理简称
        /// </summary>
        public void OnManageShortTitle(bool _isDownLoad)
        {
            // Start runs before Dispose; the cached instance is reused on the next call.
            ManageShortTitlePresenter.Start(_isDownLoad);
            ManageShortTitlePresenter.Dispose();
        }

        /// <summary>
        /// 列显示设置
        /// </summary>
        public void OnColumnShowSetting()
        {
            // The list is searched again only when the column dialog returns OK.
            if (ColumnShowSetPresenter.Start() == DialogResult.OK)
            {
                RefreshBatchEdit();
            }
            ColumnShowSetPresenter.Dispose();
        }

        /// <summary>
        /// 管理配送信息
        /// </summary>
        public void OnManageDelevery()
        {
            // Start runs before Dispose; the cached instance stays in the field.
            ManageDeleveryPresenter.Start();
            ManageDeleveryPresenter.Dispose();
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        private void RefreshBatchEdit()
        {
            // Calls the view's parameterless SearchData, used by many batch operations once their
            // dialog has closed.
            _orderListView.SearchData();
        }

        /// <summary>
        /// 批量删除订单
        /// </summary>
        /// <param name="shopid">mendId</param>
        public void OnBatchDeleteOrderList(int shopid)
        {
            // The list is searched again after the dialog, whatever its outcome.
            BatchDeleteOrderListPresenter.Start(shopid);
            RefreshBatchEdit();
        }
        #endregion

        #region 下行

        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <param name="shopId"></param>
        public void DownloadOrder(string orderCodes, int shopId, bool onlyRefreshSelectedOrders, string shopCode)
        {
            // Refreshing only selected orders needs codes, so with no codes the method falls back
            // to a full search after the download.
            if (onlyRefreshSelectedOrders && string.IsNullOrEmpty(orderCodes))
                onlyRefreshSelectedOrders = false;
            int downloadNum = 0;
            bool OnlyRefreshSelectedOrders = onlyRefreshSelectedOrders;
            bool isSuccess = DownloadOfOrderDetailPresenter.Start(orderCodes, shopId, OnlyRefreshSelectedOrders,shopCode, out downloadNum);
            // The shop combo is reloaded even when the download fails or fetches nothing.
            _orderListView.InitcmbShop(_orderListService.GetShop());
            if ((isSuccess) && (downloadNum > 0))
            {
                if (onlyRefreshSelectedOrders)
                {
                    IList<string> codes = new List<string>();
                    IList<Bill_order> billOrders = new List<Bill_order>();
                    // Codes are separated by ';' and empty parts are dropped; for example, "A;;B;"
                    // gives ["A", "B"], and only those rows are refreshed.
                    string[] orderCode = orderCodes.Split(new char[]{';'});
                    for (int i = 0; i < orderCode.Length; i++ )
                    {
                        if (!string.IsNullOrEmpty(orderCode[i]))
                        {
                            codes.Add(orderCode[i]);
                        }
                    }
                    billOrders = _orderListService.GetOrderListByOrderCodes(codes);

                    _orderListView.BatchEditRefresh(billOrders);
                }
                else
                    _orderListView.SearchData();
            }
        }

        #endregion

        /// <summary>
        /// 根据订单号获取订单
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetBillOrder(string orderId)
        {
            // Looks up a single code through the list method; it returns the first match, or null
            // when the service returns no orders.
            IList<string> orderCodes = new List<string>();
            IList<Bill_order> orders = new List<Bill_order>();
            orderCodes.Add(orderId);
            orders = _orderListService.GetOrderListByOrderCodes(orderCodes);
            if (orders.Count == 0)
            {
                return null;
            }
            return orders[0];
        }

        /// <summary>
        /// 根据订单号列表获取订单列表
        /// </summary>
        /// <param name="orderCodes">订单号列表</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            // Pass-through lookup by a list of order codes.
            return _orderListService.GetOrderListByOrderCodes(orderCodes);
        }
        #region 物流打印

        /// <summary>
        /// 修改Bill_column
        /// </summary>
        /// <param name="column"></param>
        public void UpdateBillColumn(Bill_column column)
        {
            // The only use of the column settings service in this class.
            _columnShowsSetService.UpdateBillColumn(column);
        }
        #endregion

        #region 电子面单
        /// <summary>
        /// 打开电子面单模板设置
        /// </summary>
        public void CanDzmdManage()
        {
            DzmdShipTemplatePresenter.Start(0);
        }
        #endregion

        #region 装车单
        public void BillOfLoading(IList<Bill_order> selectedOrders)
        {
            BillOfLoadingPresenter.Start(selectedOrders);
        }
        #endregion

        #region 取消面单
        /// <summary>
        /// 取消单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void Cancel(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> billOrders = new List<Bill_order>();
            // The print presenter fills billOrders with the changed orders and returns an empty
            // message on success. The rows are refreshed first, then either the success text or
            // the returned message is shown.
            string msg = OrdersPrintPresenter.Cancel(_billOrderList, ref billOrders);
            _orderListView.BatchEditRefresh(billOrders);
            if (string.IsNullOrEmpty(msg))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(msg);
            }
        }

        /// <summary>
        /// 取消单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void CancelMailNo(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> billOrders = new List<Bill_order>();
            // Same flow as Cancel, using the print presenter's CancelMailNo.
            string msg = OrdersPrintPresenter.CancelMailNo(_billOrderList, ref billOrders);
            _orderListView.BatchEditRefresh(billOrders);
            if (string.IsNullOrEmpty(msg))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(msg);
            }
        }

        /// <summary>
        /// 申通购买新的单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void GetNewDzmdCode(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> billOrders = new List<Bill_order>();
            // An empty message means success. The exact "未订购" message is not shown at all, and any
            // other message is loaded into the shared record view, which is shown modally.
            string msg = OrdersPrintPresenter.GetNewDzmdCodeLogic(_billOrderList, ref billOrders);
            _orderListView.BatchEditRefresh(billOrders);
            if (string.IsNullOrEmpty(msg))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else if (msg != "未订购")
            {
                ShowLogisticsNoRecordView.Start(msg);
                ShowLogisticsNoRecordView.ShowDialog();
            }
        }
        #endregion

        #region 修改快递信息
        public void ModifyKdInfo()
        {
            ModifyKdInfoPresenter.Start();
        }

        /// <summary>
        /// 显示单号
        /// </summary>
        public void ShowLogisticsNoCount(int sysId)
        {
            // Opens the logistics number count presenter with the given system id.
            LogisticsNoCountPresenter.Start(sysId);
        }

        #endregion
       
        #region IBatchSendItemPresenter 成员
        /// <summary>
        /// 默认值
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            // Pass-through lookup by numeric order id.
            return _orderListService.GetBillOrderById(orderId);

        }

        #endregion

        #region 短信中心

        public void SendSmsMessage(IList<Bill_order> orderList, int templateType)
        {
            // null is passed as the first argument. An empty result counts as success, with texts
            // only for template types 2 and 3; other types give no message. Results that contain
            // the "未开通短信营销" text are not shown.
            string res = BatchSendItemPresenter.SendSmsMessage(null,orderList, templateType);
            if (string.IsNullOrEmpty(res))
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
            else if (!res.Contains("未开通短信营销"))
            {
                _orderListView.ShowErrorMsg(res);
            }
        }

        #endregion

        #region 分拣，合并
        /// <summary>
        /// Builds a new message dialog on every call and returns its modal result;
        /// SearchColumnsAndData treats OK as consent to show merge results.
        /// </summary>
        public DialogResult ShowUniteMessage(string message, bool unite)
        {
            SearchMessageShow sshow = new SearchMessageShow();
            sshow.InitView(message, unite);
            return sshow.ShowDialog();
        }

        /// <summary>
        /// 弹出订单总数过多时的提示窗口
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowNumsCountTips()
        {
            // New dialog each time; the caller gets its modal result.
            ShowNumsCountTip sshow = new ShowNumsCountTip();
            return sshow.ShowDialog();
        }


        /// <summary>
        /// Groups order codes by Invoicename. Example: orders 1001 and 1002 with name X and 1003
        /// with name Y give {X: "1001;1002", Y: "1003"}. A null Invoicename makes the Dictionary
        /// throw ArgumentNullException. Null or empty input gives an empty map.
        /// </summary>
        private Dictionary<string, string> GetUniteBillorderList(IList<Bill_order> orderList)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order order in orderList)
                {
                    string invoicename = order.Invoicename;
                    if (result.ContainsKey(invoicename))
                    {
                        result[invoicename] = (result[invoicename] + ";" + order.Ordercode);
                    }
                    else
                    {
                        result.Add(invoicename, order.Ordercode);
                    }
                }
            }
            return result;
        }
        #endregion

        #region 下载与订单详细相关
        /// <summary>
        /// Pass-through lookup by a list of numeric ids.
        /// </summary>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _orderListService.GetOrderListByIds(ids);
        }
        
        #endregion

        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
           // The service writes both counts through ref; TooltipViewShow uses them.
           _orderListService.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        public void TooltipViewShow(Point point, int totalCount, int monthCount)
        {
            // The tooltip shows when the total exceeds 50000 or the month count is above zero.
            // Example: total 30000 with month 2 shows it, while total 50000 with month 0 does not.
            if (totalCount > 50000 || monthCount > 0)
            {
                string message = "当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除三个月前的历史订单或者其他时间段的订单。";
                TooltipTextPresenter.SetViewShow(point, message);
            }
        }

        public void CloseTooltipView()
        {
            // Closes the tooltip view through the cached tooltip presenter.
            TooltipTextPresenter.CloseView();
        }

        #region 排序
        /// <summary>
        /// 设置排序
        /// </summary>
        public void SetBillOrderSort()
        {
            // Start runs before Dispose, and the cached instance is kept.
            BillOrderSortSettingPresenter.Start();
            BillOrderSortSettingPresenter.Dispose();

        }
        #endregion

        #region 批量设置行高
        /// <summary>
        /// 批量设置行高
        /// </summary>
        public DialogResult OnStartPageSizeView()
        {
            // New dialog each time; InitView runs before it is shown, and the modal result is
            // returned.
            BatchPageSizeSetView batchPageSizeSetView = new BatchPageSizeSetView();
            batchPageSizeSetView.InitView();
            return batchPageSizeSetView.ShowDialog();
        }

        #endregion

        #region 打印
       
        public void PrintDelivery(IList<Bill_order> selectedOrders)
        {
            // Delivery printing goes straight to the print presenter, with no print-set check.
            OrdersPrintPresenter.StartDeliveryView(selectedOrders);
        }

        public void PrintLogistics(IList<Bill_order> selectedOrders)
        {
            // If no print set is stored, the settings dialog opens and the set is read again. If
            // it is still missing, nothing is printed; otherwise Usemultiprinter picks the
            // multi-printer or the single-printer view.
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

            // Same check and choice as PrintLogistics, for printing delivery and logistics slips
            // together.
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
            // Pass-through; the service reports problems through the ref message.
            return _orderListService.GetPackageDeliveryInfo(logistisctNo, shipCompanyId, ref message);
        }

        /// <summary>
        /// 显示网点查询页面
        /// </summary>
        public void ShowOutletsSearchPage(string address,int companyId)
        {
            // The address is URL-encoded with HttpUtility, so "Road 1" becomes "Road+1". The
            // company's Kd100CompanyId is appended unencoded, and only when BaseData finds the
            // company for companyId.
            string url = ConfigData.GetSysConfig("AppConfig", "Help", "OutletsSearch", "http://www.kuaidi100.com/network.jsp");
            url = url +"?searchText="+HttpUtility.UrlEncode(address);
            Sys_shipCompany company = BaseData.GetShipCompanyById(companyId);
            if (company != null)
            {
                url = url +"&company="+company.Kd100CompanyId;
            }
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        /// <summary>
        /// 打印立即拆单单号
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void PrintSplitLogistics(IList<Bill_order> selectedOrders)
        {
            // Opens the settings dialog when no print set exists, but unlike PrintLogistics it
            // goes on to print without reading the set again.
            if (_printSetService.GetPrintSet() == null)
            {
                PrintSetPresenter.Start();
            }
            OrdersPrintPresenter.StartSplitLogisticsSingleView(selectedOrders);
        }
        #endregion

        #region 中转站设置
        /// <summary>
        /// 中转站设置
        /// </summary>
        public void ShowExperessTransferSet()
        {
            // Opens the transfer settings presenter; nothing is refreshed afterwards.
            ExpressTransferSetPresenter.Start();
        }

        /// <summary>
        /// 物流委托单打印设置
        /// </summary>
        public void ShowSFSet()
        {
            // Opens the presenter held in AddDzmdInfoPresenter.
            AddDzmdInfoPresenter.Start();
        }

        /// <summary>
        /// 物流订购记录
        /// </summary>
        public void ShowWaybillCount()
        {
            // Passes the current system id from SysHelper.
            WaybillCountPresenter.Start(SysHelper.CurrSysId);
        }
        #endregion

        #region 电子面单
        public string CreateBSOrder(IList<int> orderIdList)
        {
            // Returns the print presenter's result text unchanged.
            return OrdersPrintPresenter.CreateBSOrder(orderIdList);
        }
        #endregion

        #region TMS电子面单
        public void TMSDisCard(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> billOrders = new List<Bill_order>();
            // Same flow as Cancel, using the print presenter's TMSDisCard.
            string msg = OrdersPrintPresenter.TMSDisCard(_billOrderList, ref billOrders);
            _orderListView.BatchEditRefresh(billOrders);
            if (string.IsNullOrEmpty(msg))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(msg);
            }
        }

        public void TMSNewWaybillGet(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> billOrders = new List<Bill_order>();
            // Rows are refreshed first; success goes through the view, but failures use a plain
            // MessageBox.
            string msg = OrdersPrintPresenter.TMSNewWaybillCodeGet(_billOrderList, ref billOrders);
            _orderListView.BatchEditRefresh(billOrders);

            if (string.IsNullOrEmpty(msg))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                MessageBox.Show(msg);
            }
        }

        public void ShowTMSSetView()
        {
            // Opens the TMS settings view of the print presenter.
            OrdersPrintPresenter.ShowTMSSetView();
        }
        #endregion

        #region 售后
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
            // Pass-through; the service picks the after-sale orders out of the given list.
            return _orderListService.GetAfterSaleOrders(orderList);
        }
        #endregion

        #region 阿拉丁
        public void GetNewAlphaDzmdCode(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> billOrders = new List<Bill_order>();
            // Same flow as GetNewDzmdCode: the exact "未订购" message is not shown, and other
            // failures go to the shared record view.
            string msg = OrdersPrintPresenter.AlphaNewWaybillCodeGet(_billOrderList, ref billOrders);
            _orderListView.BatchEditRefresh(billOrders);
            if (string.IsNullOrEmpty(msg))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else if (msg != "未订购")
            {
                ShowLogisticsNoRecordView.Start(msg);
                ShowLogisticsNoRecordView.ShowDialog();
            }
        }

        public void ShowSetAlphaInfoView()
        {
            // Opens the print presenter's setting view for this waybill type.
            OrdersPrintPresenter.ShowAlphaSetView();
        }
        #endregion

        #region 筑客快递服务
        public void ShowKdnServiceView()
        {
            // Opens the presenter held in KdnServiceSetPresenter.
            KdnServiceSetPresenter.Start();
        }
        #endregion

        #region
        public void ShowNotPddSetView()
        {
            // Opens the print presenter's setting view for unbound stores.
            OrdersPrintPresenter.ShowNotPddSetView();
        }
        #endregion

        #region 10周年活动  
        public void OnStartPreferentialView()
        {
            // Takes the image from the list view and passes the same fixed end time to both
            // SetViewShow and Start.
            Image image = _orderListView.GetPreferentialImage();
            DateTime endTime = DataConvert.ToDateTime("2019-12-31 23:59:59");
            PreferentialPresenter.SetViewShow(true, 7, endTime);
            PreferentialPresenter.Start("抖音厂家代发  活动", "http://www.help-portal.example/help/5313.html", image, 10, endTime, 50);
        }
        #endregion
        #region 获取拼多多快递面单　
        /// <summary>
        /// 获取运单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="isPddNot">false 已绑定店铺 true 未绑定店铺</param>
        public void PddWaybillNewGet(IList<Bill_order> _billOrderList, bool isPddNot)
        {
            IList<Bill_order> billOrders = new List<Bill_order>();
            string msg = string.Empty;
            // Both branches differ only in the last argument, which is isPddNot itself. Failures
            // are shown with MessageBox, successes through the view.
            if (isPddNot)
            {
                msg = OrdersPrintPresenter.PddWaybillNewCodeGet(_billOrderList, ref billOrders, true);
            }
            else
            {
                msg = OrdersPrintPresenter.PddWaybillNewCodeGet(_billOrderList, ref billOrders,false);
            }
            _orderListView.BatchEditRefresh(billOrders);

            if (string.IsNullOrEmpty(msg))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                MessageBox.Show(msg);
            }
        }
        /// <summary>
        /// 释放面单
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="isPddNot">false 已绑定店铺 true 未绑定店铺</param>
        public void PddWaybillDisCard(IList<Bill_order> _billOrderList, bool isPddNot)
        {
            IList<Bill_order> billOrders = new List<Bill_order>();
            string msg = string.Empty;
            // Same flag forwarding as PddWaybillNewGet; here both success and failure are shown
            // through the view.
            if (isPddNot)
            {
                 msg = OrdersPrintPresenter.PddWaybillDisCard(_billOrderList, ref billOrders, true);
            }
            else
            {
                msg = OrdersPrintPresenter.PddWaybillDisCard(_billOrderList, ref billOrders,false);
            }
            _orderListView.BatchEditRefresh(billOrders);
            if (string.IsNullOrEmpty(msg))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(msg);
            }
        }
        #endregion

        #region 编辑物流状态
        public void UpdateOrderDeliveryMessage(IList<Bill_order> orderList)
        {
            // The whole list is searched again after the express check dialog closes.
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

        /// <summary>
        /// 显示查询物流订单视图
        /// </summary>
        public void OnStartExpressSearch(IList<Bill_order> orderList)
        {
            // Opens the express search presenter for the given orders; nothing is refreshed
            // afterwards.
            BillOrderExpressSearchPresenter.Start(orderList);
        }

        /// <summary>
        /// 编辑物流状态呈现器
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

        #endregion
        #region 京东商家代码编辑
        /// <summary>
        /// 打开京东商家代码编辑页面
        /// </summary>
        public void ShowJDCodeView()
        {
            // Opens the presenter held in EditMerchantCodePresenter.
            EditMerchantCodePresenter.Start();
        }
        #endregion


        public int ShowShareView()
        {
            // State is read only after Show returns and is handed back to the caller as an int.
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

        #region 快递

        /// <summary>
        /// 设置退回状态
        /// </summary>
        /// <param name="Arr">订单Id列表</param>
        /// <param name="IsDelivery">是否发货</param>
        /// <returns></returns>
        public bool SetDeliveryState(IList<int> Arr, bool IsDelivery)
        {
           
                // Pass-through; the service's success flag is returned unchanged.
                return _orderListService.SetDeliveryState(Arr, IsDelivery);
         
        }

        /// <summary>
        /// 加载快递待审核信息
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, IList<string>> GetOrdersList()
        {

            // Keys and code lists come from the service as they are; show takes a map of this
            // shape.
            return _orderListService.GetOrdersList();
        }

        public IList<string> GetDeliveryOrdersExpressCheck()
        {

            // Pass-through to the service.
            return _orderListService.GetDeliveryOrdersExpressCheck();
        }

        /// <summary>
        /// 显示订单相关提醒信息
        /// </summary>
        public void show(Dictionary<int, IList<string>> dicOrderCode,int showTime)
        {
            // Display times below 10 are raised to 10, so 5 becomes 10 while 12 stays 12. The
            // other arguments are fixed: 3, true, red and blue.
            if(showTime < 10)
            {
                showTime = 10;
            }
            CustomMessageShowPresenter.StarCustomMessageShowView(3, true, dicOrderCode, showTime, Color.Red, Color.Blue);

        }

        #endregion

        public void OnBatchProductSendItem(int cannotSendCount, IList<Bill_orderProduct> orderList)
        {
            // Like OnBatchSendItem, but for single products; the whole list is searched again
            // afterwards.
            BatchProductSendItemPresenter.Start(cannotSendCount, orderList);
            RefreshBatchEdit();
        }
        #region 监听添加商品
        public IList<Bill_orderProduct> GetOrderProduct(string OrderCode)
        {
            // Pass-through product lookup by order code.
            return _orderListService.GetOrderProduct(OrderCode);
        }
        #endregion


        #region 扫码发

        /// <summary>
        /// 扫码发货
        /// </summary>
        public void OnScanCodeSendItem()
        {
            // The logistics index is created first, behind a progress bar. The list is searched
            // again when the scan view returns OK or Cancel, and the batch send presenter is
            // disposed in every case.
            ExcuteUseProgessBar.Excute("创建索引", new ExcuteDelegate(CreateLogisticsIndex), null);
            DialogResult scandRes = BatchSendItemPresenter.StartScanCodeView();
            if ((scandRes == DialogResult.OK) || (scandRes == DialogResult.Cancel))            
            {
                RefreshBatchEdit();
            }
            BatchSendItemPresenter.Dispose();
        }

        /// <summary>
        /// Returns false and logs when index creation throws; otherwise it returns true.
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
        #endregion

        /// <summary>
        /// 获取快递训秀
        /// </summary>
        /// <returns></returns>
        public List<Bean> GetShipCompany()
        {
          // Also used by Start and ShowShipSorting to fill the ship company combo.
          return _orderListService.GetCompanyIds();
        }

        #region 快递匹配地区
        /// <summary>
        /// 地区匹配物流
        /// </summary>
        /// <param name="sysId"></param>
        public void ShowShipSorting(int sysId)
        {
            // The ship company combo is reloaded after the sorting dialog, so changes made there
            // show in the filter.
            shipSortingPresenter.Start(sysId);
            _orderListView.InitcmbShipCompany(GetShipCompany());
        }
        #endregion


        #region 打印
        public DataTable GetDistrictIdAndCompanyId()
        {
            // Pass-through; the table comes from the service unchanged.
            return _orderListService.GetDistrictIdAndCompanyId();
        }

        public DataTable GetOrderInfo()
        {
            // Pass-through; the table comes from the service unchanged.
            return _orderListService.GetOrderInfo();
        }

        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            // Pass-through; updates the company id for one order code.
            _orderListService.UpdateOrderCompanyId(companyId, orderCode);
        }

        public void ShowPrintInfo(int sysId)
        {
            // Starts the print info presenter with the given system id.
            printInfoPresenter.Start(sysId);
        }
        #endregion

        #region 显示地区赛选点图
        /// <summary>
        /// 显示地区赛选视图
        /// </summary>
        public void ShowDistrictScreeningView()
        {
            // On OK the province ids and combo are updated and the list is searched again. On
            // Cancel only the combo is reloaded, so screenings edited in the dialog still appear.
            // Other results change nothing, and Dispose runs every time.
            DialogResult dialogRes = DistrictScreeningPresenter.Start();
            if (dialogRes == DialogResult.OK)
            {
                _orderListView._dicProvinceId = DistrictScreeningPresenter.GetProvinceId();
                _orderListView.InitcmbDistrictScreening(DistrictScreeningPresenter.GetAllDistrictScreening());
                _orderListView.SearchData();
            }
            else if(dialogRes == DialogResult.Cancel)
            {
                _orderListView.InitcmbDistrictScreening(DistrictScreeningPresenter.GetAllDistrictScreening());
            }
            DistrictScreeningPresenter.Dispose();
        }
        public Bill_districtScreening GetDistrictScreening(int id)
        {
            // Lookup through the district screening presenter.
            return DistrictScreeningPresenter.GetDistrictScreening(id);
        }
        #endregion

        #region  解密信息
        public bool GetOrderListDecrypt(Bill_order order, ref string ErrorMsg)
        {
            // Decryption goes through the decrypt presenter; errors come back through ErrorMsg.
            return DecryptAndEncryptMsgPresenter.GetOneOrderDecryptMsg(order, ref ErrorMsg);
        }
        #endregion

        #region  订单管理
        public bool UpdateReceiverMsg(ref Bill_order order, string newReceivername, string newReceivermobile, string newReceiverstreetaddress, ref string errorMsg)
        {
            // The order is passed by ref, so the service can hand back a different instance along
            // with the error text.
            return _orderListService.UpdateReceiverMsg(ref order, newReceivername, newReceivermobile, newReceiverstreetaddress, ref errorMsg);
        }

        public IList<Bill_order> GetNotAllowOrders(IList<Bill_order> orderList, bool FilterReturn,bool FilterBack)
        {
            // Pass-through; the two flags are forwarded as given.
            return _orderListService.GetNotAllowOrders(orderList, FilterReturn, FilterBack);
        }

        #endregion

        #region

        /// <summary>
        /// 取消抖音面单
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void CancelDYWaybill(IList<Bill_order> _billOrderList)
        {
            try
            {
                string msg = string.Empty;
                IList<Bill_order> billOrders = new List<Bill_order>();
                // Runs the object-array overload below behind a progress bar and unpacks its fixed
                // two-element result: index 0 is the message and index 1 the changed orders.
                object[] objs = (ExcuteUseProgessBar.Excute("取消电子面单", new ExcuteDelegate(CancelDYWaybill), _billOrderList)) as object[];
                // When the result is null or empty, msg stays empty and an empty list is
                // refreshed, which leads to the success text.
                if (objs != null && objs.Length > 0)
                {
                    msg = DataConvert.ToString(objs[0]);
                    billOrders = objs[1] as IList<Bill_order>;
                }

                _orderListView.BatchEditRefresh(billOrders);
                if (string.IsNullOrEmpty(msg))
                {
                    _orderListView.ShowErrorMsg("取消电子面单号成功");
                }
                else
                {
                    _orderListView.ShowErrorMsg(msg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("回收抖音电子面单号报错：" + ex);
            }
        }

        /// <summary>
        /// Overload with the ExcuteDelegate signature. An exception is turned into a failure
        /// message, so the wrapper still gets a message and a list back.
        /// </summary>
        public object[] CancelDYWaybill(params object[] parms)
        {
            string msg = string.Empty;
            IList<Bill_order> billOrders = new List<Bill_order>();
            try
            {
                IList<Bill_order> _billOrderList = parms[0] as IList<Bill_order>;

                msg=OrdersPrintPresenter.CancelDYDDWaybill(_billOrderList, ref billOrders);
               
            }
            catch (Exception ex)
            {
                Log.WriteLog("回收抖音电子面单号报错：" + ex);
                msg = "取消电子面单号失败：" + ex.Message;
            }
            return new object[] { msg, billOrders };
        }

        /// <summary>
        /// No message is shown here; only the changed rows are refreshed, and an exception is only
        /// written to the log.
        /// </summary>
        public void DYDDNewWaybillGet(IList<Bill_order> _billOrderList)
        {
            try
            {
                IList<Bill_order> billOrders = new List<Bill_order>();
                OrdersPrintPresenter.DYDDNewWaybillGet(_billOrderList, ref billOrders);
                _orderListView.BatchEditRefresh(billOrders);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取抖音新的运单号报错：" + ex);
            }
        }

        #endregion
    }
}
