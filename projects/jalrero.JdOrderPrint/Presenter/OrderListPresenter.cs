/*
 * Drives the order list screen: it builds the list-and-detail view, fills its filter drop-downs,
 * runs searches through the order list service and hands each toolbar action to a sub-presenter or
 * dialog, then refreshes the affected grid rows. Start must run first, because only the View
 * getter it reads assigns _orderListView, which nearly every other method uses. Sub-presenters are
 * resolved lazily through ObjectGetter and cached in fields. Waybill and cancel actions share one
 * pattern: they call OrdersPrintPresenter, refresh the returned orders, then show success on an
 * empty message and the message itself otherwise.
 */
#region
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.DbEntity.Enum;
using jalrero.JdOrderPrint.DbEntity.ViewEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.View;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.PrintInfo.IPresenter;
using jalrero.PDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using IPrintSetPresenter = jalrero.JdOrderPrint.IPresenter.IPrintSetPresenter;
#endregion

namespace jalrero.JdOrderPrint.Presenter
{
    /// <summary>
    /// Implements both IOrderListPresenter and IPresenterBase. Only the order list service, the
    /// print set service, the column settings service and the order split presenter come in through
    /// the constructor; every other collaborator is created on first use.
    /// </summary>
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        /// <summary>
        /// Source of every order query and update made from this screen: shops, orders, products,
        /// regions, print states, indexes and masked receiver numbers.
        /// </summary>
        private readonly IOrderListService _orderListService;
        /// <summary>
        /// Read before each logistics print to decide whether print settings exist and whether the
        /// multi-printer views are used.
        /// </summary>
        private readonly IPrintSetService _printSetService;
        /// <summary>
        /// Used only by UpdateBillColumn, to persist a single grid column setting.
        /// </summary>
        private readonly IColumnShowsSetService _columnShowsSetService;
        /// <summary>
        /// Created once by the View getter. Dispose detaches it from its parent and clears it, so a
        /// later View access builds a fresh one.
        /// </summary>
        private OrderListAndDetailView _orderListAndDetailView;
        /// <summary>
        /// Assigned only inside the View getter, so it stays null until Start has read View; any
        /// method that uses it before then would dereference null.
        /// </summary>
        private OrderListView _orderListView;
        /// <summary>
        /// Region lookup key stored by SettingLocationCity and reused by the city and district
        /// lookups that the region dialog calls back into.
        /// </summary>
        private int _sysId = 0;
        IList<Bill_order> _billOrderList = new List<Bill_order>();
        /// <summary>
        /// Static, so it is shared by every instance of this presenter. Start stores the list view
        /// here and Dispose uses it to stop the paging timers; a later Start on another instance
        /// overwrites it.
        /// </summary>
        static OrderListView _view;
        List<EventWaitHandle> _waits;
        /// <summary>
        /// Passed unchanged as the second argument when the express check presenter is started.
        /// </summary>
        string _appId = "1615";
        /// <summary>
        /// Injected rather than lazily resolved; SplitOrderShow hands the selected order products
        /// to it.
        /// </summary>
        private IBearkOrderSplitPresenter _BearkOrderSplit;
        private IBatchDeleteOrderPresenter _batchDeleteOrderPresenter;
        private IBatchEditPrintInfoPresenter _batchEditPrintInfoPresenter;
        private IBuyerMessagePresenter _buyerMessagePresenter;
        private IEditMerchantCodePresenter _editMerchantCodePresenter;
        private IBatchEditSalerInfoPresenter _batchEditSalerInfoPresenter;
        private IBatchEditSellerNotePresenter _batchEditSellerNotePresenter;
        private IBatchTradeRatePresenter _batchTradeRatePresenter;
        private IExportOrderPresenter _exportOrderPresenter;
        private IPrintSetPresenter _printSetPresenter;
        private IBillOfLoadingPresenter _billOfLoadingPresenter;
        private IBillOrderSortSettingPresenter _billOrderSortSettingPresenter;
        private IZhuzhuExpresCheckPresenter _zhuzhuExpressCheckPresenter;
        private IRemoteAreaSetPresenter _RemoteAreaSetPresenter;
        private IPrintInfoPresenter _printInfoPresenter;
        private IDistrictScreeningPresenter _districtScreeningPresenter;
        private IBackUpOrderDataPresenter _backUpOrderDataPresenter;
        private IKdnServiceSetPresenter _KdnServiceSetPresenter;
        private IShipSortingPresenter _shipSortingPresenter;
        private IWaybillCountPresenter _waybillCountPresenter;
        private IAddDzmdInfoPresenter _addDzmdInfoPresenter;
        private IExpressTransferSetPresenter _expressTransferSetPresenter;
        private PrintBottomSheetView _printBottomSheetView;
        private ShowLogisticsNoRecordView _showLogisticsNoRecordView;
        private ILogisticsNoCountPresenter _logisticsNoCountPresenter;
        private IDefaultProvincePresenter _defaultProvincePresenter;
        private IModifyKdInfoPresenter _modifyKdInfoPresenter;
        private IShipTemplateManagePresenter _shipTemplateManagePresenter;
        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;
        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        private ITooltipTextPresenter _tooltipTextPresenter;
        private IPreferentialPresenter _preferentialPresenter;
        private IOrdersPrintPresenter _ordersPrintPresenter;

        /// <summary>
        /// Keeps the four injected dependencies and creates nothing else, so constructing this
        /// presenter touches no view and no database.
        /// </summary>
        public OrderListPresenter(IOrderListService orderListService,
            IPrintSetService printSetService,
            IColumnShowsSetService columnShowsSetService,
            IBearkOrderSplitPresenter BearkOrderSplit)
        {
            _orderListService = orderListService;
            _printSetService = printSetService;
            _columnShowsSetService = columnShowsSetService;
            _BearkOrderSplit = BearkOrderSplit;
        }

        /// <summary>
        /// Private, lazily resolved presenter. The first read asks ObjectGetter for an
        /// IPrintInfoPresenter and caches it. The setter lets another instance replace it, and
        /// setting null makes the next read resolve again.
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
            set
            {
                _printInfoPresenter = value;
            }
        }

        /// <summary>
        /// Public, so the view can reach the screening data too. Within this class it supplies the
        /// district combo items at start and drives ShowDistrictScreeningView.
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
        /// Same lazy pattern; used by the remote area dialog, the remote area list and the special
        /// address lookup further down.
        /// </summary>
        public IRemoteAreaSetPresenter RemoteAreaSetPresenter
        {
            get
            {
                if (_RemoteAreaSetPresenter == null)
                {
                    _RemoteAreaSetPresenter = ObjectGetter.GetPresenter<IRemoteAreaSetPresenter>();
                }
                return _RemoteAreaSetPresenter;
            }
        }

        /// <summary>
        /// Used both for the silent migration at start-up through BackUpData and for the migration
        /// history dialog.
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
        /// <summary>
        /// Resolved only when the service configuration dialog is opened.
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
        /// Same lazy pattern with a setter; used only by ShowShipSorting.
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
            set
            {
                _shipSortingPresenter = value;
            }
        }

        /// <summary>
        /// Private; started with the current system id by ShowWaybillCount.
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
        /// 有赞注册信息Presenter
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
        /// Opened by ShowExperessTransferSet from the package query settings.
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
        /// 打印底单
        /// </summary>
        public PrintBottomSheetView PrintBottomSheetView
        {
            get
            {
                if (_printBottomSheetView == null)
                {
                    _printBottomSheetView = new PrintBottomSheetView();
                }
                // Re-assigned on every read, not only on creation, so a view supplied through the
                // setter is also wired back to this presenter before use.
                _printBottomSheetView.Presenter = this;
                return _printBottomSheetView;
            }
            set { _printBottomSheetView = value; }
        }
        public ShowLogisticsNoRecordView ShowLogisticsNoRecordView
        {
            get
            {
                // Created once and reused. Unlike the bottom sheet view, no presenter is attached
                // here; callers pass the message through Start.
                if (_showLogisticsNoRecordView == null)
                {
                    _showLogisticsNoRecordView = new ShowLogisticsNoRecordView();
                }
                return _showLogisticsNoRecordView;
            }
            set { _showLogisticsNoRecordView = value; }
        }
        /// <summary>
        /// Private lazy presenter; ShowLogisticsNoCount starts it with a system id.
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
        /// Has a setter, so another instance can replace the one resolved on first read.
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
        /// Builds the combined view once and wires it to this presenter. Every read then fetches
        /// the inner list view again and wires it too, which is how _orderListView gets its value.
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
                // Fetched on every read, so _orderListView always matches the list view the
                // container currently returns.
                _orderListView = _orderListAndDetailView.GetOrderListView();
                _orderListView.OrderListPresenter = this;
                return _orderListAndDetailView;
            }
        }

        /// <summary>
        /// Opened from the menu through EditMerchantCode, and also automatically by
        /// GetNewJDDzmdCode when a shop has no merchant code stored.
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
        /// Opens the buyer message dialog through its lazily resolved presenter.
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

        /// <summary>
        /// Also used by SaveOrderDetail to upload a changed seller remark, not only for batch
        /// editing.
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

        /// <summary>
        /// Backed by _batchSendItemPresenter, which is declared further down. It serves batch
        /// sending, scan-code sending and SMS reminders.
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
        /// Opened from the menu, and also automatically by the print methods when no print settings
        /// exist yet.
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
        /// Has a setter, so another instance can be injected in place of the lazily resolved one.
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
            set
            {
                _shipTemplateManagePresenter = value;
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
        /// <summary>
        /// 电子面单模板设置接口管理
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
        /// Shows and closes the hint about large order counts.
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
        /// Backing field and property for the download presenter that DownloadOrder drives.
        /// </summary>
        private IDownloadOfOrderDetailPresenter _downloadOfOrderDetailPresenter;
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

        /// <summary>
        /// Main print collaborator: the print, waybill, cancel, unbind and decrypt actions below
        /// delegate to it.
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
        /// The order of steps matters. Orders are purged and the migration check runs before the
        /// view appears, and ShowView is reached through the View getter, which assigns
        /// _orderListView. Only after that are the combos filled and the first search issued.
        /// </summary>
        public void Start()
        {
            // Runs under a progress bar; the outcome of the purge is not checked.
            DeleteOrder();
            // The returned message is discarded here, so a migration failure shows up only in the
            // log written inside BackUpOrderData.
            BackUpOrderData();
            View.ShowView();
            _orderListView.InitcmbDistrictScreening(DistrictScreeningPresenter.GetAllDistrictScreening());
            _orderListView.InitcmbShop(_orderListService.GetShop());
            _orderListView.InitcmbOrderState(GetOrderStates());
            _orderListView.InitcmbShipCompany(GetShipCompany());
            _orderListView.InitcmbSorting();
            _orderListView.InitcmbUnite();
            _orderListView.InitcmbSearchCondition();
            _orderListView.InitcmbExpressCompany(_orderListService.GetAllExpressCompany());
            _orderListView.InitcmbPrintState(GetAllPrintState());
            _orderListView.InitcmbOrderTime(GetAllOrderDayList());//增加所有下单时间
            // Default first search: shop 0, state 1 (the pending-shipment entry of
            // GetOrderStates), print state -1, no keyword, order time -1, sorting 0, unite -1 so
            // that SearchColumnsAndData may still prompt about merging, and ship company -1.
            OrderListSearchConditionEntity o = new OrderListSearchConditionEntity();
            o.shopId = 0;
            o.orderState = 1;
            o.printState = -1;
            o.keyWord = "";
            o.orderTimeValue = -1;
            o.sortingStyle = 0;
            o.unite = -1;
            o.combinationSort = "0";  //renrafen-itmp-x 订单列表点击左侧菜单，打开的数据不对
            o.shipCompanyId = -1;
            // After the initial search, rows are sorted by shop, the tooltip is checked and the
            // promotion view is started.
            _orderListView.SearchData(o);
            _orderListView.sortingByShop();
            _orderListView.ShowTooltip();
            _orderListView.OnStartPreferetialView(20);
            //保存这个实例方便分页查询关闭相关计时器
            _view = _orderListView;
            //订单详情重复打印
            _orderListView.OrderListPresenter = this;
        }

        /// <summary>
        /// Wraps the service purge in the shared progress-bar runner, which calls the params
        /// overload below.
        /// </summary>
        private void DeleteOrder()
        {
            ExcuteUseProgessBar.Excute("删除已删除网店订单", DeleteOrder, null);
        }

        /// <summary>
        /// Progress-bar callback. It ignores its arguments and returns true whatever happens, so
        /// the purge cannot report failure to its caller.
        /// </summary>
        private object DeleteOrder(params object[] parms)
        {
            _orderListService.DelOrder();
            return true;
        }

        /// <summary>
        /// 释放Presenter对象（释放订单详情和订单列表对象）
        /// </summary>
        public void Dispose()
        {
            // Setting Parent to null removes the control from its host before it is disposed.
            // Clearing the field makes the View getter build a new control on the next use.
            if (_orderListAndDetailView != null)
            {
                _orderListAndDetailView.Parent = null;
                _orderListAndDetailView.Dispose();
                _orderListAndDetailView = null;
            }
            //释放订单列表分页查询相关计时器计时器
            if (_view != null)
            {
                // The timers are stopped before the view is disposed, and the static reference is
                // cleared so no instance reuses a disposed view.
                _view.DisposeTimer();
                _view.Dispose();
                _view = null;
            }
        }


        /// <summary>
        /// 数据迁移
        /// </summary>
        /// <returns></returns>
        private string BackUpOrderData()
        {
            // An empty message means either that nothing was due or that the migration succeeded;
            // a non-empty one carries the migration's error text or the exception text.
            string message = string.Empty;
            try
            {
                #region 数据迁移
                // Each setting is read under the AppConfig section, using a key specific to this
                // program.
                if (DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "IsDataBackUp", "JDIsDataBackUp", "")))//-renrafen- jd是否开启了自动数据迁移
                {
                    int days = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "DataBackUpDate", "JDDataBackUpDate", "")); //灰色字体中可设置几天迁移一次数据
                    DateTime BackUpdateTime = DataConvert.ToDateTime(ConfigData.GetUserConfig("AppConfig", "DataBackUp", "JDDataBackUp", "")); //获取最后一次迁移数据的日期
                    // A date whose text contains 0001, as DateTime.MinValue's does, is treated as
                    // "never migrated" and backdated by days. Example with days = 7: the date
                    // becomes now minus 7, dtNow is read a moment later, the difference is just
                    // over 7 and the migration runs at once.
                    if (DataConvert.ToString(BackUpdateTime).Contains("0001"))
                    {
                       BackUpdateTime = DateTime.Now.AddDays(-days); // 如果没有获取到数据迁移日期，首次迁移
                    }
                    DateTime dtNow = DateTime.Now;
                    // With days = 0 this test always passes, so the migration runs on every start
                    // while the feature is on. With days = 7 and a last run 3 days ago, 3 < 7 and
                    // nothing happens.
                    if ((dtNow - BackUpdateTime).TotalDays >= days)//如果当时日期减去最后一次迁移日期大于等于固定天后进行自动迁移
                    {
                        // BackUpData returns the migration presenter's result; any non-empty text
                        // is treated as an error.
                        message = DataConvert.ToString(ExcuteUseProgessBar.Excute("迁移数据", BackUpData));//进行数据迁移
                        if (!string.IsNullOrEmpty(message))
                        {
                            // On failure the last-run date is not updated, so the next start tries
                            // again.
                            Log.WriteLog(message);
                        }
                        else
                        {
                            // Stores the time captured before the migration started, not the time
                            // it finished, as the new last-run date.
                            ConfigData.SetUserConfig("AppConfig", "DataBackUp", "JDDataBackUp", dtNow.ToString());//同时保存数据迁移
                        }
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                // Exceptions from reading the configuration or from the migration are logged and
                // folded into the returned message instead of reaching Start.
                Log.WriteLog(e);
                message = "数据迁移出错," + e.Message;
            }
            return message;
        }

        /// <summary>
        /// Progress-bar callback; its arguments are ignored.
        /// </summary>
        private object BackUpData(params object[] parms)
        {
            return BackUpOrderDataPresenter.BackUpOrderData();
        }

        /// <summary>
        /// 加载订单明细
        /// </summary>
        /// <param name="orderId"></param>
        public void LoadOrderDetails(int orderId)
        {
            // Fetches the order and its product details by id and passes them straight to the list
            // view's detail area; nothing is cached here.
            OrderAndProductDetailEntity entity = _orderListService.GetOrderDetailInfoByOrderId(orderId);
            _orderListView.LoadOrderAndProductDetails(entity);

        }

        /// <summary>
        /// 保存订单详情
        /// </summary>
        /// <returns></returns>
        public bool SaveOrderDetail(Bill_order billOrder)
        {
            // The local save happens first, and its returned entity replaces the argument, so the
            // remark compared below is the saved one.
            billOrder = _orderListService.SaveOrderDetail(billOrder);
            //修改后信息与原始信息不一样再上传
            if (_orderListView.getPreOrderEntity() != null)
            {
                // Uploads the seller remark only when it differs from the entity the view held
                // before editing; an unchanged remark skips the upload and the method returns
                // true. When the view holds no earlier entity, the remark is uploaded
                // unconditionally.
                if (_orderListView.getPreOrderEntity().billOrder.Orderremark != billOrder.Orderremark)//卖家备注 
                {
                    if (!BatchEditSellerNotePresenter.UploadRemark(billOrder))
                    {
                        // A failed upload returns false even though the local save above has
                        // already been written.
                        return false;
                    }
                }
            }
            else
                if (!BatchEditSellerNotePresenter.UploadRemark(billOrder))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取店铺
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetAllShopWithImage()
        {
            // Same service call that Start uses to fill the shop combo; it returns shop entries
            // that carry images.
            return _orderListService.GetShop();
        }

        /// <summary>
        /// 获取店铺
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetAllShop()
        {
            return _orderListService.GetAllShop();
        }

        /// <summary>
        /// 保存商品简称
        /// </summary>
        /// <param name="orderProductShrtName"></param>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName, bool isClear)
        {
            // isClear is passed through unchanged; what it does is decided entirely by the
            // service.
            return _orderListService.SaveProductShortName(orderProductShrtName, isClear);
        }

        /// <summary>
        /// 搜索订单
        /// </summary>
        /// <param name="searchCondition"></param>
        /// <returns></returns>
        public void SearchColumnsAndData(OrderListSearchConditionEntity searchCondition)
        {
            // Starts empty and is filled only when at least two merge candidates are found.
            Dictionary<string, string> dicUnite = new Dictionary<string, string>();
            OrderGridColumnAndDataEntity o = new OrderGridColumnAndDataEntity();
            // Program-level switch for order merging, read again on every search.
            bool isunite = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "JDUnite", "JDIsUnite", ""));
            // Merge candidates are loaded when the user explicitly chose merging (1), or chose
            // nothing or no (-1 or 0) while the merge switch is off. Example: unite = -1 with the
            // switch off enters this block; unite = -1 with the switch on goes straight to the
            // plain search below.
            if ((searchCondition.unite == 1) || (((searchCondition.unite == -1) || (searchCondition.unite == 0)) && (!isunite)))      //启动合并订单，就查询相同订单数据，未启动的时候，没有选择合并，偶然出现订单合并了
            {
                // The shop id is the only argument; the callback converts it back to int.
                o = ExcuteUseProgessBar.Excute("分拣合并订单", SearchUniteBillOrderList, searchCondition.shopId) as OrderGridColumnAndDataEntity;
                IList<Bill_order> billorderlist = o.billOrderList;
                // A single candidate cannot form a group, so at least two orders are needed before
                // grouping and prompting.
                if (billorderlist != null && billorderlist.Count > 1)
                {
                    // The prompt appears only when no merge choice was made yet and the "show"
                    // setting reads false. Confirming it switches the result into merged mode,
                    // which makes the code below skip the plain search.
                    if ((searchCondition.unite == -1) && !(DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "JDUniteShow", "JDUniteShow", "")))
                        && (ShowUniteMessage(DataConvert.ToString("待发货订单中存在可合并订单，是否优先处理？"), true) == DialogResult.OK))
                    {
                        o.Unite = true;
                    }

                    // Groups the candidates by receiver name, mobile and address, and hands the
                    // groups plus the merged flag to the view.
                    dicUnite = GetUniteBillorderList(billorderlist);
                    o.dicUnite = dicUnite;
                    _orderListView.SetUniteView(o.dicUnite, o.Unite);
                }
            }

            // An explicit merge choice keeps the merge result even though no prompt was shown.
            if (searchCondition.unite == 1)
            {
                o.Unite = true;
            }
            //如果开启合并订单，且待发货订单中有可合并订单，则开启待发货订单合并功能
            if ((!o.Unite) && (searchCondition.unite != 1))
            {
                // Runs the plain search when merged mode is off, replacing whatever the merge
                // query produced. With unite = 0 and candidates found, the groups have already
                // gone to the view above, but the grid shows the plain result.
                o = ExcuteUseProgessBar.Excute("查询", SearchColumnsAndData, searchCondition) as OrderGridColumnAndDataEntity;
            }
            // Columns and rows always come from o, so in merged mode the grid shows what the merge
            // query returned.
            _orderListView.LoadOrderListGridColumns(o.billGridColumnList, o.billColumnList);
            _orderListView.LoadOrderListGridData(o.billOrderList);
        }

        /// <summary>
        /// Progress-bar callback; it expects the search condition as its first argument.
        /// </summary>
        private object SearchColumnsAndData(params object[] parms)
        {
            var searchCondition = parms[0] as OrderListSearchConditionEntity;
            return _orderListService.GetOrderListColumnAndData(searchCondition);
        }

        /// <summary>
        /// 获取快速查询列表总数
        /// </summary>
        /// <param name="searchEntity"></param>
        /// <param name="orderCount"></param>
        /// <returns></returns>
        public int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount)
        {
            // The service returns the page count and fills the order count through the out
            // parameter.
            return _orderListService.GetTotalPageCount(searchEntity, out orderCount); ;
        }

        /// <summary>
        /// Converts the boxed shop id back to int before asking the service for merge candidates.
        /// </summary>
        private object SearchUniteBillOrderList(params object[] parms)
        {
            return _orderListService.GetUniteBillorderList(DataConvert.ToInt(parms[0]));
        }

        /// <summary>
        /// 京东是否设置区域
        /// </summary>
        /// <param name="sysId"></param>
        public void SettingLocationCity(int sysId)
        {

            // The incoming sysId is replaced by 1 on every call, so the province lookup here and
            // the later city and district lookups all use 1.
            sysId = 1;//防止dshopsys_id带入空值,所以给固定值

            // Stored so that GetAllCityByProvinceId and GetAllDistrictByCityId, which the dialog
            // calls while it is open, query with the same id.
            _sysId = sysId;
            DistinctSettingView view = new DistinctSettingView();
            view.OrderListPresenter = this;
            view.LoadProvince(_orderListService.GetProvince(sysId));
            // Only an OK result passes the chosen location text and district id to the list view;
            // any other result drops the selection.
            if (view.ShowDialog() == DialogResult.OK)
            {
                _orderListView.SettingDistinct(view._locationCity, view._distinctId);
                view.Close();
            }
        }

        /// <summary>
        /// 通过省份id获取城市
        /// </summary>
        /// <param name="provinceId"></param>
        /// <returns></returns>
        public IList<Bean> GetAllCityByProvinceId(int provinceId)
        {
            // Relies on _sysId set by SettingLocationCity; before that method has run, the field
            // is still 0.
            return _orderListService.GetAllCityByProvinceId(_sysId, provinceId);
        }

        /// <summary>
        /// 通过城市id获取区县
        /// </summary>
        /// <param name="cityId"></param>
        /// <returns></returns>
        public IList<Bean> GetAllDistrictByCityId(int cityId)
        {
            return _orderListService.GetAllDistrictByCityId(_sysId, cityId);
        }

        /// <summary>
        /// 物流跟踪
        /// </summary>
        public void FollowLogistisc()
        {
            // Opens the configured link in the default browser; when the setting is empty nothing
            // happens.
            string url = ConfigData.GetSysConfig("AppConfig", "Help", "LogisticsFollowing", "");
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        /// <summary>
        /// 高级查询页面
        /// </summary>
        public void ShowHighSearchView()
        {
            // Each combo gets its own freshly built list. The three print-state combos are filled
            // from the same three-entry source, and the two time combos from the plain day list.
            HighSearchView view = new HighSearchView();
            view.InitcmbShop(GetAllShopWithImage());
            view.InitcmbOrderState(GetHighSearchOrderStates());
            view.InitcmbExpressPrintState(GetPrintState());
            view.InitcmbSendPrintState(GetPrintState());
            view.InitcmbBillOfLoading(GetPrintState());
            view.InitcmbPayType(GetAllPayType());
            view.InitcmbIsNeedInvoice(GetIsNeedInvoice());
            view.InitcmbOrderType(GetAllOrderType());
            view.InitcmbOrderTime(GetAllDayList());
            view.InitcmbSendGoodsTime(GetAllDayList());
            view.InitcmbRemarkColor(GetAllRemarkColors());
            view.InitCmbPrintTime();
            if (view.ShowDialog() == DialogResult.OK)
            {
                OrderListHighSearchConditionEntity highCondition = view.GetAllCondition();

                // Remembers the chosen provinces in the user configuration. Each selected name is
                // removed from the stored text, doubled separators left behind are collapsed, and
                // the new selection is appended after a semicolon, so the latest selection ends up
                // last. Example: an empty stored value with provinces "B,C" becomes ";B,C".
                if (!string.IsNullOrEmpty(highCondition.Province))
                {
                    string t = DataConvert.ToString(ConfigData.GetUserConfig("AppConfig", "JDDefaultProvince", "JDDefaultProvince", ""));
                    foreach (string ts in highCondition.Province.Split(','))
                    {
                        if (!string.IsNullOrEmpty(ts))
                        {
                            t = t.Replace(ts, "");
                            t = t.Replace(",,", ",");
                            t = t.Replace(";,", ";");
                            t = t.Replace(";;", ";");
                        }
                    }
                    t = t + ";" + highCondition.Province;
                    ConfigData.SetUserConfig("AppConfig", "JDDefaultProvince", "JDDefaultProvince", t);
                }
                // The high search replaces only the grid rows; the columns stay as the last normal
                // search loaded them.
                IList<Bill_order> orderList = _orderListService.GetOrderListColumnAndDataByHighCondition(highCondition);
                _orderListView.LoadOrderListGridData(orderList);
                view.Close();
            }
        }

        /// <summary>
        /// 按打印时间获取订单
        /// </summary>
        /// <param name="printTime"></param>
        /// <param name="printIndex"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            // Also used by the missed-order search; the print index is passed on as text.
            return _orderListService.GetOrdersByPageCondition(printTime, printIndex);
        }

        /// <summary>
        /// 获取漏单打印批次
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetPrintBatchTimes()
        {
            // One entry per order that has a batch time, so several orders from one batch produce
            // repeated entries.
            IList<Bean> beanList = new List<Bean>();
            IList<Bill_order> orderlist = _orderListService.GetOrdersByState();
            // A null or empty service result yields an empty list.
            if (orderlist != null && orderlist.Count > 0)
            {
                foreach (Bill_order o in orderlist)
                {
                    if (!string.IsNullOrEmpty(o.PrintBatchTime))
                    {
                        Bean bean = new Bean();
                        // The display text adds the printed label, while the value keeps the raw
                        // batch time for the search.
                        bean.Name = o.PrintBatchTime + " 已打印";
                        bean.Value = o.PrintBatchTime;
                        beanList.Add(bean);
                    }
                }
            }
            return beanList;
        }

        public void MissedOrderSearchView()
        {
            // The print index is built before the dialog opens. A failure is only logged inside
            // CreatePrintIndex, and the dialog still opens.
            ExcuteUseProgessBar.Excute("创建索引", CreatePrintIndex, null);
            MissedOrderView view = new MissedOrderView();
            view.InitalView(GetPrintBatchTimes());
            if (view.ShowDialog() == DialogResult.OK)
            {
                string printTime = string.Empty;
                string strPrintIndex = string.Empty;

                OrderMissedViewEntity missedConditionEntity = view.GetAllCondition();
                // When the dialog returns no condition, both filters stay empty strings and the
                // search still runs.
                if (missedConditionEntity != null)
                {
                    // Index text that contains both ',' and '-' makes the method return at once,
                    // without searching and with the grid unchanged.
                    if (missedConditionEntity.printIndex.Contains(",") && missedConditionEntity.printIndex.Contains("-"))
                    {
                        return;
                    }
                    printTime = missedConditionEntity.printTime;
                    strPrintIndex = missedConditionEntity.printIndex;
                }
                IList<Bill_order> orderList = _orderListService.GetOrdersByPageCondition(printTime, strPrintIndex);
                _orderListView.LoadOrderListGridData(orderList);
                view.Close();
            }
        }


        /// <summary>
        /// Public progress-bar callback. Errors are logged and reported as false instead of being
        /// thrown.
        /// </summary>
        public object CreatePrintIndex(params object[] parms)
        {
            try
            {
                _orderListService.CreatePrintIndex();
                return true;
            }
            catch (Exception e)
            {
                Log.WriteLog("创建打印索引失败，原因：" + e);
                return false;
            }
        }

        #region 导出订单
        /// <summary>
        /// 显示导出视图
        /// </summary>
        /// <param name="exportOrderIdList"></param>
        public void ShowExportView(IList<int> exportOrderIdList)
        {
            // The id list is set on the export presenter before its Start is called.
            ExportOrderPresenter.ExportOrderIdList = exportOrderIdList;
            ExportOrderPresenter.Start();
        }
        #endregion

        /// <summary>
        /// 获取所有订单状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetHighSearchOrderStates()
        {
            // Filter values are the numeric enum values as text, with -1 standing for all states;
            // the names come from OrderStateGetter.
            List<Bean> orderStateList = new List<Bean>();

            Bean bean1 = new Bean();
            bean1.Name = "全部订单状态";
            bean1.Value = "-1";
            orderStateList.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = OrderStateGetter.GetOrderStateByEnum(OrderStateEnum.DaiFaHuo);
            bean2.Value = ((int)OrderStateEnum.DaiFaHuo).ToString();
            orderStateList.Add(bean2);

            Bean bean3 = new Bean();
            bean3.Name = OrderStateGetter.GetOrderStateByEnum(OrderStateEnum.YiFaHuo);
            bean3.Value = ((int)OrderStateEnum.YiFaHuo).ToString();
            orderStateList.Add(bean3);

            Bean bean4 = new Bean();
            bean4.Name = OrderStateGetter.GetOrderStateByEnum(OrderStateEnum.JiaoYiChengGong);
            bean4.Value = ((int)OrderStateEnum.JiaoYiChengGong).ToString();
            orderStateList.Add(bean4);

            Bean bean5 = new Bean();
            bean5.Name = OrderStateGetter.GetOrderStateByEnum(OrderStateEnum.JiaoYiGuanBi);
            bean5.Value = ((int)OrderStateEnum.JiaoYiGuanBi).ToString();
            orderStateList.Add(bean5);

            Bean bean6 = new Bean();
            bean6.Name = OrderStateGetter.GetOrderStateByEnum(OrderStateEnum.YiSuoDing);
            bean6.Value = ((int)OrderStateEnum.YiSuoDing).ToString();
            orderStateList.Add(bean6);

            return orderStateList;
        }

        /// <summary>
        /// 获取所有订单状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetOrderStates()
        {
            // Hard-coded values 1 to 5 for the main screen's state combo, with -1 for all orders;
            // Start's default search uses 1 from this list.
            List<Bean> orderStateList = new List<Bean>();

            Bean bean1 = new Bean();
            bean1.Name = "所有订单";
            bean1.Value = "-1";
            orderStateList.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = "待发货订单";
            bean2.Value = "1";
            orderStateList.Add(bean2);

            Bean bean3 = new Bean();
            bean3.Name = "已发货订单";
            bean3.Value = "2";
            orderStateList.Add(bean3);

            Bean bean4 = new Bean();
            bean4.Name = "交易成功订单";
            bean4.Value = "3";
            orderStateList.Add(bean4);

            Bean bean5 = new Bean();
            bean5.Name = "交易关闭订单";
            bean5.Value = "4";
            orderStateList.Add(bean5);

            Bean bean6 = new Bean();
            bean6.Name = "已锁定订单";//加载缓存里面的订单
            bean6.Value = "5";
            orderStateList.Add(bean6);

            return orderStateList;
        }

        /// <summary>
        /// Also reloaded after ship sorting, so the combo picks up any changes made there.
        /// </summary>
        public List<Bean> GetShipCompany()
        {
            return _orderListService.GetCompanyIds();
        }

        /// <summary>
        /// 获取所有打印状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetPrintState()
        {
            // Three entries for the high search print combos, built from PrintStateEnum and its
            // names.
            List<Bean> orderStateList = new List<Bean>();

            Bean bean = new Bean();
            bean.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.All);
            bean.Value = ((int)PrintStateEnum.All).ToString();
            orderStateList.Add(bean);

            Bean bean1 = new Bean();
            bean1.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.No);
            bean1.Value = ((int)PrintStateEnum.No).ToString();
            orderStateList.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.Yes);
            bean2.Value = ((int)PrintStateEnum.Yes).ToString();
            orderStateList.Add(bean2);

            return orderStateList;
        }

        /// <summary>
        /// 获取所有打印状态
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllPrintState()
        {
            // Five entries for the main screen: -1 for all, then 0 to 3 matching the labels for
            // nothing printed, only express printed, only delivery printed and both printed.
            List<Bean> orderStateList = new List<Bean>();

            Bean bean = new Bean();
            bean.Name = "全部打印状态";
            bean.Value = "-1";
            orderStateList.Add(bean);

            Bean bean1 = new Bean();
            bean1.Name = "快递/发货单都未打印";
            bean1.Value = "0";
            orderStateList.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = "仅快递单已打印";
            bean2.Value = "1";
            orderStateList.Add(bean2);

            Bean bean3 = new Bean();
            bean3.Name = "仅发货单已打印";
            bean3.Value = "2";
            orderStateList.Add(bean3);

            Bean bean4 = new Bean();
            bean4.Name = "都已打印";
            bean4.Value = "3";
            orderStateList.Add(bean4);

            return orderStateList;
        }

        /// <summary>
        /// 获取所有备注颜色
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllRemarkColors()
        {
            // Starts with the All value, then six colours from RemarkColorEnum, each stored as its
            // numeric text.
            List<Bean> orderStateList = new List<Bean>();
            Bean bean = new Bean();
            bean.Name = RemarkColorGetter.GetRemarkColorByEnum(DbEntity.Enum.RemarkColorEnum.All);
            bean.Value = ((int)DbEntity.Enum.RemarkColorEnum.All).ToString();
            orderStateList.Add(bean);


            Bean bean1 = new Bean();
            bean1.Name = RemarkColorGetter.GetRemarkColorByEnum(DbEntity.Enum.RemarkColorEnum.White);
            bean1.Value = ((int)DbEntity.Enum.RemarkColorEnum.White).ToString();
            orderStateList.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = RemarkColorGetter.GetRemarkColorByEnum(DbEntity.Enum.RemarkColorEnum.Green);
            bean2.Value = ((int)DbEntity.Enum.RemarkColorEnum.Green).ToString();
            orderStateList.Add(bean2);

            Bean bean3 = new Bean();
            bean3.Name = RemarkColorGetter.GetRemarkColorByEnum(DbEntity.Enum.RemarkColorEnum.Yellow);
            bean3.Value = ((int)DbEntity.Enum.RemarkColorEnum.Yellow).ToString();
            orderStateList.Add(bean3);

            Bean bean4 = new Bean();
            bean4.Name = RemarkColorGetter.GetRemarkColorByEnum(DbEntity.Enum.RemarkColorEnum.Red);
            bean4.Value = ((int)DbEntity.Enum.RemarkColorEnum.Red).ToString();
            orderStateList.Add(bean4);

            Bean bean5 = new Bean();
            bean5.Name = RemarkColorGetter.GetRemarkColorByEnum(DbEntity.Enum.RemarkColorEnum.Blue);
            bean5.Value = ((int)DbEntity.Enum.RemarkColorEnum.Blue).ToString();
            orderStateList.Add(bean5);

            Bean bean6 = new Bean();
            bean6.Name = RemarkColorGetter.GetRemarkColorByEnum(DbEntity.Enum.RemarkColorEnum.Purple);
            bean6.Value = ((int)DbEntity.Enum.RemarkColorEnum.Purple).ToString();
            orderStateList.Add(bean6);

            return orderStateList;
        }
        /// <summary>
        /// 获取所有付款方式
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllPayType()
        {
            // Begins with a local "-1" entry followed by PayTypeEnum.All, so the combo has two
            // leading entries before the specific pay types.
            List<Bean> orderStateList = new List<Bean>();

            Bean bean = new Bean();
            bean.Name = "全部付款方式";
            bean.Value = "-1";
            orderStateList.Add(bean);
            Bean bean1 = new Bean();
            bean1.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.All);
            bean1.Value = ((int)PayTypeEnum.All).ToString();
            orderStateList.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.StagesAll);
            bean2.Value = ((int)PayTypeEnum.StagesAll).ToString();
            orderStateList.Add(bean2);

            Bean bean3 = new Bean();
            bean3.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.StagesUp);
            bean3.Value = ((int)PayTypeEnum.StagesUp).ToString();
            orderStateList.Add(bean3);

            Bean bean4 = new Bean();
            bean4.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.StagesNo);
            bean4.Value = ((int)PayTypeEnum.StagesNo).ToString();
            orderStateList.Add(bean4);

            Bean bean5 = new Bean();
            bean5.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.OnlepayGo);
            bean5.Value = ((int)PayTypeEnum.OnlepayGo).ToString();
            orderStateList.Add(bean5);

            Bean bean6 = new Bean();
            bean6.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.WebBank);
            bean6.Value = ((int)PayTypeEnum.WebBank).ToString();
            orderStateList.Add(bean6);

            return orderStateList;
        }

        /// <summary>
        /// 是否需要京东代开发票
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetIsNeedInvoice()
        {
            // -1 for all, 1 for yes and 0 for no.
            List<Bean> orderStateList = new List<Bean>();
            Bean bean = new Bean();
            bean.Name = "全部状态";
            bean.Value = "-1";
            orderStateList.Add(bean);
            Bean bean1 = new Bean();
            bean1.Name = "是";
            bean1.Value = "1";
            orderStateList.Add(bean1);
            Bean bean2 = new Bean();
            bean2.Name = "否";
            bean2.Value = "0";
            orderStateList.Add(bean2);

            return orderStateList;
        }
        /// <summary>
        /// 获取全部订单类型
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllOrderType()
        {
            // The values are passed on as text codes; only the labels describe what each one
            // means.
            List<Bean> orderStateList = new List<Bean>();

            Bean bean = new Bean();
            bean.Name = "全部状态";
            bean.Value = "-1";
            orderStateList.Add(bean);
            Bean bean1 = new Bean();
            bean1.Name = "仓储和配送都不用京东";
            bean1.Value = "22";
            orderStateList.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = "仓储不用，配送用，京东代开发票，需要送货到分拣中心";
            bean2.Value = "23";
            orderStateList.Add(bean2);

            Bean bean3 = new Bean();
            bean3.Name = "仓储不用，配送用，自己开发票，需要送货到分拣中心";
            bean3.Value = "25";
            orderStateList.Add(bean3);

            Bean bean4 = new Bean();
            bean4.Name = "仓储和配送都用京东";
            bean4.Value = "26";
            orderStateList.Add(bean4);

            return orderStateList;
        }

        /// <summary>
        /// 获取全部时间列表
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllDayList()
        {
            // Values are day counts, with -1 meaning no selection.
            List<Bean> orderStateList = new List<Bean>();
            Bean bean = new Bean();
            bean.Name = "未选择";
            bean.Value = "-1";
            orderStateList.Add(bean);
            Bean bean1 = new Bean();
            bean1.Name = "近1天";
            bean1.Value = "1";
            orderStateList.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = "近3天";
            bean2.Value = "3";
            orderStateList.Add(bean2);

            Bean bean3 = new Bean();
            bean3.Name = "近7天";
            bean3.Value = "7";
            orderStateList.Add(bean3);

            Bean bean4 = new Bean();
            bean4.Name = "近15天";
            bean4.Value = "15";
            orderStateList.Add(bean4);

            Bean bean5 = new Bean();
            bean5.Name = "近1月";
            bean5.Value = "30";
            orderStateList.Add(bean5);

            Bean bean6 = new Bean();
            bean6.Name = "近3月";
            bean6.Value = "90";
            orderStateList.Add(bean6);
            return orderStateList;
        }

        /// <summary>
        /// 获取全部时间列表含（所有下单时间、所有付款时间）
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllOrderDayList()
        {
            // Order-time entries use the day counts 1, 3, 7 and 15, while pay-time entries use 2,
            // 6, 14 and 30, each twice the matching count, so the two sets never overlap. -1 and
            // -2 mark all order times and all pay times.
            List<Bean> orderStateList = new List<Bean>();
            Bean bean = new Bean();
            bean.Name = "所有下单时间";
            bean.Value = "-1";
            orderStateList.Add(bean);
            Bean bean1 = new Bean();
            bean1.Name = "   近1天下单";
            bean1.Value = "1";
            orderStateList.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = "   近3天下单";
            bean2.Value = "3";
            orderStateList.Add(bean2);

            Bean bean3 = new Bean();
            bean3.Name = "   近7天下单";
            bean3.Value = "7";
            orderStateList.Add(bean3);

            Bean bean4 = new Bean();
            bean4.Name = "   近15天下单";
            bean4.Value = "15";
            orderStateList.Add(bean4);

            Bean bean5 = new Bean();
            bean5.Name = "所有付款时间";
            bean5.Value = "-2";
            orderStateList.Add(bean5);
            Bean bean6 = new Bean();
            bean6.Name = "   近1天付款";
            bean6.Value = "2";
            orderStateList.Add(bean6);

            Bean bean7 = new Bean();
            bean7.Name = "   近3天付款";
            bean7.Value = "6";
            orderStateList.Add(bean7);

            Bean bean8 = new Bean();
            bean8.Name = "   近7天付款";
            bean8.Value = "14";
            orderStateList.Add(bean8);

            Bean bean9 = new Bean();
            bean9.Name = "   近15天付款";
            bean9.Value = "30";
            orderStateList.Add(bean9);
            return orderStateList;
        }

        #region 打印批量数据
        /// <summary>
        /// Lazily resolved like the presenters above; OnManageShortTitle starts it and then
        /// disposes it.
        /// </summary>
        private IManageShortTitlePresenter _ManageShortTitlePresenter;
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

        private IColumnShowsSetPresenter _ColumnShowsSetPresenter;
        /// <summary>
        /// Drives the column display dialog; an OK result there triggers a new search.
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

        /// <summary>
        /// 批量删除订单列表
        /// </summary>
        private IBatchDeleteOrderListPresenter _bacthDeleteOrderListPresenter;
        /// <summary>
        /// Resolved on first use; OnBatchDeleteOrderList starts it with a shop id.
        /// </summary>
        public IBatchDeleteOrderListPresenter BatchDeleteOrderListPresenter
        {
            get
            {
                if (_bacthDeleteOrderListPresenter == null)
                {
                    _bacthDeleteOrderListPresenter = ObjectGetter.GetPresenter<IBatchDeleteOrderListPresenter>();
                }
                return _bacthDeleteOrderListPresenter;
            }
        }

        /// <summary>
        /// 批量编辑快递/发货
        /// </summary>
        /// <param name="codeList"></param>
        public void OnBatchEditPrintInfo(IList<int> codeList)
        {
            IList<Bill_order> orderList;

            // The sub-presenter returns the edited orders through its out parameter. Only an OK
            // result with at least one order refreshes those rows in the grid.
            if (BatchEditPrintInfoPresenter.Start(codeList, out orderList) == DialogResult.OK)
            {
                if (orderList != null && orderList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(orderList);
                }
            }
            // Dispose runs whatever the dialog result was.
            BatchEditPrintInfoPresenter.Dispose();
        }

        /// <summary>
        /// 批量编辑卖家备注
        /// </summary>
        /// <param name="codeList"></param>
        public void OnBatchEditSellerNote(IList<int> codeList)
        {
            IList<Bill_order> orderList;
            // Same flow as print info editing, applied to seller notes.
            if (BatchEditSellerNotePresenter.Start(codeList, out orderList) == DialogResult.OK)
            {
                if (orderList != null && orderList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(orderList);
                }
            }
            BatchEditSellerNotePresenter.Dispose();
        }

        /// <summary>
        /// 批量编辑收件人信息
        /// </summary>
        /// <param name="codeList"></param>
        public void OnBatchEditSalerInfo(IList<int> codeList)
        {
            IList<Bill_order> orderList;
            // Same flow again, applied to receiver information.
            if (BatchEditSalerInfoPresenter.Start(codeList, out orderList) == DialogResult.OK)
            {
                if (orderList != null && orderList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(orderList);
                }
            }
            BatchEditSalerInfoPresenter.Dispose();
        }

        /// <summary>
        /// 批量发货
        /// </summary>
        private IBatchSendItemPresenter _batchSendItemPresenter;
        /// <summary>
        /// 批量删除订单
        /// </summary>
        /// <param name="codeList"></param>
        public void OnBatchDeleteOrder(IList<int> codeList)
        {
            // An OK result removes exactly the ids passed in from the grid; the sub-presenter is
            // disposed afterwards in either case.
            if (BatchDeleteOrderPresenter.Start(codeList) == DialogResult.OK)
            {
                _orderListView.BatchDeleteRefresh(codeList);
            }
            BatchDeleteOrderPresenter.Dispose();
        }

        /// <summary>
        /// 作废订单
        /// </summary>
        /// <param name="codeList"></param>
        public void AbandonOrder(IList<int> codeList)
        {
            // Persists the change first, then lets the view move the ids out of the usable order
            // list.
            _orderListService.AbandonOrder(codeList);
            _orderListView.RefreshUserfulOrderList(codeList);
        }

        /// <summary>
        /// 恢复订单
        /// </summary>
        /// <param name="codeList"></param>
        public void RecoveryOrder(IList<int> codeList)
        {
            // Mirror of AbandonOrder: the service restores the orders, then the view updates the
            // abandoned list.
            _orderListService.RecoveryOrder(codeList);
            _orderListView.RefreshAbandonOrderList(codeList);
        }

        /// <summary>
        /// 设置打印状态
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <param name="isPrinted"></param>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc, bool isInvoice)
        {
            // The view's print-state columns are refreshed even when the service returns false;
            // the flag is only handed back to the caller.
            bool result = _orderListService.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc, isInvoice);
            _orderListView.RefreshPrintState(orderIdList, isPrinted, isLogistisc, isInvoice);
            return result;
        }

        /// <summary>
        /// 批量发货
        /// </summary>
        /// <param name="orderList"></param>
        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList)
        {
            // The whole grid is searched again afterwards, because sending can change the state of
            // many rows.
            BatchSendItemPresenter.Start(cannotSendCount, orderList);
            RefreshBatchEdit();
        }

        /// <summary>
        /// Overload that forwards the extra confirmation flag, then searches again the same way.
        /// </summary>
        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList, bool IsBUYER_CONFIRM_GOODS)
        {
            BatchSendItemPresenter.Start(cannotSendCount, orderList, IsBUYER_CONFIRM_GOODS);
            RefreshBatchEdit();
        }

        /// <summary>
        /// 批量评价
        /// </summary>
        /// <param name="orderIdList"></param>
        public void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList)
        {
            // Searches again after rating, so changed states show up.
            BatchTradeRatePresenter.Start(cannotTradeRateCount, orderIdList);
            RefreshBatchEdit();
        }
        /// <summary>
        /// 打印设置
        /// </summary>
        public void OnPrintSet()
        {
            // Opens print settings directly from the menu.
            PrintSetPresenter.Start();
        }
        /// <summary>
        /// 物流发货模板
        /// </summary>
        public void OnShipTemplateManage()
        {
            ShipTemplateManagePresenter.Start();
        }
        /// <summary>
        /// 快递/发货/批量打印 --模板维护
        /// </summary>
        public void OnInvoiceTmpManage()
        {
            InvoiceTemplateManagePresenter.Start();
        }
        public void OnManageShortTitle()
        {
            // Start returns only after the dialog is done, then the sub-presenter is disposed.
            ManageShortTitlePresenter.Start();
            ManageShortTitlePresenter.Dispose();
        }

        public void OnColumnShowSetting()
        {
            // Only an OK result searches again, so new column settings take effect.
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
        /// Re-runs the view's parameterless search; every action below that changes many rows ends
        /// here.
        /// </summary>
        private void RefreshBatchEdit()
        {
            _orderListView.SearchData();
        }

        /// <summary>
        /// 批量删除订单列表
        /// </summary>
        /// <param name="shopid"></param>
        public void OnBatchDeleteOrderList(int shopid)
        {
            // Deletes orders for the given shop, then searches again.
            BatchDeleteOrderListPresenter.Start(shopid);
            RefreshBatchEdit();
        }

        #region 行者 科捷 面单
        /// <summary>
        /// 行者 科捷 面单
        /// </summary>
        /// <param name="orderList"></param>
        public void OnStartZhuzhuExpressCheck(IList<Bill_order> orderList)
        {
            // The fixed _appId is passed along with the orders.
            ZhuzhuExpresCheckPresenter.Start(orderList, _appId);
        }
        #endregion

        #region 查询行者 科捷快递单号
        /// <summary>
        /// 查询行者 科捷快递单号
        /// </summary>
        /// <param name="orderList"></param>
        public void OnStartZhuzhuExpressQurey(IList<Bill_order> orderList)
        {
            // The one-argument overload returns orders. A non-null result goes through the batch
            // send path with zero unsendable orders; null means there is nothing to send.
            IList<Bill_order> BillOrderList = ZhuzhuExpresCheckPresenter.Start(orderList);
            if (BillOrderList != null)
            {
                OnBatchSendItem(0, BillOrderList);
            }
        }
        #endregion
        #endregion

        #region 订单下载
        /// <summary>
        /// 订单下载
        /// </summary>
        public void DownloadOrder(string orderCodes, int shopId, bool onlyRefreshSelectedOrders)
        {
            // Refreshing selected orders needs order codes; with none, the method falls back to a
            // full download for the shop.
            if (onlyRefreshSelectedOrders)
            {
                if (string.IsNullOrEmpty(orderCodes))
                {
                    onlyRefreshSelectedOrders = false;
                }
            }
            int totalCount;
            // totalCount comes back through the out parameter. The shop combo is reloaded
            // afterwards whatever the outcome.
            bool result = DownloadOfOrderDetailPresenter.Start(orderCodes, shopId, onlyRefreshSelectedOrders, out totalCount);
            _orderListView.InitcmbShop(_orderListService.GetShop());
            // The grid changes only when the download succeeded and reported a positive count.
            if (result && totalCount > 0)
            {
                if (onlyRefreshSelectedOrders)
                {
                    IList<string> orderCodeList = new List<string>();
                    IList<Bill_order> orderList = new List<Bill_order>();
                    // Codes are separated by ';', and empty pieces from doubled or trailing
                    // separators are skipped. Example: "A;;B;" yields A and B, and only those rows
                    // are refreshed.
                    string[] codeArray = orderCodes.Split(';');
                    for (int i = 0; i < codeArray.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(codeArray[i]))
                        {
                            orderCodeList.Add(codeArray[i]);
                        }
                    }
                    orderList = _orderListService.GetOrderListByOrderCodes(orderCodeList);
                    _orderListView.BatchEditRefresh(orderList);
                }
                else
                {
                    // Without a selection, the grid is searched again with its current conditions.
                    _orderListView.SearchData();
                }
            }
        }
        #endregion

        /// <summary>
        /// 查询交易单
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetBillOrder(string orderId)
        {
            // Looks up a single code through the list query; returns null when nothing matches and
            // the first match otherwise.
            IList<string> listorders = new List<string>();
            IList<Bill_order> orderList = new List<Bill_order>();
            listorders.Add(orderId);
            orderList = _orderListService.GetOrderListByOrderCodes(listorders);
            if (orderList.Count == 0)
            {
                return null;
            }
            else
            {
                return orderList[0];
            }
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _orderListService.GetOrderListByOrderCodes(orderCodes);
        }

        /// <summary>
        /// 列显示设置
        /// </summary>
        /// <param name="column"></param>
        public void UpdateBillColumn(Bill_column column)
        {
            // Writes the single column setting straight through the column service.
            _columnShowsSetService.UpdateBillColumn(column);
        }

        /// <summary>
        /// 电子面单模板设置
        /// </summary>
        public void CanDzmdManage()
        {
            // Starts the template presenter with 0 as its argument.
            DzmdShipTemplatePresenter.Start(0);
        }

        /// <summary>
        /// 显示装车清单视图
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void BillOfLoading(IList<Bill_order> selectedOrders)
        {
            // Hands the selected orders to the loading list presenter.
            BillOfLoadingPresenter.Start(selectedOrders);
        }

        public void Cancel(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> _billOrders = new List<Bill_order>();
            // The affected orders come back through the ref list and are refreshed before the
            // message is shown; an empty message is reported as success.
            string strMessage = OrdersPrintPresenter.Cancel(_billOrderList, ref _billOrders);
            _orderListView.BatchEditRefresh(_billOrders);
            if (string.IsNullOrEmpty(strMessage))
            {
                // ShowErrorMsg is used for success texts as well as errors.
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(strMessage);
            }
        }

        /// <summary>
        /// 批量订单获取秒级电子面单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void GetNewDzmdCode(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> _billOrders = new List<Bill_order>();
            // On failure the message is shown in the record dialog, unless it equals the
            // not-subscribed text, in which case nothing is shown.
            string strMessage = OrdersPrintPresenter.GetNewDzmdCodeLogic(_billOrderList, ref _billOrders);
            _orderListView.BatchEditRefresh(_billOrders);
            if (string.IsNullOrEmpty(strMessage))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                if (strMessage != "未订购")
                {
                    ShowLogisticsNoRecordView.Start(strMessage);
                    ShowLogisticsNoRecordView.ShowDialog();
                }
            }
        }
        /// <summary>
        ///获取阿尔法电子面单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void GetNewAlphaDzmdCode(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> _billOrders = new List<Bill_order>();
            // Same flow as GetNewDzmdCode, using the print presenter's alpha waybill call.
            string strMessage = OrdersPrintPresenter.AlphaNewWaybillCodeGet(_billOrderList, ref _billOrders);
            _orderListView.BatchEditRefresh(_billOrders);
            if (string.IsNullOrEmpty(strMessage))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                if (strMessage != "未订购")
                {
                    ShowLogisticsNoRecordView.Start(strMessage);
                    ShowLogisticsNoRecordView.ShowDialog();
                }
            }
        }
        /// <summary>
        /// 京东批量订单获取秒级电子面单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void GetNewJDDzmdCode(IList<Bill_order> _billOrderList)
        {
            // The shop is taken from the first order, so the list must not be empty, and every
            // order is requested under that shop's merchant code.
            int shopId = _billOrderList[0].Shopid;
            string merchantCode = ConfigData.GetUserConfig("AppConfig", "MerchantCode", shopId.ToString(), "");
            // A missing merchant code opens the editor and is then read again; if it is still
            // empty, the empty code is passed on.
            if (string.IsNullOrEmpty(merchantCode))
            {
                EditMerchantCodePresenter.Start();
                merchantCode = ConfigData.GetUserConfig("AppConfig", "MerchantCode", shopId.ToString(), "");
            }
            IList<Bill_order> _billOrders = new List<Bill_order>();
            string strMessage = string.Empty;
            // Unlike the other waybill actions, the updated orders are the return value and the
            // message comes through an out parameter.
            _billOrders = OrdersPrintPresenter.GetNewLogisticsJD(_billOrderList, shopId, merchantCode, out strMessage);
            _orderListView.BatchEditRefresh(_billOrders);
            if (string.IsNullOrEmpty(strMessage))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(strMessage);
            }
        }
        /// <summary>
        /// 修改发件人信息
        /// </summary>
        public void ModifyKdInfo()
        {
            ModifyKdInfoPresenter.Start();
        }

        public void EditMerchantCode()
        {
            EditMerchantCodePresenter.Start();
        }
        public void CancelMailNo(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> _billOrders = new List<Bill_order>();
            // Same cancel pattern as Cancel, using the print presenter's CancelMailNo.
            string strMessage = OrdersPrintPresenter.CancelMailNo(_billOrderList, ref _billOrders);
            _orderListView.BatchEditRefresh(_billOrders);
            if (string.IsNullOrEmpty(strMessage))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(strMessage);
            }
        }

        /// <summary>
        /// 发货单打印
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void PrintDelivery(IList<Bill_order> selectedOrders)
        {
            OrdersPrintPresenter.StartDeliveryView(selectedOrders);
        }

        /// <summary>
        /// 快递单打印
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void PrintLogistics(IList<Bill_order> selectedOrders)
        {
            // When no print settings exist, the settings dialog opens and the settings are read
            // again; if there are still none, nothing is printed.
            Bill_printSet printSet = _printSetService.GetPrintSet();
            if (printSet == null)
            {
                PrintSetPresenter.Start();
            }
            printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {
                // The multi-printer setting selects the plurality view, and the return skips the
                // single view.
                if (printSet.Usemultiprinter)
                {
                    OrdersPrintPresenter.StartLogisticsPluralityView(selectedOrders);
                    return;
                }
                OrdersPrintPresenter.StartLogisticsSingleView(selectedOrders);
            }
        }

        /// <summary>
        /// 快递单和发货单打印
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders)
        {
            // Same settings check as PrintLogistics, then the combined delivery and logistics
            // views.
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
                    return;
                }
                OrdersPrintPresenter.StartDeliveryAndLogisticsSingleView(selectedOrders);
            }
        }

        /// <summary>
        /// 查询快递单流转信息
        /// </summary>
        /// <param name="logistisctNo">运单号码</param>
        /// <param name="shipCompanyId">快递公司ID</param>
        /// <param name="message">查询信息</param>
        /// <returns></returns>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            // The service fills message through the ref parameter alongside the returned details.
            return _orderListService.GetPackageDeliveryInfo(logistisctNo, shipCompanyId, ref message);
        }

        /// <summary>
        /// 查询快递网点
        /// </summary>
        public void ShowOutletsSearchPage(string address, int companyId)
        {
            // Falls back to a built-in link when none is configured. The address is URL-encoded,
            // so spaces and non-ASCII characters survive in the query string.
            string submitPageUrl = ConfigData.GetSysConfig("AppConfig", "Help", "OutletsSearch", "http://www.kuaidi100.com/network.jsp");
            submitPageUrl += "?searchText=" + HttpUtility.UrlEncode(address);
            // The company parameter is added only when the id matches a known company; its value
            // comes from Kd100CompanyId.
            Sys_shipCompany company = BaseData.GetShipCompanyById(companyId);
            if (company != null)
            {
                submitPageUrl += "&company=" + company.Kd100CompanyId;
            }
            if (!string.IsNullOrEmpty(submitPageUrl))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(submitPageUrl);
            }

        }

        /// <summary>
        /// 默认省份设置
        /// </summary>
        public void ShowDefaultProvince()
        {
            DefaultProvincePresenter.ShowView();
        }

        /// <summary>
        /// 发送买家短信提醒
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="templateType">0:发货、1：催付、2：发货提醒、3：好评提醒4：货到提醒</param>
        public void SendSmsMessage(IList<Bill_order> orderList, int templateType)
        {
            // Passes null as the first argument; an empty returned string means success.
            string result = BatchSendItemPresenter.SendSmsMessage(null, orderList, templateType);

            // Success messages exist only for template types 2 and 3, so other types succeed
            // silently. A failure text is shown unless it contains the phrase saying SMS marketing
            // is not enabled.
            if (string.IsNullOrEmpty(result))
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
            else if (!result.Contains("未开通短信营销"))
                _orderListView.ShowErrorMsg(result);
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return _orderListService.GetBillOrderById(orderId);
        }

        public DialogResult ShowUniteMessage(string message, bool unite)
        {

            // Modal; the caller decides what to do from the returned result.
            SearchMessageShow showView = new SearchMessageShow();
            showView.InitView(message, unite);
            return showView.ShowDialog();
        }

        private Dictionary<string, string> GetUniteBillorderList(IList<Bill_order> orderList)
        {
            Dictionary<string, string> dicUnite = new Dictionary<string, string>();
            if (orderList != null)
            {
                if (orderList.Count > 0)
                {
                    foreach (Bill_order billOrder in orderList)
                    {
                        // Orders to the same receiver name, mobile and address share a key.
                        // Example: orders X1 and X2 with identical receiver fields map to one key
                        // with the value "X1;X2", while an order to another address gets its own
                        // key. Keys must match exactly, so any difference in spacing keeps orders
                        // apart.
                        string uniteKey = billOrder.Receivername + ";" + billOrder.Receivermobile + ";" + billOrder.Buyeraddress;
                        if (dicUnite.ContainsKey(uniteKey))
                        {
                            dicUnite[uniteKey] = dicUnite[uniteKey] + ";" + billOrder.Ordercode;
                        }
                        else
                        {
                            dicUnite.Add(uniteKey, billOrder.Ordercode);
                        }
                    }
                    // A null or empty list yields an empty dictionary.
                    return dicUnite;
                }
            }
            return dicUnite;
        }

        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            // Both counts are filled by the service through ref parameters.
            _orderListService.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        public void TooltipViewShow(Point point, int totalCount, int monthCount)
        {
            // Either condition shows the hint. Example: total 12000 with month count 3 shows it;
            // total 60000 with month count 0 shows it; total 12000 with month count 0 does not.
            if (totalCount > 50000 || monthCount > 0)
            {
                string str = "当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除三个月前的历史订单或者其他时间段的订单。";
                TooltipTextPresenter.SetViewShow(point, str);
            }
        }

        public void OnStartPreferentialView()
        {
            // Uses the image from the list view and a fixed end time, and passes both the link and
            // the end time to the preferential presenter together with the current system id.
            Image image = _orderListView.GetPreferentialImage();
            DateTime endtime = DataConvert.ToDateTime("2022-07-31 00:00:00");
            PreferentialPresenter.SetViewShow(true, SysHelper.CurrSysId, endtime);
            PreferentialPresenter.Start("活动", "http://www.vendor.example/activity/n0820.aspx", image, 10, endtime, SysHelper.CurrSysId);
        }

        /// <summary>
        /// 关闭提示框
        /// </summary>
        public void CloseTooltipView()
        {
            // Closes the hint opened by TooltipViewShow.
            TooltipTextPresenter.CloseView();
        }
        /// <summary>
        /// 进行订单分拣设置
        /// </summary>
        public void SetBillOrderSort()
        {
            // The sorting settings dialog is started, then disposed once it returns.
            BillOrderSortSettingPresenter.Start();
            BillOrderSortSettingPresenter.Dispose();
        }
        /// <summary>
        /// 批量合并订单
        /// </summary>
        public void SetBillOrderUnite()
        {
            // Modal; the result is ignored and the grid is not searched again here.
            SetBillOrderUnitView view = new SetBillOrderUnitView();
            view.InitView();
            view.ShowDialog();
        }

        /// <summary>
        /// 修改分页数量
        /// </summary>
        public DialogResult OnStartPageSizeView()
        {
            // Returns the dialog result so the caller can decide whether to reload pages.
            BatchPageSizeSetView view = new BatchPageSizeSetView();
            view.InitView();
            return view.ShowDialog();
        }

        /// <summary>
        /// 拆分订单快递信息打印
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void PrintSplitLogistics(IList<Bill_order> selectedOrders)
        {
            // Opens the settings dialog when none exist but, unlike the other print methods, does
            // not read the settings again and always goes to the single split view.
            Bill_printSet printSet = _printSetService.GetPrintSet();
            if (printSet == null)
            {
                PrintSetPresenter.Start();
            }
            OrdersPrintPresenter.StartSplitLogisticsSingleView(selectedOrders);
        }
        /// <summary>
        /// 跳转查看快递单号信息
        /// </summary>
        public void ShowLogisticsNoCount(int sysId)
        {
            // Forwards the system id to the lazily resolved count presenter.
            LogisticsNoCountPresenter.Start(sysId);
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _orderListService.GetOrderListByIds(ids);
        }

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return _orderListService.GetLogisticsNoCountByOrderCode(orderCode);
        }


        #region 高级包裹查询设置
        /// <summary>
        /// 设置快递中转站
        /// </summary>
        public void ShowExperessTransferSet()
        {
            // Opens the transfer station settings.
            ExpressTransferSetPresenter.Start();
        }
        #region 顺丰设置
        /// <summary>
        /// 顺丰设置
        /// </summary>
        public void ShowSFSet()
        {
            // Opens the AddDzmdInfo presenter from this settings entry.
            AddDzmdInfoPresenter.Start();
        }
        #endregion
        /// <summary>
        /// 请求次数
        /// </summary>
        public void ShowWaybillCount()
        {
            // Uses the current system id, not a parameter.
            WaybillCountPresenter.Start(SysHelper.CurrSysId);
        }
        #endregion

        #region 阿尔法电子面单订单获取
        /// <summary>
        /// 批量任务订单(百世)
        /// </summary>
        /// <param name="orderIdList">订单id</param>
        public string CreateBSOrder(IList<int> orderIdList)
        {
            // Returns the print presenter's result string unchanged.
            return OrdersPrintPresenter.CreateBSOrder(orderIdList);
        }
        #endregion

        /// <summary>
        /// 获取已生成电子面单的订单，过滤未生成的订单
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public IList<Bill_order> GetLockedOrders(IList<Bill_order> orderList)
        {
           // Filtering is done entirely by the service.
           return _orderListService.GetLockedOrders(orderList);
        }

        /// <summary>
        /// 阿凡达内容配置
        /// </summary>
        public void ShowSetAlphaInfoView()
        {
            OrdersPrintPresenter.ShowAlphaSetView();
        }

        #region 天禧
        public void TMSDisCard(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> _billOrders = new List<Bill_order>();
            // Same cancel pattern: refresh the returned orders, then show the success text or the
            // error.
            string strMessage = OrdersPrintPresenter.TMSDisCard(_billOrderList, ref _billOrders);
            _orderListView.BatchEditRefresh(_billOrders);
            if (string.IsNullOrEmpty(strMessage))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(strMessage);
            }
        }

        /// <summary>
        /// 天禧快递单号获取
        /// </summary>
        public void TMSNewWaybillGet(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> _billOrders = new List<Bill_order>();
            // Errors here appear in a plain message box instead of the list view's message area.
            string strMessage = OrdersPrintPresenter.TMSNewWaybillCodeGet(_billOrderList, ref _billOrders);
            _orderListView.BatchEditRefresh(_billOrders);
            if (string.IsNullOrEmpty(strMessage))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                MessageBox.Show(strMessage);
            }
        }

        /// <summary>
        /// 天喜设置
        /// </summary>
        public void ShowTMSSetView()
        {
            OrdersPrintPresenter.ShowTMSSetView();
        }
        #endregion
        #region 面单解绑
        public void JdAlphaWaybillUnbind(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> _billOrders = new List<Bill_order>();
            // Same unbind pattern as the other cancel actions, with its own success text.
            string strMessage = OrdersPrintPresenter.JdAlphaWaybillUnbind(_billOrderList, ref _billOrders);
            _orderListView.BatchEditRefresh(_billOrders);
            if (string.IsNullOrEmpty(strMessage))
            {
                _orderListView.ShowErrorMsg("取消京东无界电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(strMessage);
            }
        }

        public void JdWaybillUnbind(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> _billOrders = new List<Bill_order>();
            // Same pattern, through the print presenter's plain unbind call.
            string strMessage = OrdersPrintPresenter.JdWaybillUnbind(_billOrderList, ref _billOrders);
            _orderListView.BatchEditRefresh(_billOrders);
            if (string.IsNullOrEmpty(strMessage))
            {
                _orderListView.ShowErrorMsg("取消京东快递电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(strMessage);
            }
        }

        public void ShowShipSorting(int sysId)
        {
            // After the sorting dialog, the ship company combo is rebuilt so its entries match.
            shipSortingPresenter.Start(sysId);
            _orderListView.InitcmbShipCompany(GetShipCompany());
        }

        public DataTable GetDistrictIdAndCompanyId()
        {
            // Returned straight from the service as a DataTable.
            return _orderListService.GetDistrictIdAndCompanyId();
        }

        public DataTable GetOrderInfo()
        {
            return _orderListService.GetOrderInfo();
        }

        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            // Updates the company of one order by its code through the service.
            _orderListService.UpdateOrderCompanyId(companyId, orderCode);
        }

        #endregion
        /// <summary>
        /// 重新查询订单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_order GetOrder(int id)
        {
            // Reloads a single order by id from the service.
            return _orderListService.GetOrder(id);
        }
        /// <summary>
        /// 打印底单
        /// </summary>
        /// <param name="order"></param>
        public void ShowPrintBottomSheetView(Bill_order order)
        {
            // The property getter wires this presenter to the view before it is initialised and
            // shown as a modal dialog.
            PrintBottomSheetView.InitialView(order);

            PrintBottomSheetView.ShowDialog();
        }
        /// <summary>
        /// 单张订单重复打印
        /// </summary>
        /// <param name="order"></param>
        public void RepeatPrint(Bill_order order)
        {
            // Reprints one order through the print presenter.
            OrdersPrintPresenter.RepeatPrint(order);
        }

        public void RepeatView(Bill_order order)
        {
            OrdersPrintPresenter.RepeatView(order);
        }

        /// <summary>
        /// 加载服务配置
        /// </summary>
        public void ShowKdnServiceView()
        {
            KdnServiceSetPresenter.Start();
        }

        /// <summary>
        /// 数据迁移
        /// </summary>
        public void ShowBackUpHistorySearchView()
        {
            // The history dialog is started, then disposed once it returns.
            BackUpOrderDataPresenter.Start();
            BackUpOrderDataPresenter.Dispose();
        }

        /// <summary>
        /// 扫码发货
        /// </summary>
        public void OnScanCodeSendItem()
        {
            // The waybill index is built before the scan dialog opens. OK or Cancel searches
            // again, any other result leaves the grid unchanged, and the sub-presenter is disposed
            // in every case.
            ExcuteUseProgessBar.Excute("创建索引", CreateLogisticsIndex, null);
            DialogResult result = BatchSendItemPresenter.StartScanCodeView();
            if (result == DialogResult.OK || result == DialogResult.Cancel)
            {
                RefreshBatchEdit();
            }
            BatchSendItemPresenter.Dispose();
        }

        /// <summary>
        /// Same shape as CreatePrintIndex: errors are logged and reported as false.
        /// </summary>
        public object CreateLogisticsIndex(params object[] parms)
        {
            try
            {
                _orderListService.CreateLogisticsIndex();
                return true;
            }
            catch (Exception e)
            {
                Log.WriteLog("创建运单号索引失败，原因：" + e);
                return false;
            }
        }

        /// <summary>
        /// 区域筛选设置
        /// </summary>
        public void ShowDistrictScreeningView()
        {
            // OK stores the province ids on the view, reloads the combo and searches again. Cancel
            // only reloads the combo, and other results change nothing. The sub-presenter is
            // disposed afterwards.
            DialogResult dialogResult = DistrictScreeningPresenter.Start();
            if (dialogResult == DialogResult.OK)
            {
                _orderListView._dicProvinceId = DistrictScreeningPresenter.GetProvinceId();
                _orderListView.InitcmbDistrictScreening(DistrictScreeningPresenter.GetAllDistrictScreening());
                _orderListView.SearchData();
            }
            else if (dialogResult == DialogResult.Cancel)
            {
                _orderListView.InitcmbDistrictScreening(DistrictScreeningPresenter.GetAllDistrictScreening());
            }
            DistrictScreeningPresenter.Dispose();
        }

        public Bill_districtScreening GetDistrictScreening(int id)
        {
            // Reads a single screening entry by id through the screening presenter.
            return DistrictScreeningPresenter.GetDistrictScreening(id);
        }

        public IList<Bill_orderProduct> GetProductByOrderCode(string OrderCode)
        {
            return _orderListService.GetProductByOrderCode(OrderCode);
        }

        public void SplitOrderShow(IList<Bill_orderProduct> list)
        {
            // Uses the injected split presenter, not a lazily resolved one.
            _BearkOrderSplit.Start(list);
        }

        /// <summary>
        /// 设置偏远地区
        /// </summary>
        public void OnSetRemoteArea()
        {
            // OK or Cancel reloads the remote areas on the view; any other result leaves them
            // unchanged. The sub-presenter is disposed afterwards.
            DialogResult result = RemoteAreaSetPresenter.Start();
            if (result == DialogResult.OK || result == DialogResult.Cancel)
            {
                _orderListView.InitRemoteArea();
            }
            RemoteAreaSetPresenter.Dispose();
        }

        /// <summary>
        /// 获取偏远地区
        /// </summary>
        public IList<Bill_remoteArea> OnGetRemoteArea()
        {
            return RemoteAreaSetPresenter.GetRemoteAreaList();
        }
        /// <summary>
        /// 获取特殊地址
        /// </summary>
        public string OnGetSpecialAddress()
        {
            // Returns an empty string when no special address entry exists.
            string address = string.Empty;
            Bill_remoteArea Remotearea = RemoteAreaSetPresenter.GetSpecialAddress();
            if (Remotearea != null)
            {
                address = Remotearea.SpecialAddress;
            }
            return address;
        }

        public bool GetOrderListDecrypt(Bill_order order, ref string ErrorMsg)
        {
            // Decryption and its error text are handled entirely by the print presenter.
            return OrdersPrintPresenter.GetOneOrderDecrypt(order, ref ErrorMsg);
        }

        public bool UpdateReceiverMsg(ref Bill_order order, string oldReceiverMobile, string oldReceiverPhone, ref string ErrorMsg)
        {


            try
            {
                bool isChangeOk = true;
                // A number containing '*' is treated as masked and left alone. Only clear numbers
                // that changed, or that had no previous value, are processed.
                if (!string.IsNullOrEmpty(order.Receivermobile) && !order.Receivermobile.Contains("*"))
                {
                    if ((!string.IsNullOrEmpty(oldReceiverMobile) && oldReceiverMobile != order.Receivermobile)
                        || (string.IsNullOrEmpty(oldReceiverMobile)))
                    {
                        // Only orders in state 1 get a new masked value from the service; an empty
                        // response keeps the existing DesenMobile.
                        if (order.State == 1)//如果是待发货订单直接修改
                        {
                            string desenMobile = _orderListService.GetDesenMobile(order.Receivermobile, order.Shopid);
                            if (!string.IsNullOrEmpty(desenMobile))
                            {
                                order.DesenMobile = desenMobile;
                            }
                        }
                        else
                        {
                            // Any other state marks the whole change as rejected.
                            isChangeOk = false;
                        }
                    }
                }

                // The same rules apply to the phone number, which stores its result in
                // DesenTelephone.
                if (!string.IsNullOrEmpty(order.Receiverphone) && !order.Receiverphone.Contains("*"))
                {
                    if ((!string.IsNullOrEmpty(oldReceiverPhone) && oldReceiverPhone != order.Receiverphone)
                           || (string.IsNullOrEmpty(oldReceiverPhone)))
                    {
                        if (order.State == 1)//如果是待发货订单需要调用接口修改
                        {
                            string desenMobile = _orderListService.GetDesenMobile(order.Receiverphone, order.Shopid);
                            if (!string.IsNullOrEmpty(desenMobile))
                            {
                                order.DesenTelephone = desenMobile;
                            }
                        }
                        else
                        {
                            isChangeOk = false;
                        }
                    }
                }

                // A rejection restores both old numbers, even if only one of them changed.
                // Example: a state 2 order with a changed mobile and an unchanged phone gets both
                // reset, the error text set and false returned.
                if (!isChangeOk)
                {
                    order.Receivermobile = oldReceiverMobile;
                    order.Receiverphone = oldReceiverPhone;
                    ErrorMsg = "只允许更新待发货订单的手机信息";
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                // Exceptions, such as those from the service call, are logged and returned through
                // ErrorMsg.
                ErrorMsg = e.Message.ToString();
                Log.WriteLog("调用手机加密接口，更新手机密文报错，原因："+e);
                return false;
            }
        }

        public void ShowPrintInfo(int sysId)
        {
            // Resolved lazily through the private printInfoPresenter property on first use.
            printInfoPresenter.Start(sysId);
        }
    }
}
