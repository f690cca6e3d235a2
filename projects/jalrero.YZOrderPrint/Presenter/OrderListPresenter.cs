/*
 * Drives the order list screen: it builds the combined list-and-detail view, fills its filter
 * combo boxes, runs order searches, and passes user actions either to the order list service or to
 * one of many feature presenters. Before a normal search, orders that share receiver name, mobile
 * and address can be grouped so they are handled as merged orders. Feature presenters are created
 * on first use through ObjectGetter.GetPresenter and kept in fields; the batch-edit, delete and
 * settings handlers start one, refresh the grid from its result, then dispose it. Start must run
 * before the other handlers, because only the View getter sets _orderListView and almost every
 * handler writes to that view. Deleting removed orders, searching and checking refund status run
 * through ExcuteUseProgessBar, whose callbacks get their inputs as a params object array.
 */
using System;
using System.Web;
using System.Linq;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using jalrero.DbEntity;
using jalrero.YZOrderPrint.Common;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.DbEntity.Enum;
using jalrero.YZOrderPrint.DbEntity.ViewEntity;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.IView;
using jalrero.YZOrderPrint.View;
using jalrero.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.SmsTmp.View.Common;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Jalrero.OrderCommon.DzmdInfo;
using System.Drawing.Printing;
using IPrintSetPresenter = jalrero.YZOrderPrint.IPresenter.IPrintSetPresenter;
using IInvoiceTemplateManagePresenter = Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter;

namespace jalrero.YZOrderPrint.Presenter
{
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        #region 字段

        /// <summary>
        /// The three services given to the constructor are the only collaborators not created
        /// lazily; everything else is built on first use.
        /// </summary>
        private readonly IOrderListService _orderListService;
        private readonly IPrintSetService _printSetService;
        private readonly IColumnShowsSetService _columnShowsSetService;
        private static readonly object _lockobj = new object();
        /// <summary>
        /// The View getter creates _orderListAndDetailView and Dispose clears it. _orderListView is
        /// the inner list view taken from it on every View access, and it stays null until that
        /// first access.
        /// </summary>
        private OrderListAndDetailView _orderListAndDetailView;
        private OrderListView _orderListView;
        private IList<string> _orderCodeList;
        /// <summary>
        /// Only SettingLocationCity writes this field. The city and district lookups read it, so
        /// they return data for whatever system id was last set there.
        /// </summary>
        private int _sysId;
        private static readonly object _object = new object();//线程锁

        private bool _isWait;
        private int _waitCount;
        private bool _isStop;
        private bool _isRunNow;

        /// <summary>
        /// Each presenter field below stays null until its property is first read. After that the
        /// same instance is reused for the life of this presenter.
        /// </summary>
        private IBatchDeleteOrderPresenter _batchDeleteOrderPresenter; //批量删除订单
        private IBatchEditPrintInfoPresenter _batchEditPrintInfoPresenter;//批量修改打印信息
        private IBuyerMessagePresenter _buyerMessagePresenter;//买家留言
        private IBatchEditSalerInfoPresenter _batchEditSalerInfoPresenter;//批量修改卖家信息
        private IBatchEditSellerNotePresenter _batchEditSellerNotePresenter;//批量修改卖家备注
        private IBatchSendItemPresenter _batchSendItemPresenter;//批量发货提醒
        private IBatchTradeRatePresenter _batchTradeRatePresenter;//批量评价提醒
        private IDownloadOfOrderDetailPresenter _downloadOfOrderDetailPresenter;//下载订单
        private IExportOrderPresenter _exportOrderPresenter;//批量导出订单
        private IPrintSetPresenter _printSetPresenter;//打印机设置
        private IBillOfLoadingPresenter _billOfLoadingPresenter;//运单装车单
        private IBillOrderSortSettingPresenter _billOrderSortSettingPresenter;//订单排序设置
        private IDistrictScreeningPresenter _districtScreeningPresenter;//筛选区域设置
        private IWayBillCodeSharePresenter _wayBillCodeSharePresenter;//电子面单账号共享
        private IKdnServiceSetPresenter _KdnServiceSetPresenter;//快递鸟增加服务设置
        private IWaybillCountPresenter _waybillCountPresenter;//电子面单订购
        private IAddDzmdInfoPresenter _addDzmdInfoPresenter;//电子面单添加顺丰信息
        private IExpressTransferSetPresenter _expressTransferSetPresenter;//快递中转设置
        private ShowLogisticsNoRecordView _showLogisticsNoRecordView;
        private ILogisticsNoCountPresenter _logisticsNoCountPresenter;//电子面单订购查询
        private IShipTemplateManagePresenter _shipTemplateManagePresenter;//物流公司模板
        private IDefaultProvincePresenter _defaultProvincePresenter;//默认发件省份
        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;//发货单模板设置
        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;//七天电子面单模板
        private IModifyKdInfoPresenter _modifyKdInfoPresenter;//修改快递信息
        private ITooltipTextPresenter _tooltipTextPresenter;//查询时订单数量过多的提醒
        private IPreferentialPresenter _preferentialPresenter;//优惠活动展示
        private IOrdersPrintPresenter _ordersPrintPresenter;//打印Presenter
        private IColumnShowsSetPresenter _ColumnShowsSetPresenter;//栏目显示设置
        private IManageShortTitlePresenter _ManageShortTitlePresenter;//简称管理
        private IManageDeleveryPresenter _manageDeleveryPresenter;//快递管理
        private IBatchDeleteOrderListPresenter _batchDeleteOrderListPresenter; //批量删除订单列表

        #endregion

        #region 构造函数

        /// <summary>
        /// Only stores the services. No view or feature presenter exists until Start or a property
        /// getter needs it.
        /// </summary>
        public OrderListPresenter(IOrderListService orderListService, IPrintSetService printSetService,IColumnShowsSetService columnShowsSetService)
        {
            _orderListService = orderListService;
            _printSetService = printSetService;
            _columnShowsSetService = columnShowsSetService;
        }

        #endregion

        #region 属性

        /// <summary>
        /// Every presenter property follows the same pattern. The ?? operator returns the cached
        /// field, or else asks ObjectGetter.GetPresenter for an instance and stores it. Later reads
        /// therefore return the same object, even after some handler below has called Dispose on
        /// it.
        /// </summary>
        public IDistrictScreeningPresenter DistrictScreeningPresenter
        {
            get { return _districtScreeningPresenter ?? (_districtScreeningPresenter = ObjectGetter.GetPresenter<IDistrictScreeningPresenter>()); }
        }

        public IWayBillCodeSharePresenter WayBillCodeSharePresenter
        {
            get { return _wayBillCodeSharePresenter ?? (_wayBillCodeSharePresenter = ObjectGetter.GetPresenter<IWayBillCodeSharePresenter>()); }
        }

        public IKdnServiceSetPresenter KdnServiceSetPresenter
        {
            get { return _KdnServiceSetPresenter ?? (_KdnServiceSetPresenter = ObjectGetter.GetPresenter<IKdnServiceSetPresenter>()); }
        }

        /// <summary>
        /// This one is private and has a setter, so code here could replace the cached instance.
        /// ShowWaybillCount is the only reader shown.
        /// </summary>
        private IWaybillCountPresenter WaybillCountPresenter
        {
            get { return _waybillCountPresenter ?? (_waybillCountPresenter = ObjectGetter.GetPresenter<IWaybillCountPresenter>()); }
            set { _waybillCountPresenter = value; }
        }

        public IAddDzmdInfoPresenter AddDzmdInfoPresenter
        {
            get { return _addDzmdInfoPresenter ?? (_addDzmdInfoPresenter = ObjectGetter.GetPresenter<IAddDzmdInfoPresenter>()); }
        }

        public IExpressTransferSetPresenter ExpressTransferSetPresenter
        {
            get { return _expressTransferSetPresenter ?? (_expressTransferSetPresenter = ObjectGetter.GetPresenter<IExpressTransferSetPresenter>()); }
        }

        /// <summary>
        /// Unlike the presenters, this view is constructed directly. GetNewDzmdCode reuses this
        /// single instance for every message it shows.
        /// </summary>
        public ShowLogisticsNoRecordView ShowLogisticsNoRecordView
        {
            get
            {
                return _showLogisticsNoRecordView ?? (_showLogisticsNoRecordView = new ShowLogisticsNoRecordView());
            }
            set { _showLogisticsNoRecordView = value; }
        }

        /// <summary>
        /// The getter creates the outer view and links it to this presenter only once, but the
        /// lines after the null check run on every read.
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
                // Runs on every access, not only when the view is created. Each read fetches the
                // inner list view again and links it back to this presenter, which keeps
                // _orderListView in step with the current outer view.
                _orderListView = _orderListAndDetailView.GetOrderListView();
                _orderListView.OrderListPresenter = this;
                return _orderListAndDetailView;
            }
        }

        /// <summary>
        /// Private lazy presenter; ShowLogisticsNoCount is its reader.
        /// </summary>
        private ILogisticsNoCountPresenter LogisticsNoCountPresenter
        {
            get
            {
                return _logisticsNoCountPresenter ??
                       (_logisticsNoCountPresenter = ObjectGetter.GetPresenter<ILogisticsNoCountPresenter>());
            }
            set { _logisticsNoCountPresenter = value; }
        }

        public IBatchEditPrintInfoPresenter BatchEditPrintInfoPresenter
        {
            get { return _batchEditPrintInfoPresenter ?? (_batchEditPrintInfoPresenter = ObjectGetter.GetPresenter<IBatchEditPrintInfoPresenter>()); }
        }

        public IBuyerMessagePresenter BuyerMessagePresenter
        {
            get { return _buyerMessagePresenter ?? (_buyerMessagePresenter = ObjectGetter.GetPresenter<IBuyerMessagePresenter>()); }
        }

        /// <summary>
        /// Starts the buyer message presenter only. Nothing is refreshed or disposed afterwards,
        /// unlike the batch-edit handlers.
        /// </summary>
        public void showBuyerMessage()
        {
            this.BuyerMessagePresenter.Start();
        }

        public IBatchEditSalerInfoPresenter BatchEditSalerInfoPresenter
        {
            get { return _batchEditSalerInfoPresenter ?? (_batchEditSalerInfoPresenter = ObjectGetter.GetPresenter<IBatchEditSalerInfoPresenter>()); }
        }

        public IBatchEditSellerNotePresenter BatchEditSellerNotePresenter
        {
            get { return _batchEditSellerNotePresenter ?? (_batchEditSellerNotePresenter = ObjectGetter.GetPresenter<IBatchEditSellerNotePresenter>()); }
        }

        public IBatchDeleteOrderPresenter BatchDeleteOrderPresenter
        {
            get { return _batchDeleteOrderPresenter ?? (_batchDeleteOrderPresenter = ObjectGetter.GetPresenter<IBatchDeleteOrderPresenter>()); }
        }

        public IExportOrderPresenter ExportOrderPresenter
        {
            get { return _exportOrderPresenter ?? (_exportOrderPresenter = ObjectGetter.GetPresenter<IExportOrderPresenter>()); }
        }

        public IBatchSendItemPresenter BatchSendItemPresenter
        {
            get { return _batchSendItemPresenter ?? (_batchSendItemPresenter = ObjectGetter.GetPresenter<IBatchSendItemPresenter>()); }
        }

        public IBatchTradeRatePresenter BatchTradeRatePresenter
        {
            get { return _batchTradeRatePresenter ?? (_batchTradeRatePresenter = ObjectGetter.GetPresenter<IBatchTradeRatePresenter>()); }
        }

        public IPrintSetPresenter PrintSetPresenter
        {
            get { return _printSetPresenter ?? (_printSetPresenter = ObjectGetter.GetPresenter<IPrintSetPresenter>()); }
        }

        public IBillOfLoadingPresenter BillOfLoadingPresenter
        {
            get { return _billOfLoadingPresenter ?? (_billOfLoadingPresenter = ObjectGetter.GetPresenter<IBillOfLoadingPresenter>()); }
        }

        public IShipTemplateManagePresenter ShipTemplateManagePresenter
        {
            get { return _shipTemplateManagePresenter ?? (_shipTemplateManagePresenter = ObjectGetter.GetPresenter<IShipTemplateManagePresenter>()); }
            set { _shipTemplateManagePresenter = value; }
        }

        public IDefaultProvincePresenter DefaultProvincePresenter
        {
            get { return _defaultProvincePresenter ?? (_defaultProvincePresenter = ObjectGetter.GetPresenter<IDefaultProvincePresenter>()); }
            set { _defaultProvincePresenter = value; }
        }

        public IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter
        {
            get { return _invoiceTemplateManagePresenter ?? (_invoiceTemplateManagePresenter = ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>()); }
        }

        public IDzmdShipTemplatePresenter DzmdShipTemplatePresenter
        {
            get { return _dzmdShipTemplatePresenter ?? (_dzmdShipTemplatePresenter = ObjectGetter.GetPresenter<IDzmdShipTemplatePresenter>()); }
            set { _dzmdShipTemplatePresenter = value; }
        }

        public IDownloadOfOrderDetailPresenter DownloadOfOrderDetailPresenter
        {
            get { return _downloadOfOrderDetailPresenter ?? (_downloadOfOrderDetailPresenter = ObjectGetter.GetPresenter<IDownloadOfOrderDetailPresenter>()); }
        }

        public IModifyKdInfoPresenter ModifyKdInfoPresenter
        {
            get { return _modifyKdInfoPresenter ?? (_modifyKdInfoPresenter = ObjectGetter.GetPresenter<IModifyKdInfoPresenter>()); }
        }

        public ITooltipTextPresenter TooltipTextPresenter
        {
            get { return _tooltipTextPresenter ?? (_tooltipTextPresenter = ObjectGetter.GetPresenter<ITooltipTextPresenter>()); }
        }

        public IBillOrderSortSettingPresenter BillOrderSortSettingPresenter
        {
            get { return _billOrderSortSettingPresenter ?? (_billOrderSortSettingPresenter = ObjectGetter.GetPresenter<IBillOrderSortSettingPresenter>()); }
        }

        public IPreferentialPresenter PreferentialPresenter
        {
            get { return _preferentialPresenter ?? (_preferentialPresenter = ObjectGetter.GetPresenter<IPreferentialPresenter>()); }
        }

        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            get { return _ordersPrintPresenter ?? (_ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>()); }
        }

        #endregion

        #region IPresenter 成员

        /// <summary>
        /// Each combo gets a fresh list, either from the service or from the builders in the
        /// data-loading region. All of them are filled before the default search runs.
        /// </summary>
        public void Start()
        {
            // Runs before the view exists, so the deletion of orders already removed online has
            // finished before any data is loaded.
            DeleteOrder();

            // This is the first read of View. It creates the view and sets _orderListView, which
            // every line below depends on.
            View.ShowView();

            //初始化查询区域种类
            _orderListView.InitcmbDistrictScreening(DistrictScreeningPresenter.GetAllDistrictScreening());
            //初始化店铺
            _orderListView.InitcmbShop(_orderListService.GetShop());
            //初始化订单状态种类
            _orderListView.InitcmbOrderState(GetOrderStates());
            //初始化排列方式种类
            _orderListView.InitcmbSorting();
            //初始化合并打印方式
            _orderListView.InitcmbUnite();
            //初始化查询条件种类
            _orderListView.InitcmbSearchCondition();
            //初始化物流公司
            _orderListView.InitcmbExpressCompany(_orderListService.GetAllExpressCompany());
            //初始化打印状态
            _orderListView.InitcmbPrintState(GetAllPrintState());
            //初始化下单时间
            _orderListView.InitcmbOrderTime(GetAllOrderDayList());
            //初始化评价图片
            _orderListView.InitcmbEvolateImage();

            //查询所有店铺的订单数据，按照更新时间排序
            OrderListSearchConditionEntity searchEntity = new OrderListSearchConditionEntity();
            // The defaults line up with entries built in this class. orderState 0 is 待发货订单 in
            // GetOrderStates, printState -1 is 全部打印状态 in GetAllPrintState, and orderTimeValue -1
            // is 所有下单时间 in GetAllOrderDayList. unite -1 is the value SearchColumnsAndData treats
            // as not chosen.
            searchEntity.shopId = 0;
            searchEntity.orderState = 0;//待发货订单状态
            searchEntity.printState = -1;
            searchEntity.keyWord = "";
            searchEntity.orderTimeValue = -1;
            searchEntity.sortingStyle = 0;
            searchEntity.unite = -1;
            searchEntity.combinationSort="0";
            // The search runs only after every combo has been filled, and the grid is sorted by
            // shop afterwards.
            _orderListView.SearchData(searchEntity);
            _orderListView.sortingByShop();

            _orderListView.ShowTooltip();
            _orderListView.OnStartPreferetialView(20);

            // Links the list view to this presenter again after the search. The View getter has
            // already done this once.
            _orderListView.OrderListPresenter = this;
        }

        /// <summary>
        /// Safe to call more than once, since the field is checked and then cleared.
        /// </summary>
        public void Dispose()
        {
            if (_orderListAndDetailView != null)
            {
                // Detaches the control from its container before disposing it. Clearing the field
                // makes the next View read build a fresh view.
                _orderListAndDetailView.Parent = null;
                _orderListAndDetailView.Dispose();
                _orderListAndDetailView = null;
            }
        }

        #endregion

        #region IOrderListPresenter 成员

        //删除网店订单中的网店已经删除的订单
        private void DeleteOrder()
        {
            // Runs the overload below behind a progress bar with that caption. Its true result is
            // ignored.
            ExcuteUseProgessBar.Excute("删除已删除网店订单", DeleteOrder, null);
        }

        /// <summary>
        /// Callback shape required by ExcuteUseProgessBar.Excute; the parameters are unused.
        /// </summary>
        private object DeleteOrder(params object[] parms)
        {
            _orderListService.DelOrder();
            return true;
        }

        /// <summary>
        /// 根据ID获取订单信息和订单商品详情
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public void LoadOrderDetails(int orderId)
        {
            //根据订单Id，获取订单信息和订单详情
            OrderAndProductDetailEntity entity = _orderListService.GetOrderDetailInfoByOrderId(orderId);
            // The service result goes straight to the view without a null check.
            _orderListView.LoadOrderAndProductDetails(entity);
        }

        /// <summary>
        /// 添加订单备注
        /// </summary>
        /// <returns></returns>
        public bool SaveOrderDetail(Bill_order billOrder)
        {
            // The entity returned by the service replaces the argument, so the remark compared
            // below is the saved one.
            billOrder = _orderListService.SaveOrderDetail(billOrder);
            // When the previously loaded order has the same remark, the method returns true
            // without uploading. With no previous entity, or with a changed remark, the remark is
            // uploaded and that result is returned. Example: loaded remark A, saved A gives true
            // with no upload; saved B calls UploadRemark.
            if (_orderListView.getPreOrderEntity() != null)
            {
                if (_orderListView.getPreOrderEntity().billOrder.Orderremark == billOrder.Orderremark)
                {
                    return true;
                }
            }
            return this.BatchEditSellerNotePresenter.UploadRemark(billOrder);
        }

        /// <summary>
        /// 获取全部店铺名称
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetAllShopWithImage()
        {
            // The same service call also feeds the shop combo in Start and in DownloadOrder.
            return _orderListService.GetShop();
        }

        /// <summary>
        /// 获取全部店铺名称
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetAllShop()
        {
            return _orderListService.GetAllShop();
        }

        /// <summary>
        /// 保存订单商品简称
        /// </summary>
        /// <returns></returns>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _orderListService.SaveProductShortName(orderProductShrtName);
        }

        /// <summary>
        /// 新增或更新订单商品
        /// </summary>
        /// <returns></returns>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            _orderListService.SaveProductDetail(product);
        }

        /// <summary>
        /// 动态加载列，同步查询数据
        /// </summary>
        /// <param name="searchEntity"></param>
        public void SearchColumnsAndData(OrderListSearchConditionEntity searchEntity)
        {
            // The merge step may populate the unite view and may decide the final data. Otherwise
            // the normal column-and-data query replaces its result.
            Dictionary<string, string> dicUnite = new Dictionary<string, string>();
            //根据合并订单、栏目设置及查询条件，动态查询列列表、订单列表
            OrderGridColumnAndDataEntity entity = new OrderGridColumnAndDataEntity();
            //是否合并为YZUnite 
            bool bUnite = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "YZUnite", "YZIsUnite", ""));
            // The merge step runs when unite is 1, or when unite is -1 or 0 and the YZIsUnite user
            // config is false. Example: unite -1 with YZIsUnite false enters this block; unite -1
            // with YZIsUnite true goes straight to the normal search; unite 2 always skips it.
            if (searchEntity.unite == 1 || ((searchEntity.unite == -1 || (searchEntity.unite == 0)) && (!bUnite)))
            {
                // Fetches merge candidates for the chosen shop behind a progress bar. The result
                // replaces the empty entity created above.
                entity = ExcuteUseProgessBar.Excute("分拣合并订单", SearchUniteBillOrderList, searchEntity.shopId) as OrderGridColumnAndDataEntity;
                IList<Bill_order> uniteOrderList = entity.billOrderList;
                // Grouping happens only when at least two candidate orders come back. With zero or
                // one, entity.Unite stays false and the normal search below replaces this entity.
                if (uniteOrderList != null && uniteOrderList.Count > 1)
                {
                    // The prompt appears only when unite was left unset (-1) and the YZUniteShow
                    // config is false. Answering OK turns merged display on.
                    if (searchEntity.unite == -1)
                    {
                        //合并一次提醒  true 表示一次提醒
                        bool isOnce = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "YZUniteShow", "YZUniteShow", ""));
                        if (!isOnce)
                        {
                            if (ShowUniteMessage(DataConvert.ToString("待发货订单中存在可合并订单，是否优先处理？"), true) == DialogResult.OK)
                            {
                                entity.Unite = true;
                            }
                        }
                    }
                    // Groups the candidates by receiver and passes the groups to the view together
                    // with the merge flag, even when the prompt was declined.
                    dicUnite = GetUniteBillorderList(uniteOrderList);
                    entity.dicUnite = dicUnite;
                    _orderListView.SetUniteView(entity.dicUnite, entity.Unite);
                }
            }
            // An explicit unite of 1 forces merged display, so the merge-candidate entity is the
            // one that gets shown.
            if (searchEntity.unite == 1)
            {
                entity.Unite = true;
            }
            // In every other case the merge result is dropped and the normal query runs. Example:
            // unite 0 with YZIsUnite false loads candidates and sets the unite view, but Unite is
            // still false, so this query replaces the entity.
            if (!entity.Unite && searchEntity.unite != 1)
            {
                entity = ExcuteUseProgessBar.Excute("查询", SearchColumnsAndData, searchEntity) as OrderGridColumnAndDataEntity;
            }
            // Columns and rows both come from whichever entity survived the steps above.
            _orderListView.LoadOrderListGridColumns(entity.billGridColumnList, entity.billColumnList);
            _orderListView.LoadOrderListGridData(entity.billOrderList);
        }

        /// <summary>
        /// parms[0] must be the OrderListSearchConditionEntity passed to Excute; anything else
        /// becomes null through the as cast.
        /// </summary>
        private object SearchColumnsAndData(params object[] parms)
        {
            OrderListSearchConditionEntity searchEntity = parms[0] as OrderListSearchConditionEntity;
            OrderGridColumnAndDataEntity entity = _orderListService.GetOrderListColumnAndData(searchEntity);
            return entity;
        }

        /// <summary>
        /// parms[0] is the shop id, converted with DataConvert.ToInt.
        /// </summary>
        private object SearchUniteBillOrderList(params object[] parms)
        {
            OrderGridColumnAndDataEntity entity = _orderListService.GetUniteBillorderList(DataConvert.ToInt(parms[0]));
            return entity;
        }

        /// <summary>
        /// Both counts are written by the service through ref. TooltipViewShow takes the same pair.
        /// </summary>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            _orderListService.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        /// <summary>
        /// 设置采购城市
        /// </summary>
        public void SettingLocationCity(int sysId)
        {
            //暂定 sysId 为 1；
            sysId = 1;
            // After this line _sysId always holds the replaced value, and GetAllCityByProvinceId
            // and GetAllDistrictByCityId use it for every later lookup.
            _sysId = sysId;
            DistinctSettingView view = new DistinctSettingView();
            view.OrderListPresenter = this;
            //初始化省份
            view.LoadProvince(_orderListService.GetProvince(sysId));
            // The dialog is modal. Only an OK result passes the chosen city or district to the
            // list view.
            DialogResult result = view.ShowDialog();
            if (result == DialogResult.OK)
            {
                //取选中的城市或地区
                _orderListView.SettingDistinct(view._locationCity, view._distinctId);
                view.Close();
            }
        }

        /// <summary>
        /// 根据省份id获取该省份的所有城市
        /// </summary>
        /// <param name="provinceId"></param>
        /// <returns></returns>
        public IList<Bean> GetAllCityByProvinceId(int provinceId)
        {
            return _orderListService.GetAllCityByProvinceId(_sysId, provinceId);
        }

        /// <summary>
        /// 根据城市id获取该城市下的所有城区
        /// </summary>
        /// <param name="cityId"></param>
        /// <returns></returns>
        public IList<Bean> GetAllDistrictByCityId(int cityId)
        {
            return _orderListService.GetAllDistrictByCityId(_sysId, cityId);
        }

        /// <summary>
        /// Opens the address stored in system config in the default browser. A missing or empty
        /// value opens nothing.
        /// </summary>
        public void FollowLogistisc()
        {
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "LogisticsFollowing", "");
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        /// <summary>
        /// 高级查询
        /// </summary>
        /// <returns></returns>
        public void ShowHighSearchView()
        {
            // Every combo is filled before the modal dialog opens. The shop combo uses the
            // image-bearing shop list.
            HighSearchView view = new HighSearchView();
            view.InitcmbShop(GetAllShopWithImage());     //初始化店铺
            view.InitcmbOrderState(GetHighSearchOrderStates());//初始化订单状态种类
            // The three-entry list from GetPrintState feeds three separate combos, and each combo
            // gets its own new list.
            view.InitcmbExpressPrintState(GetPrintState()); //初始化快递单打印状态
            view.InitcmbSendPrintState(GetPrintState());   //初始化发货单打印状态
            view.InitcmbBillOfLoading(GetPrintState());//初始化运单装车单
            view.InitcmbPayType(GetAllPayType());//初始化付款方式
            view.InitcmbRefundState(GetAllRefundSate());//初始化退款状态
            view.InitcmbOrderTime(GetAllDayList());//初始化下单时间
            view.InitcmbPayTime(GetAllDayList());//初始化付款时间
            view.InitcmbSendGoodsTime(GetAllDayList());//初始化发货时间
            view.InitCmbPrintTime();//初始化打印时间
            DialogResult result = view.ShowDialog();
            if (result == DialogResult.OK)
            {
                //得到查询条件
                OrderListHighSearchConditionEntity condition = view.GetAllCondition();
                //保存默认省份设置
                if (!string.IsNullOrEmpty(condition.Province))
                {
                    // Moves the chosen provinces to the end of the YZDefaultProvince user setting.
                    // Each non-empty name is removed from the stored string by plain substring
                    // replacement, leftover separator pairs are collapsed, and the selection is
                    // appended after a semicolon. Example: stored ;A,B with selection A becomes
                    // ;,B, then ;B, and is saved as ;B;A.
                    string strUserConfig = ToolServer.ConfigData.GetUserConfig("AppConfig", "YZDefaultProvince", "YZDefaultProvince", "");
                    foreach (string str in condition.Province.Split(','))
                    {
                        if (!string.IsNullOrEmpty(str))
                        {
                            strUserConfig = strUserConfig.Replace(str, "");
                            // Each replacement runs once per removed name and only tidies the
                            // separator pairs listed.
                            strUserConfig = strUserConfig.Replace(",,", ",");
                            strUserConfig = strUserConfig.Replace(";,", ";");
                            strUserConfig = strUserConfig.Replace(";;", ";");
                        }
                    }
                    strUserConfig = strUserConfig +";"+ condition.Province;
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "YZDefaultProvince", "YZDefaultProvince", strUserConfig);
                }
                // Only the rows are replaced; the grid keeps the columns it already has.
                IList<Bill_order> orders = _orderListService.GetOrderListColumnAndDataByHighCondition(condition);//高级查询
                _orderListView.LoadOrderListGridData(orders);
                view.Close();
            }
        }

        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _orderListService.GetOrdersByPageCondition(printTime, printIndex);
        }

        /// <summary>
        /// Adds one entry for each order returned by GetOrdersByState that has a print batch time.
        /// Repeated times are not merged, so three orders sharing one time give three identical
        /// entries. A null or empty result gives an empty list.
        /// </summary>
        public IList<Bean> GetPrintBatchTimes()
        {
            IList<Bean> batchTimes = new List<Bean>();
            IList<Bill_order> orders = _orderListService.GetOrdersByState();
            if (orders != null && orders.Count > 0)
            {
                foreach (Bill_order order in orders)
                {
                    if (!string.IsNullOrEmpty(order.PrintBatchTime))
                    {
                        Bean bean = new Bean();
                        bean.Name = order.PrintBatchTime + " 已打印";
                        bean.Value = order.PrintBatchTime;
                        batchTimes.Add(bean);
                    }
                }
            }
            return batchTimes;
        }

        /// <summary>
        /// Lets the user pick a print batch and an index, then loads the matching orders into the
        /// grid.
        /// </summary>
        public void MissedOrderSearchView()
        {
            MissedOrderView view = new MissedOrderView();
            view.InitalView(GetPrintBatchTimes());
            DialogResult result = view.ShowDialog();
            if (result == DialogResult.OK)
            {
                string printTime = string.Empty;
                string printIndex = string.Empty;
                OrderMissedViewEntity entity = view.GetAllCondition();
                if (entity != null)
                {
                    // A print index that holds both a comma and a dash makes the method return
                    // with nothing loaded and the dialog left open. Example: 1,3 or 2-5 pass;
                    // 1,3-5 returns here.
                    if (entity.printIndex.Contains(",") && entity.printIndex.Contains("-"))
                    {
                        return;
                    }
                    printTime = entity.printTime;
                    printIndex = entity.printIndex;
                }
                // With a null condition entity both values stay empty strings, and the query still
                // runs.
                IList<Bill_order> orders = _orderListService.GetOrdersByPageCondition(printTime, printIndex);
                _orderListView.LoadOrderListGridData(orders);
                view.Close();
            }
        }

        /// <summary>
        /// The ids are set on the cached export presenter before it starts, so they stay on that
        /// instance until the next export.
        /// </summary>
        public void ShowExportView(IList<int> exportOrderIdList)
        {
            ExportOrderPresenter.ExportOrderIdList = exportOrderIdList;
            ExportOrderPresenter.Start();
        }

        #region 数据加载

        /// <summary>
        /// Names come from OrderStateGetter and values from casting OrderStateEnum members, with a
        /// -1 entry for all states placed first. Only that first entry is hard-coded.
        /// </summary>
        private IList<Bean> GetHighSearchOrderStates()
        {
            IList<Bean> orderStates = new List<Bean>();

            //全部订单
            Bean bean = new Bean();
            bean.Name = "全部订单状态";
            bean.Value = "-1";
            orderStates.Add(bean);

            //待发货
            bean = new Bean();
            bean.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WaitingSend);
            bean.Value = ((int)OrderStateEnum.WaitingSend).ToString();
            orderStates.Add(bean);

            //待付款
            bean = new Bean();
            bean.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WaitPay);
            bean.Value = ((int)OrderStateEnum.WaitPay).ToString();
            orderStates.Add(bean);

            //已发货
            bean = new Bean();
            bean.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.SendOut);
            bean.Value = ((int)OrderStateEnum.SendOut).ToString();
            orderStates.Add(bean);

            //退款中
            bean = new Bean();
            bean.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Refunding);
            bean.Value = ((int)OrderStateEnum.Refunding).ToString();
            orderStates.Add(bean);

            //交易成功
            bean = new Bean();
            bean.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.TradeSuccess);
            bean.Value = ((int)OrderStateEnum.TradeSuccess).ToString();
            orderStates.Add(bean);

            //已作废
            bean = new Bean();
            bean.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Abandon);
            bean.Value = ((int)OrderStateEnum.Abandon).ToString();
            orderStates.Add(bean);

            return orderStates;
        }

        /// <summary>
        /// Values -1 to 5 are hard-coded with fixed labels, in the same order as the high-search
        /// list. Start's default orderState 0 selects 待发货订单.
        /// </summary>
        private IList<Bean> GetOrderStates()
        {
            IList<Bean> orderStates = new List<Bean>();

            //全部订单
            Bean bean = new Bean();
            bean.Name = "所有订单";
            bean.Value = "-1";
            orderStates.Add(bean);

            //待发货
            bean = new Bean();
            bean.Name = "待发货订单";
            bean.Value = "0";
            orderStates.Add(bean);

            //待付款
            bean = new Bean();
            bean.Name = "待付款订单";
            bean.Value = "1";
            orderStates.Add(bean);

            //已发货
            bean = new Bean();
            bean.Name = "已发货订单";
            bean.Value = "2";
            orderStates.Add(bean);

            //退款中
            bean = new Bean();
            bean.Name = "退款中订单";
            bean.Value = "3";
            orderStates.Add(bean);

            //交易成功
            bean = new Bean();
            bean.Name = "交易成功";
            bean.Value = "4";
            orderStates.Add(bean);

            //已作废
            bean = new Bean();
            bean.Name = "已作废订单";
            bean.Value = "5";
            orderStates.Add(bean);

            return orderStates;
        }
        
        /// <summary>
        /// Three entries from PrintStateEnum (All, UnPrint, Printed), each named through
        /// PrintStateGetter.
        /// </summary>
        private IList<Bean> GetPrintState()
        {
            IList<Bean> states = new List<Bean>();
            Bean bean = new Bean();
            bean.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.All);
            bean.Value = ((int)PrintStateEnum.All).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.UnPrint);
            bean.Value = ((int)PrintStateEnum.UnPrint).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.Printed);
            bean.Value = ((int)PrintStateEnum.Printed).ToString();
            states.Add(bean);
            return states;
        }

        /// <summary>
        /// 订单打印状态(快递,发货单)
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllPrintState()
        {
            // Combined state of the express slip and the delivery note: -1 for all, then 0 for
            // neither printed, 1 for express only, 2 for delivery only and 3 for both.
            IList<Bean> states = new List<Bean>();

            Bean bean = new Bean();
            bean.Name = "全部打印状态";
            bean.Value = ((int)-1).ToString();
            states.Add(bean);

            bean = new Bean();
            bean.Name = "快递/发货单都未打印";
            bean.Value = "0";
            states.Add(bean);

            bean = new Bean();
            bean.Name = "仅快递单已打印";
            bean.Value = "1";
            states.Add(bean);

            bean = new Bean();
            bean.Name = "仅发货单已打印";
            bean.Value = "2";
            states.Add(bean);

            bean = new Bean();
            bean.Name = "都已打印";
            bean.Value = "3";
            states.Add(bean);
            return states;
        }

        /// <summary>
        /// The All entry followed by six colours from RemarkColorEnum, each named through
        /// RemarkColorGetter.
        /// </summary>
        private IList<Bean> GetAllRemarkColors()
        {
            IList<Bean> states = new List<Bean>();
            Bean bean = new Bean();
            bean.Name = RemarkColorGetter.GetRemarkColorByEnum((RemarkColorEnum.All));
            bean.Value = ((int)RemarkColorEnum.All).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = RemarkColorGetter.GetRemarkColorByEnum((RemarkColorEnum.Gray));
            bean.Value = ((int)RemarkColorEnum.Gray).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = RemarkColorGetter.GetRemarkColorByEnum((RemarkColorEnum.Red));
            bean.Value = ((int)RemarkColorEnum.Red).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = RemarkColorGetter.GetRemarkColorByEnum((RemarkColorEnum.Yellow));
            bean.Value = ((int)RemarkColorEnum.Yellow).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = RemarkColorGetter.GetRemarkColorByEnum((RemarkColorEnum.Green));
            bean.Value = ((int)RemarkColorEnum.Green).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = RemarkColorGetter.GetRemarkColorByEnum((RemarkColorEnum.Blue));
            bean.Value = ((int)RemarkColorEnum.Blue).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = RemarkColorGetter.GetRemarkColorByEnum((RemarkColorEnum.Purple));
            bean.Value = ((int)RemarkColorEnum.Purple).ToString();
            states.Add(bean);
            return states;
        }

        /// <summary>
        /// -1 for all payment types, then nine PayTypeEnum members in a fixed order, each named by
        /// PayTypeGetter.
        /// </summary>
        private IList<Bean> GetAllPayType()
        {
            IList<Bean> states = new List<Bean>();
            Bean bean = new Bean();
            bean.Name = "全部付款方式";
            bean.Value = ((int)-1).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = PayTypeGetter.GetOrderStateByEnum((PayTypeEnum.BankCard));
            bean.Value = ((int)PayTypeEnum.BankCard).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = PayTypeGetter.GetOrderStateByEnum((PayTypeEnum.Cash));
            bean.Value = ((int)PayTypeEnum.Cash).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = PayTypeGetter.GetOrderStateByEnum((PayTypeEnum.OpenAccount));
            bean.Value = ((int)PayTypeEnum.OpenAccount).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = PayTypeGetter.GetOrderStateByEnum((PayTypeEnum.PreOrder));
            bean.Value = ((int)PayTypeEnum.PreOrder).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = PayTypeGetter.GetOrderStateByEnum((PayTypeEnum.AliPay));
            bean.Value = ((int)PayTypeEnum.AliPay).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = PayTypeGetter.GetOrderStateByEnum((PayTypeEnum.Chargeback));
            bean.Value = ((int)PayTypeEnum.Chargeback).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = PayTypeGetter.GetOrderStateByEnum((PayTypeEnum.Installment));
            bean.Value = ((int)PayTypeEnum.Installment).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = PayTypeGetter.GetOrderStateByEnum((PayTypeEnum.Other));
            bean.Value = ((int)PayTypeEnum.Other).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = PayTypeGetter.GetOrderStateByEnum((PayTypeEnum.Voucher));
            bean.Value = ((int)PayTypeEnum.Voucher).ToString();
            states.Add(bean);
            return states;
        }

        /// <summary>
        /// The leading 全部退款状态 entry uses -2 and comes before the enum's own All member, so the list
        /// contains both.
        /// </summary>
        private IList<Bean> GetAllRefundSate()
        {
            IList<Bean> states = new List<Bean>();
            Bean bean = new Bean();
            bean.Name = "全部退款状态";
            bean.Value = "-2";
            states.Add(bean);
            bean = new Bean();
            bean.Name = RefundStateGetter.GetRefundStateByEnum((RefundStateEnum.All));
            bean.Value = ((int)RefundStateEnum.All).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = RefundStateGetter.GetRefundStateByEnum((RefundStateEnum.PartRefunds));
            bean.Value = ((int)RefundStateEnum.PartRefunds).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = RefundStateGetter.GetRefundStateByEnum((RefundStateEnum.FullRefund));
            bean.Value = ((int)RefundStateEnum.FullRefund).ToString();
            states.Add(bean);
            bean = new Bean();
            bean.Name = RefundStateGetter.GetRefundStateByEnum((RefundStateEnum.CloseRefund));
            bean.Value = ((int)RefundStateEnum.CloseRefund).ToString();
            states.Add(bean);
            return states;
        }

        /// <summary>
        /// -1 for all, then 1 for evaluated, listed before 0 for not evaluated.
        /// </summary>
        private IList<Bean> GetAllEvaluateState()
        {
            IList<Bean> states = new List<Bean>();
            Bean bean = new Bean();
            bean.Name = "全部状态";
            bean.Value = "-1";
            states.Add(bean);
            bean = new Bean();
            bean.Name = "已评价";
            bean.Value = "1";
            states.Add(bean);
            bean = new Bean();
            bean.Name = "未评价";
            bean.Value = "0";
            states.Add(bean);
            return states;
        }

        /// <summary>
        /// 获取所有数据列表
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllDayList()
        {
            // -1 means nothing chosen; every other value is a day count, with one month taken as
            // 30 and three months as 90. The order, pay and ship time combos of the high search
            // each get a separate list from this method.
            IList<Bean> days = new List<Bean>();
            Bean bean = new Bean();
            bean.Name = "未选择";
            bean.Value = "-1";
            days.Add(bean);
            bean = new Bean();
            bean.Name = "近1天";
            bean.Value = "1";
            days.Add(bean);
            bean = new Bean();
            bean.Name = "近3天";
            bean.Value = "3";
            days.Add(bean);
            bean = new Bean();
            bean.Name = "近7天";
            bean.Value = "7";
            days.Add(bean);
            bean = new Bean();
            bean.Name = "近15天";
            bean.Value = "15";
            days.Add(bean);
            bean = new Bean();
            bean.Name = "近1月";
            bean.Value = "30";
            days.Add(bean);
            bean = new Bean();
            bean.Name = "近3月";
            bean.Value = "90";
            days.Add(bean);
            return days;
        }

        /// <summary>
        /// 获取所有订单数据列表
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllOrderDayList()
        {
            // One combo serves two filters. Order-time entries use -1 for all plus 1, 3, 7 and 15.
            // Pay-time entries use -2 for all plus values twice the labelled days (1 to 2, 3 to 6,
            // 7 to 14, 15 to 30), so no value is shared between the groups. Leading spaces in the
            // labels indent each sub-entry under its heading.
            IList<Bean> days = new List<Bean>();

            Bean bean = new Bean();
            bean.Name = "所有下单时间";
            bean.Value = "-1";
            days.Add(bean);

            bean = new Bean();
            bean.Name = "   近1天下单";
            bean.Value = "1";
            days.Add(bean);
            bean = new Bean();
            bean.Name = "   近3天下单";
            bean.Value = "3";
            days.Add(bean);
            bean = new Bean();
            bean.Name = "   近7天下单";
            bean.Value = "7";
            days.Add(bean);
            bean = new Bean();
            bean.Name = "   近15天下单";
            bean.Value = "15";
            days.Add(bean);

            bean = new Bean();
            bean.Name = "所有付款时间";
            bean.Value = "-2";
            days.Add(bean);

            bean = new Bean();
            bean.Name = "   近1天付款";
            bean.Value = "2";
            days.Add(bean);
            bean = new Bean();
            bean.Name = "   近3天付款";
            bean.Value = "6";
            days.Add(bean);
            bean = new Bean();
            bean.Name = "   近7天付款";
            bean.Value = "14";
            days.Add(bean);
            bean = new Bean();
            bean.Name = "   近15天付款";
            bean.Value = "30";
            days.Add(bean);
            return days;
        }

        #endregion

        #region 简称管理

        public IManageShortTitlePresenter ManageShortTitlePresenter
        {
            // Started and then disposed by OnManageShortTitle; the cached field keeps the
            // instance.
            get { return _ManageShortTitlePresenter ?? (_ManageShortTitlePresenter = ObjectGetter.GetPresenter<IManageShortTitlePresenter>()); }
        }

        #endregion

        #region 字段管理

        public IColumnShowsSetPresenter ColumnShowSetPresenter
        {
            get
            {
                return _ColumnShowsSetPresenter ?? (_ColumnShowsSetPresenter = ObjectGetter.GetPresenter<IColumnShowsSetPresenter>());
            }
        }

        #endregion

        #region 快递管理

        public IManageDeleveryPresenter ManageDeleveryPresenter
        {
            get { return _manageDeleveryPresenter ?? (_manageDeleveryPresenter = ObjectGetter.GetPresenter<IManageDeleveryPresenter>()); }
        }

        #endregion

        #region 批量删除订单列表

        public IBatchDeleteOrderListPresenter BatchDeleteOrderListPresenter
        {
            get
            {
                return  _batchDeleteOrderListPresenter ?? 
                (_batchDeleteOrderListPresenter = ObjectGetter.GetPresenter<IBatchDeleteOrderListPresenter>());
            }
        }

        #endregion

        #region 批量修改订单信息

        /// <summary>
        /// 批量修改打印信息
        /// </summary>
        public void OnBatchEditPrintInfo(IList<int> codeList)
        {
            // The dialog presenter returns its result and, through out, the edited orders. The
            // grid refreshes those rows only on OK with at least one order. The presenter is
            // disposed in every case, while its cached reference is kept.
            IList<Bill_order> _billOrderList;
            DialogResult result = BatchEditPrintInfoPresenter.Start(codeList, out _billOrderList);
            if (result == DialogResult.OK)
            {
                if (_billOrderList != null && _billOrderList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(_billOrderList);
                }
            }
            BatchEditPrintInfoPresenter.Dispose();
        }

        /// <summary>
        /// 批量修改卖家备注
        /// </summary>
        public void OnBatchEditSellerNote(IList<int> codeList)
        {
            // Same flow as OnBatchEditPrintInfo, but for seller remarks.
            IList<Bill_order> _billOrderList;
            DialogResult result = BatchEditSellerNotePresenter.Start(codeList, out _billOrderList);
            if (result == DialogResult.OK)
            {
                if (_billOrderList != null && _billOrderList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(_billOrderList);
                }
            }
            BatchEditSellerNotePresenter.Dispose();
        }

        /// <summary>
        /// 批量修改卖家信息
        /// </summary>
        public void OnBatchEditSalerInfo(IList<int> codeList)
        {
            // Same flow as OnBatchEditPrintInfo, but for seller information.
            IList<Bill_order> _billOrderList;
            DialogResult result = BatchEditSalerInfoPresenter.Start(codeList, out _billOrderList);
            if (result == DialogResult.OK)
            {
                if (_billOrderList != null && _billOrderList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(_billOrderList);
                }
            }
            BatchEditSalerInfoPresenter.Dispose();
        }

        /// <summary>
        /// 批量删除订单
        /// </summary>
        public void OnBatchDeleteOrder(IList<int> codeList)
        {
            // On OK the detail pane is cleared first, then the deleted rows are removed from the
            // grid using the same id list.
            DialogResult result=BatchDeleteOrderPresenter.Start(codeList);
            if (result==DialogResult.OK)
            {
                //清除订单商品窗口的数据
                _orderListView.ClearOrderProductDetail();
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
            // The service update comes first and the view refresh second. No result is checked, so
            // the view changes whatever the service did.
            _orderListService.AbandonOrder(codeList);
            //刷新列表
            _orderListView.RefreshUserfulOrderList(codeList);
        }

        /// <summary>
        /// 恢复订单
        /// </summary>
        /// <param name="codeList"></param>
        public void RecoveryOrder(IList<int> codeList)
        {
            // Mirror of AbandonOrder: the service restores the orders and the view refreshes the
            // abandoned list for the same ids.
            _orderListService.RecoveryOrder(codeList);
            //刷新列表
            _orderListView.RefreshAbandonOrderList(codeList);
        }

        /// <summary>
        /// 修改快递单或发货单状态
        /// </summary>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // The view is refreshed with the requested state even when the service returns false.
            // The service result is only handed back to the caller.
            bool result = _orderListService.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
            _orderListView.RefreshPrintState(orderIdList, isPrinted, isLogistisc);
            return result;
        }

        #endregion

        #region 批量设置

        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList)
        {
            // The grid is searched again after the dialog, whatever the dialog did.
            BatchSendItemPresenter.Start(cannotSendCount, orderList);
            RefreshBatchEdit();
        }

        public void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList)
        {
            // Same as OnBatchSendItem: the grid is searched again after the rate presenter
            // returns.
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
        /// 发件人默认省份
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
            // Disposed right after Start returns. The cached field still holds the instance for
            // the next call.
            this.ManageShortTitlePresenter.Start();
            this.ManageShortTitlePresenter.Dispose();
        }

        public void OnColumnShowSetting()
        {
            // Only an OK result runs the search again, so a cancelled dialog leaves the grid as it
            // was.
            DialogResult result = this.ColumnShowSetPresenter.Start();
            if(result == DialogResult.OK)
            {
                RefreshBatchEdit();
            }
            this.ColumnShowSetPresenter.Dispose();
        }

        /// <summary>
        /// 快递管理
        /// </summary>
        public void OnManageDelevery()
        {
            this.ManageDeleveryPresenter.Start();
            this.ManageDeleveryPresenter.Dispose();
        }

        #endregion

        /// <summary>
        /// Runs the view's search again with the conditions it already holds, fetching every row
        /// again instead of patching single rows.
        /// </summary>
        private void RefreshBatchEdit()
        {
            _orderListView.SearchData();
        }

        /// <summary>
        /// 批量删除订单列表
        /// </summary>
        public void OnBatchDeleteOrderList(int shopid)
        {
            // The grid is searched again after the dialog, whatever it did.
            BatchDeleteOrderListPresenter.Start(shopid);
            RefreshBatchEdit();
        }

        /// <summary>
        /// 下载订单信息
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <param name="shopId"></param>
        /// <param name="onlyRefreshSelectedOrders">true 只下载选中的订单</param>
        public void DownloadOrder(string orderCodes, int shopId,bool onlyRefreshSelectedOrders)
        {
            // Asking for selected orders without any codes falls back to a full download followed
            // by a full refresh.
            if (onlyRefreshSelectedOrders&&string.IsNullOrEmpty(orderCodes))
            {
                onlyRefreshSelectedOrders = false;
            }
            int count = 0;
            bool refresh = onlyRefreshSelectedOrders;
            bool result = DownloadOfOrderDetailPresenter.Start(orderCodes, shopId,refresh, out count);
            // The shop combo is rebuilt after every download attempt, successful or not.
            _orderListView.InitcmbShop(_orderListService.GetShop());
            // Nothing is refreshed unless the download reported success and a count above zero.
            if (result && count > 0)
            {
                if (onlyRefreshSelectedOrders)
                {
                    IList<string> orders = new List<string>();
                    IList<Bill_order> orderList = new List<Bill_order>();
                    // Codes are separated by ';' and empty pieces are dropped. Example: A;;B;
                    // yields A and B, and only those two rows are refreshed in place.
                    string[] codes = orderCodes.Split(';');
                    for (int i = 0; i < codes.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(codes[i]))
                        {
                            orders.Add(codes[i]);
                        }
                    }
                    orderList = _orderListService.GetOrderListByOrderCodes(orders);
                    _orderListView.BatchEditRefresh(orderList);
                }
                else
                {
                    _orderListView.SearchData();
                }
            }
        }

        /// <summary>
        /// 根据原始订单号获取订单集合中订单信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetBillOrder(string orderId)
        {
            // Wraps the single code in a list and returns the first matching order, or null when
            // nothing matches.
            IList<string> orderList = new List<string>();
            IList<Bill_order> orders=new List<Bill_order>();
            orderList.Add(orderId);
            orders = _orderListService.GetOrderListByOrderCodes(orderList);
            if (orders.Count ==0)
            {
                return null;
            }
            return orders[0];
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _orderListService.GetOrderListByOrderCodes(orderCodes);
        }

        /// <summary>
        /// 更新栏目设置
        /// </summary>
        public void UpdateBillColumn(Bill_column column)
        {
            _columnShowsSetService.UpdateBillColumn(column);
        }

        #region 新电子面单模块

        /// <summary>
        ///七天电子面单模版
        /// </summary>
        public void CanDzmdManage()
        {
            DzmdShipTemplatePresenter.Start(0);
        }

        #endregion

        /// <summary>
        /// 打印运单装车单
        /// </summary>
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
            // The print presenter fills newBillOrderList through ref. The grid is refreshed from
            // it before any message, so partial changes show even when an error is reported. An
            // empty message means success.
            IList<Bill_order> newBillOrderList = new List<Bill_order>();
            string message = OrdersPrintPresenter.Cancel(_billOrderList, ref newBillOrderList);
            _orderListView.BatchEditRefresh(newBillOrderList);
            if (string.IsNullOrEmpty(message))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(message);
            }
        }

        #region 七天新接口取消电子面单

        public void CancelMailNo(IList<Bill_order> _billOrderList)
        {
            // Same flow as Cancel, through CancelMailNo.
            IList<Bill_order> newBillOrderList = new List<Bill_order>();
            string message = OrdersPrintPresenter.CancelMailNo(_billOrderList, ref newBillOrderList);
            _orderListView.BatchEditRefresh(newBillOrderList);
            if (string.IsNullOrEmpty(message))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(message);
            }
        }

        #endregion

        /// <summary>
        /// 获取电子面单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void GetNewDzmdCode(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> newBillOrderList = new List<Bill_order>();
            // An empty message means success. Any other message goes to the record view, except
            // the exact text 未订购, which shows nothing here.
            string message = OrdersPrintPresenter.GetNewDzmdCodeLogic(_billOrderList, ref newBillOrderList);
            _orderListView.BatchEditRefresh(newBillOrderList);
            if (string.IsNullOrEmpty(message))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                if (message != "未订购")
                {
                    // Start hands the message to the shared view before it is shown modally.
                    ShowLogisticsNoRecordView.Start(message);
                    ShowLogisticsNoRecordView.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 修改快递信息
        /// </summary>
        public void ModifyKdInfo()
        {
            ModifyKdInfoPresenter.Start();
        }

        /// <summary>
        /// 电子面单使用统计
        /// </summary>
        /// <param name="sysId"></param>
        public void ShowLogisticsNoCount(int sysId)
        {
            LogisticsNoCountPresenter.Start(sysId);
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return _orderListService.GetBillOrderById(orderId);
        }

        /// <summary>
        /// 买家下单通知和发货通知
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="templateType"></param>
        public void SendSmsMessage(IList<Bill_order> orderList, int templateType)
        {
            // Passes null as the first argument. On an empty result only template types 2 and 3
            // show a success message, so other types succeed silently. A failure containing
            // 未开通短信营销 is hidden, and any other failure is shown.
            string result = BatchSendItemPresenter.SendSmsMessage(null, orderList, templateType);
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
            else
            {
                if (!result.Contains("未开通短信营销"))
                {
                    _orderListView.ShowErrorMsg(result);
                }
            }
        }

        /// <summary>
        /// 合并订单提醒
        /// </summary>
        public DialogResult ShowUniteMessage(string message, bool unite)
        {
           
            // Returns the modal result to the caller; SearchColumnsAndData acts only on OK.
            SearchMessageShow msg = new SearchMessageShow();
            msg.InitView(message, unite);

            return msg.ShowDialog();              
        }

        /// <summary>
        /// Groups orders by receiver name, mobile and address joined with ';'. Each value holds
        /// that group's order codes joined with ';'. Example: A1 and A2 sent to the same person and
        /// address, plus B1 elsewhere, give two keys mapped to A1;A2 and B1. Null or empty input
        /// gives an empty dictionary.
        /// </summary>
        private Dictionary<string, string> GetUniteBillorderList(IList<Bill_order> orderList)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (orderList != null&&orderList.Count>0)
            {
                foreach (Bill_order order in orderList)
                {
                    string key = order.Receivername + ";" + order.Receivermobile + ";" + order.Buyeraddress;
                    if (dic.ContainsKey(key))
                    {
                        dic[key] = dic[key] + ";" + order.Ordercode;
                    }
                    else
                    {
                        dic.Add(key, order.Ordercode);
                    }
                }
            }
            return dic;
         }

        /// <summary>
        /// 通过Id获取订单
        /// </summary>
        /// <param name="ids">ids</param>
        /// <returns>orders</returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _orderListService.GetOrderListByIds(ids);
        }

        public void TooltipViewShow(Point point,int totalCount, int monthCount)
        {
            // Shown when the total is above 50000 or monthCount is above zero; a total of exactly
            // 50000 with monthCount 0 shows nothing. Example: total 1200 with monthCount 4 shows
            // the tip.
            if (totalCount > 50000 || monthCount > 0)
            {
                string tip = "当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除三个月前的历史订单或者其他时间段的订单。";
                TooltipTextPresenter.SetViewShow(point, tip);
            }
        }

        public void CloseTooltipView()
        {
            TooltipTextPresenter.CloseView();
        }

        /// <summary>
        /// 设置订单排序
        /// </summary>
        public void SetBillOrderSort()
        {
            this.BillOrderSortSettingPresenter.Start();
            // Disposed right after Start, like the other settings presenters in this class.
            this.BillOrderSortSettingPresenter.Dispose();
        }

        /// <summary>
        /// 设置订单合并方式
        /// </summary>
        public void SetBillOrderUnite()
        {
            // The dialog result is not read and nothing is refreshed afterwards.
            SetBillOrderUnitView view = new SetBillOrderUnitView();
            view.InitView();
            view.ShowDialog();
        }

        /// <summary>
        /// 打印发货单
        /// </summary>
        /// <param name="selectedOrders">订单</param>
        public void PrintDelivery(IList<Bill_order> selectedOrders)
        {
            OrdersPrintPresenter.StartDeliveryView(selectedOrders);
        }

        /// <summary>
        /// 打印快递单
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void PrintLogistics(IList<Bill_order> selectedOrders)
        {
            // With no print settings, the print settings dialog opens first. The settings are then
            // read again, and if they are still null nothing prints. Usemultiprinter chooses the
            // multi-printer view over the single one.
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

        /// <summary>
        /// 快递单发货单合并打印
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders)
        {
            // Same settings check as PrintLogistics, but choosing between the combined
            // delivery-and-express views.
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
        


        /// <summary>
        /// The service fills message through ref alongside the returned details.
        /// </summary>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            return _orderListService.GetPackageDeliveryInfo(logistisctNo, shipCompanyId, ref message);
        }

        public void ShowOutletsSearchPage(string address,int companyId)
        {
            // The base address comes from system config, with a built-in default. The address text
            // is URL-encoded into searchText, and when the company id resolves to a company, that
            // company's id field is appended as the company parameter.
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "OutletsSearch", "http://www.kuaidi100.com/network.jsp");
            url=url+"?searchText="+HttpUtility.UrlEncode(address);
            Sys_shipCompany company= ToolServer.BaseData.GetShipCompanyById(companyId);
            if (company != null)
            {
                url =url+ "&company=" + company.Kd100CompanyId;
            }
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }

        }

        /// <summary>
        /// 优惠活动展示
        /// </summary>
        public void OnStartPreferentialView()
        {
            // Takes the image the list view provides, sets display options on the preferential
            // presenter, then starts it with a title, a link, the image and numeric arguments
            // passed as they are.
            Image image = _orderListView.GetPreferentialImage();
            DateTime dt = DataConvert.ToDateTime("2019-12-31 23:59:59");
            PreferentialPresenter.SetViewShow(true, 7, dt);
            PreferentialPresenter.Start("有赞活动", "http://www.vendor.example/help/5313.html", image, 10, dt, 22);
        }

        /// <summary>
        /// 打印分拆物流
        /// </summary>
        public void PrintSplitLogistics(IList<Bill_order> selectedOrders)
        {
            // Opens print settings when none exist, but then calls the split view without reading
            // the settings again or checking Usemultiprinter.
            Bill_printSet printSet = _printSetService.GetPrintSet();
            if (printSet == null)
            {
                PrintSetPresenter.Start();
            }
            OrdersPrintPresenter.StartSplitLogisticsSingleView(selectedOrders);
        }  

        #region// 获访问网址快递鸟电子面单：
        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            // Pass-through to the service, looked up by order code.
            return _orderListService.GetLogisticsNoCountByOrderCode(orderCode);
        }

        public void ShowExperessTransferSet()
        {
            ExpressTransferSetPresenter.Start();
        }
        #endregion

        #region// 顺丰电子面单
        public void ShowSFSet()
        {
            AddDzmdInfoPresenter.Start();
        }
        #endregion

        #region// 电子面单订购
        public void ShowWaybillCount()
        {
            WaybillCountPresenter.Start(22);
        }
        #endregion

        /// <summary>
        /// 创建百世Q订单。
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <returns></returns>
        public string CreateBSOrder(IList<int> orderIdList)
        {
            // Returns the print presenter's text unchanged.
            return  OrdersPrintPresenter.CreateBSOrder(orderIdList);
        }

        #region// 申通电子面单

        /// <summary>
        /// 显示申通设置界面
        /// </summary>
        public void ShowTMSSetView()
        {
            OrdersPrintPresenter.ShowTMSSetView();
        }

        /// <summary>
        /// 取消申通单号
        /// </summary>
        public void TMSDisCard(IList<Bill_order> _billOrderList)
        {

            IList<Bill_order> newBillOrderList = new List<Bill_order>();
            // Same refresh-then-message flow as Cancel.
            string message = OrdersPrintPresenter.TMSDisCard(_billOrderList, ref newBillOrderList);
            _orderListView.BatchEditRefresh(newBillOrderList);
            if (string.IsNullOrEmpty(message))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(message);
            }
        }

        /// <summary>
        /// 获取申通单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void TMSNewWaybillGet(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> newBillOrderList = new List<Bill_order>();
            // Handles success like GetNewDzmdCode, but shows any failure message in a plain
            // MessageBox.
            string message = OrdersPrintPresenter.TMSNewWaybillCodeGet(_billOrderList, ref newBillOrderList);
            _orderListView.BatchEditRefresh(newBillOrderList);
            if (string.IsNullOrEmpty(message))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                MessageBox.Show(message);
            }
        }

        #endregion

        #region //快递鸟增值服务设置

        /// <summary>
        /// 快递鸟增值服务设置界面
        /// </summary>
        public void ShowKdnServiceView()
        {
            KdnServiceSetPresenter.Start();
        }

        #endregion

        /// <summary>
        /// 每批次最多可以打印25个的提醒
        /// </summary>
        public DialogResult ShowNumsCountTips()
        {
            // Returns the modal result so the caller can decide whether to go on.
            ShowNumsCountTip tip = new ShowNumsCountTip();
            return tip.ShowDialog();
        }

        public DialogResult OnStartPageSizeView()
        {
            // InitView prepares the dialog before it is shown; the caller gets the dialog result
            // back.
            BatchPageSizeSetView view = new BatchPageSizeSetView();
            view.InitView();
            DialogResult result = view.ShowDialog();
            return result;
        }

        /// <summary>
        /// Returns the page count, and the order count through out, both computed by the service
        /// from the same search entity.
        /// </summary>
        public int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount)
        {
            return _orderListService.GetTotalPageCount(searchEntity, out orderCount);
        }

        /// <summary>
        /// 获取所有订单中的售后订单
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList, ref string errorMsg)
        {
            // For each order, asks a remote endpoint for the order's refund type and collects the
            // orders whose type is REFUND_ONLY, marking them Abandon in memory. Nothing is saved
            // here; CheckOrderStatus persists the result.
            IList<Bill_order> afterOrderList = new List<Bill_order>();
            // Caches each shop's user id by shop id, so three orders from one shop need one
            // GetShopById call. A shop that is not found is not cached, so its lookup repeats and
            // its user id stays empty.
            Dictionary<int, string> dicUserId= new Dictionary<int, string>();
            try
            {
                foreach (Bill_order order in orderList)//循环订单列表
                {
                    string userId = string.Empty;
                    if (dicUserId.ContainsKey(order.Shopid))
                    {
                        userId = dicUserId[order.Shopid];
                    }
                    else
                    {
                        Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                        if (shop != null)
                        {
                            userId = shop.UserId.ToString();
                            dicUserId.Add(order.Shopid, shop.UserId.ToString());
                        }
                    }
                    // The order code and user id are URL-encoded into the query string. The
                    // response body of this GET request is parsed as a JSON object.
                    string url = "http://pdd.vendor.example/api/getYzRefundOrderInfo.ashx?tid=" + HttpUtility.UrlEncode(order.Ordercode) + "&kdtId=" + HttpUtility.UrlEncode(userId) + "&renrafenPsw=" + GetResponse.GetSszgpassword();
                    string json = GetResponse.doGet(url);
                    string refundType = string.Empty;
                    // An order with an empty response is skipped.
                    if (!string.IsNullOrEmpty(json))
                    {
                        JObject jos = (JObject)JsonConvert.DeserializeObject(json);
                        if (jos != null)
                        {
                            // The error branch is chosen by searching the raw text for errMsg, not
                            // by looking up the property; otherwise refundType is read.
                            if (json.Contains("errMsg"))
                            {
                                var errMsg = (JValue)jos["errMsg"];
                                if (errMsg != null)
                                {
                                   errorMsg = DataConvert.ToString(errMsg.Value);
                                }
                            }
                            else
                            {
                                var type = (JValue)jos["refundType"];
                                if (type != null)
                                {
                                    refundType = DataConvert.ToString(type.Value);
                                }
                            }
                         }
                        // errorMsg is a ref parameter and is never reset inside the loop, so an
                        // error from one order stays set for the orders after it. Any error not
                        // containing 数据不存在 ends the loop and returns what has been collected so
                        // far.
                        if (!string.IsNullOrEmpty(errorMsg))
                        {
                            if (!errorMsg.Contains("数据不存在"))
                            {
                                return afterOrderList;
                            }
                        }
                        // The state is changed on the passed-in object itself, so the caller's
                        // list sees the change too.
                        if (refundType == "REFUND_ONLY")//仅退款
                        {
                            order.State = (int)OrderStateEnum.Abandon;
                            afterOrderList.Add(order);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop; it is logged and the orders collected before it are
                // returned.
                Log.WriteLog("获取售后订单失败：" + ex.Message);
            }
            return afterOrderList;
        }

        public void OnCheckOrderStatus(IList<Bill_order> orderList)
        {
            // Runs the check behind a progress bar. The completion message appears whatever
            // happened, and the grid is searched again only when at least one order was updated.
            bool result = DataConvert.ToBoolean(ExcuteUseProgessBar.Excute("更新订单状态", OnCheckOrderStatus, orderList));
            _orderListView.ShowErrorMsg("订单状态更新完成!");
            if (result)
            {
                _orderListView.SearchData();
            }
        }

        /// <summary>
        /// Any exception from the check becomes false, which skips the refresh.
        /// </summary>
        private object OnCheckOrderStatus(params object[] parms)
        {
            try
            {
                return CheckOrderStatus(parms[0] as IList<Bill_order>);
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Saves the refund-only orders found by GetAfterSaleOrders through UpdateBillOrderStatus
        /// and returns true; with none found it returns false. The error text gathered there is not
        /// used.
        /// </summary>
        public bool CheckOrderStatus(IList<Bill_order> orderList)
        {
            string errorMsg=string.Empty;
            IList<Bill_order> afterOrderList = GetAfterSaleOrders(orderList, ref errorMsg);
            if (afterOrderList != null && afterOrderList.Count > 0)
            {
                _orderListService.UpdateBillOrderStatus(afterOrderList);
                return true;
            }
            return false;
        }
        public void ShowNotPddSetView()
        {
            OrdersPrintPresenter.ShowNotPddSetView();
        }


        /// <summary>
        /// 添加共享账号
        /// </summary>
        public int ShowShareView()
        {
            // Returns the presenter's State as read after Show returns.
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

        public void ShowDistrictScreeningView()
        {
            // OK copies the province ids into the view, reloads the region combo and searches
            // again. Cancel only reloads the combo, and other results change nothing. The
            // presenter is disposed in every case, and its cached reference is kept.
            DialogResult result = DistrictScreeningPresenter.Start();
            if (result == DialogResult.OK)
            {
                _orderListView._dicProvinceId = DistrictScreeningPresenter.GetProvinceId();
                _orderListView.InitcmbDistrictScreening(DistrictScreeningPresenter.GetAllDistrictScreening());
                _orderListView.SearchData();
            }
            else if (result == DialogResult.Cancel)
            {
                _orderListView.InitcmbDistrictScreening(DistrictScreeningPresenter.GetAllDistrictScreening());
            }
            DistrictScreeningPresenter.Dispose();
        }

        public Bill_districtScreening GetDistrictScreening(int id)
        {
            return DistrictScreeningPresenter.GetDistrictScreening(id);
        }

        #endregion
    }
}
