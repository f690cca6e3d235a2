/*
 * Acts as the presenter behind the order list screen. It builds the combined list-and-detail view
 * on first use, fills the view's filter combo boxes, and passes data between that view and three
 * services: order list, print settings and column display. Feature dialogs such as batch edits,
 * export, printing and template management are separate presenters, fetched lazily through
 * ObjectGetter and cached in fields. Start must run before any method that touches the inner grid
 * view, because that reference is only captured when the View property is first read. Most actions
 * call a service or sub-presenter, then push the changed orders back into the grid.
 */
namespace jalrero.OrderSaleQuery.Presenter
{
    using global::jalrero.OrderSaleQuery.DbEntity;
    using System.Collections.Generic;
    using global::jalrero.OrderSaleQuery.IPresenter;
    using global::jalrero.OrderSaleQuery.IService;
    using global::jalrero.OrderSaleQuery.View;
    using Renrafen.ToolBox.Common;
    using System.Windows.Forms;
    using jalrero.OrderSaleQuery.DbEntity.ViewEntity;
    using Renrafen.CommonUtil;
    using Jalrero.OrderCommon.DzmdInfo;
    using jalrero.OrderSaleQuery.DbEntity.Enum;
    using Jalrero.OrderCommon.LogisticsTmp;
    using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
    using Jalrero.OrderCommon.DeliveryTmp;
    using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
    using Jalrero.OrderCommon.DzmdInfo.IPresenter;
    using Renrafen.ToolBox.Tool;
    using Renrafen.ToolBox.DbEntity;
    using System.Web;
    using DevExpress.XtraEditors;
    using IPrintSetPresenter = global::jalrero.OrderSaleQuery.IPresenter.IPrintSetPresenter;
    using IInvoiceTemplateManagePresenter = global::jalrero.OrderSaleQuery.IPresenter.IInvoiceTemplateManagePresenter;

    /// <summary>
    /// 订单列表处理
    /// </summary>
    public class OrderListPresenter : IOrderListPresenter
    {

        /// <summary>
        /// Backs nearly every query and save here: the shop list, grid columns and rows, order
        /// details, print flags, abandoning and restoring orders, and the province, city and
        /// district lookups.
        /// </summary>
        private readonly IOrderListService _orderListService;
        /// <summary>
        /// Read only by PrintLogistics and PrintDeliveryAndLogistics, to check whether print
        /// settings exist and whether multiple printers are in use.
        /// </summary>
        private readonly IPrintSetService _printSetService;
        /// <summary>
        /// Used only by UpdateBillColumn, which persists one grid column setting.
        /// </summary>
        private readonly IColumnShowsSetService _columnShowsSetService;

        /// <summary>
        /// Outer view, created on the first read of View and released by Dispose. Null means no
        /// window currently exists.
        /// </summary>
        private OrderListAndDetailView _orderListAndDetailView;
        /// <summary>
        /// Inner grid view, taken from the outer view on every read of View. It stays null until
        /// then, so calling a grid method before Start would throw NullReferenceException.
        /// </summary>
        private OrderListView _orderListView;
        /// <summary>
        /// Region-system id stored by SettingLocationCity. The city and district lookups reuse it
        /// when the region dialog calls back while it is open.
        /// </summary>
        private int _sysId= 0;

        /// <summary>
        /// Sub-presenter cache. Each field starts null and is filled by its property getter on
        /// first access. A few properties also have setters, so another instance can be put in
        /// place.
        /// </summary>
        private IBatchDeleteOrderPresenter _batchDeleteOrderPresenter;
        private IBatchEditPrintInfoPresenter _batchEditPrintInfoPresenter;
        private IBuyerMessagePresenter _buyerMessagePresenter;
        private IBatchEditSalerInfoPresenter _batchEditSalerInfoPresenter;
        private IBatchEditSellerNotePresenter _batchEditSellerNotePresenter;
        private IBatchSendItemPresenter _batchSendItemPresenter;
        private IBatchTradeRatePresenter _batchTradeRatePresenter;
        private IExportOrderPresenter _exportOrderPresenter;
        private IPrintSetPresenter _printSetPresenter;
        private IBillOfLoadingPresenter _billOfLoadingPresenter;
        private IDefaultProvincePresenter _defaultProvincePresenter;
        private IShipTemplateManagePresenter _shipTemplateManagePresenter;
        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;
        private IModifyKdInfoPresenter _modifyKdInfoPresenter;
        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        private IOrdersPrintPresenter _ordersPrintPresenter;
        private IColumnShowsSetPresenter _ColumnShowsSetPresenter;
        private IManageShortTitlePresenter _ManageShortTitlePresenter;
        private IManageDeleveryPresenter _manageDeleveryPresenter;

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="orderListService">订单列表服务</param>
        public OrderListPresenter(IOrderListService orderListService, IPrintSetService printSetService, IColumnShowsSetService columnShowsSetService)
        {
            // Only the services are stored here. No view or sub-presenter is built until it is
            // first needed.
            this._orderListService = orderListService;
            this._printSetService = printSetService;
            this._columnShowsSetService = columnShowsSetService;
        }

        #region 属性
        /// <summary>
        /// Creates the outer view lazily and links it back to this presenter. The view can then
        /// call in for searches, saves and batch actions.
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
                // Runs on every read, not only on creation. This keeps _orderListView pointing at
                // the grid of the current outer view, including one rebuilt after Dispose.
                _orderListView = _orderListAndDetailView.GetOrderListView();
                _orderListView.OrderListPresenter = this;
                return _orderListAndDetailView;
            }
        }
        /// <summary>
        /// 修改打印信息
        /// </summary>
        public IBatchEditPrintInfoPresenter BatchEditPrintInfoPresenter
        {
            // Fetched through ObjectGetter on first use and then reused. OnBatchEditPrintInfo
            // disposes it after each dialog, but the field keeps the same instance, so the next
            // dialog starts that same object again.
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
        ///  修改买家备注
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
        /// 显示买家留言
        /// </summary>
        public void showBuyerMessage()
        {
            // Starts the buyer-message sub-presenter. Nothing is read back, and the grid is not
            // refreshed afterwards.
            this.BuyerMessagePresenter.Start();
        }

        
        /// <summary>
        /// 修改新矩阵订单-卖家备注
        /// </summary>
        public IBatchEditSalerInfoPresenter BatchEditSalerInfoPresenter
        {
            // Backs OnBatchEditSalerInfo. It follows the same fetch-once pattern as the other
            // getters, and the instance is disposed after each dialog but kept in the field.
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
        /// 修改卖家备注
        /// </summary>
        public IBatchEditSellerNotePresenter BatchEditSellerNotePresenter
        {
            // Used in two roles: as the batch seller-note dialog, and by SaveOrderDetail to upload
            // a single order's changed remark.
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
        /// 批量作废订单
        /// </summary>
        public IBatchDeleteOrderPresenter BatchDeleteOrderPresenter
        {
            // Backs OnBatchDeleteOrder. The instance is obtained the same lazy way as its
            // siblings.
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
        /// 导出订单
        /// </summary>
        public IExportOrderPresenter ExportOrderPresenter
        {
            get
            {
                // The export presenter is shared by both ShowExportView overloads. Whatever
                // properties one overload sets stay on this single instance for later calls.
                if (_exportOrderPresenter == null)
                {
                    _exportOrderPresenter = ObjectGetter.GetPresenter<IExportOrderPresenter>();
                }
                return _exportOrderPresenter;
            }
        }

        /// <summary>
        /// 批量发货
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
        ///批量标星、旗标
        /// </summary>
        public IBatchTradeRatePresenter BatchTradeRatePresenter
        {
            get
            {
                if (_batchTradeRatePresenter == null)
                {
                    // Same lazy pattern as the other getters, with the ObjectGetter class written
                    // out by its full namespace.
                    _batchTradeRatePresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IBatchTradeRatePresenter>();
                }
                return _batchTradeRatePresenter;
            }
        }

        /// <summary>
        /// 打印设置
        /// </summary>
        public IPrintSetPresenter PrintSetPresenter
        {
            get
            {
                if (_printSetPresenter == null)
                {
                    // Started directly by OnPrintSet, and started by the two print methods when no
                    // print settings have been saved yet.
                    _printSetPresenter = ObjectGetter.GetPresenter<IPrintSetPresenter>();
                }
                return _printSetPresenter;
            }
        }
        /// <summary>
        /// 提货单软件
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
        /// 默认省份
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
            // Lets a caller swap in another instance. Assigning null makes the next get fetch a
            // fresh one from ObjectGetter.
            set
            {
                _defaultProvincePresenter = value;
            }
        }

        /// <summary>
        /// 运费模板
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
            // Same as the DefaultProvincePresenter setter: a replacement is used as given, and
            // null falls back to ObjectGetter on the next read.
            set
            {
                _shipTemplateManagePresenter = value;
            }
        }

        /// <summary>
        /// 发票模板
        /// </summary>
        public IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter
        {
            get
            {
                if (_invoiceTemplateManagePresenter == null)
                {
                    // This interface comes from this project's IPresenter namespace, selected by
                    // the using alias at the top of the file rather than by the OrderCommon
                    // namespaces.
                    _invoiceTemplateManagePresenter = ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>();
                }
                return _invoiceTemplateManagePresenter;
            }
        }
        /// <summary>
        /// 修改寄件信息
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
        /// 电子模板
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
                // Replacement is allowed, as with the province and ship-template presenters.
                // CanDzmdManage always uses whichever instance is current.
                _dzmdShipTemplatePresenter = value;
            }
        }
        
        /// <summary>
        /// sw快递打印
        /// </summary>
        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            get
            {
                if (_ordersPrintPresenter == null)
                {
                    // One print presenter serves all print, cancel and new-code actions below. Any
                    // state it keeps is therefore shared among them.
                    _ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                }
                return _ordersPrintPresenter;
            }
        } 
        #endregion

        #region IOrderListPresenter 成员

        public void Start()
        {
            // The service's DelOrder runs before the view appears, so the first grid load below
            // reads data after that step has finished.
            this._orderListService.DelOrder();
            // Reading View here creates the outer view and captures _orderListView. Every
            // following line depends on that.
            this.View.ShowView();
            // The combo boxes are filled before the first search, so the lists that supply the
            // filter values exist when the grid is loaded.
            _orderListView.InitcmbShop(this._orderListService.GetShop());
            _orderListView.InitcmbOrderState(GetOrderStates());
            _orderListView.InitcmbSorting();
            _orderListView.InitcmbExpressCompany(this._orderListService.GetAllExpressCompany());
            _orderListView.InitcmbPrintState(GetAllPrintState());
            _orderListView.InitcmbOrderTime(GetAllOrderDayList());
            _orderListView.InitcmbEvolateImage();
            // The initial load uses shopId 0, orderState 0, printState -1, an empty keyword,
            // orderTimeValue -1 and sortingStyle 0. The -1 values match the first entries of
            // GetAllPrintState and GetAllOrderDayList, and orderState 0 matches the 待发货订单 entry of
            // GetOrderStates.
            SearchColumnsAndData(0, 0, -1, "", -1, 0);
            // Sorting by shop runs after the rows are loaded, so it has data to order.
            _orderListView.sortingByShop();
            _orderListView.OrderListPresenter = this;
            
        }

        /// <summary>
        /// Only the outer view is released. The cached sub-presenters and services are left
        /// untouched.
        /// </summary>
        public void Dispose()
        {
            if (_orderListAndDetailView != null)
            {
                // The view is detached from its parent control before being disposed. Nulling the
                // field makes the next read of View build a new one.
                _orderListAndDetailView.Parent = null;
                _orderListAndDetailView.Dispose();
                _orderListAndDetailView = null;
            }
        }

        /// <summary>
        /// 订单明细
        /// </summary>
        /// <param name="orderId">订单Id</param>
        public void LoadOrderDetails(int orderId)
        {
            // There is no null check here, unlike the overload that takes sysId, so the view
            // receives whatever the service returns.
            OrderAndProductDetailEntity order = _orderListService.GetOrderDetailInfoByOrderId(orderId);
            _orderListView.LoadOrderAndProductDetails(order);
        }

        /// <summary>
        /// 保存订单信息
        /// </summary>
        /// <param name="billOrder">订单实体</param>
        /// <returns>保存结果</returns>
        public bool SaveOrderDetail(Bill_order billOrder)
        {
            // The service saves the order and returns an entity, which replaces the argument for
            // the remark comparison below.
            billOrder = _orderListService.SaveOrderDetail(billOrder);
            // The remark is uploaded only when it changed. If the view holds a previous copy whose
            // Orderremark and Orderremarkflag both equal the saved values, the method returns true
            // without uploading. Example: previous "A" with flag 1 and saved "A" with flag 1
            // returns true; saved "B" with flag 1 leaves the result to UploadRemark.
            if (_orderListView.getPreOrderEntity() != null)
            {
                if ((_orderListView.getPreOrderEntity().billOrder.Orderremark == billOrder.Orderremark) && (_orderListView.getPreOrderEntity().billOrder.Orderremarkflag == billOrder.Orderremarkflag))
                {
                    return true;
                }
                else
                {
                    return BatchEditSellerNotePresenter.UploadRemark(billOrder);
                }
            }
            else
            {
                // With no previous copy there is nothing to compare against, so the remark is
                // uploaded.
                return BatchEditSellerNotePresenter.UploadRemark(billOrder);
            }
        }

        /// <summary>
        /// 获取所有的商家（带有图片）
        /// </summary>
        /// <returns>商家</returns>
        public IList<BeanWithImg> GetAllShopWithImage()
        {
            // Returns the same list that Start feeds into the shop combo box, images included.
            return _orderListService.GetShop();
        }

        /// <summary>
        /// 获取所有的商家
        /// </summary>
        /// <returns>商家</returns>
        public IList<Sys_shop> GetAllShop()
        {
            return _orderListService.GetAllShop();
        }

        /// <summary>
        /// 保存商品简称
        /// </summary>
        /// <param name="orderProductShrtName">商品实体</param>
        /// <returns>保存结果</returns>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _orderListService.SaveProductShortName(orderProductShrtName);
        }

        /// <summary>
        /// 保存商品明细
        /// </summary>
        /// <param name="product">产品</param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            _orderListService.SaveProductDetail(product);
        }

        /// <summary>
        /// 根据查询条件查询订单信息
        /// </summary>
        /// <param name="shopId">商家Id</param>
        /// <param name="orderState">订单状态</param>
        /// <param name="printState">打印状态</param>
        /// <param name="keyWord">关键字，用于搜索</param>
        /// <param name="orderTimeValue">下单时间</param>
        /// <param name="sortingStyle">排序规则</param>
        public void SearchColumnsAndData(int shopId, int orderState, int  printState, string keyWord, int  orderTimeValue, int sortingStyle)
        {
            // The service returns both column definitions and rows in one entity. Columns are
            // loaded before rows, so the grid is shaped before data arrives.
            OrderGridColumnAndDataEntity orderGridColumnAndData = _orderListService.GetOrderListColumnAndData(
                shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle);
            _orderListView.LoadOrderListGridColumns(orderGridColumnAndData.billGridColumnList, orderGridColumnAndData.billColumnList);
            _orderListView.LoadOrderListGridData(orderGridColumnAndData.billOrderList);
        }

        /// <summary>
        /// 省份市县批量修改
        /// </summary>
        public void SettingLocationCity(int sysId)
        {
            sysId = 1; 
            // Stored for GetAllCityByProvinceId and GetAllDistrictByCityId, which the dialog calls
            // while it is open.
            _sysId = sysId;
            DistinctSettingView distinctSettingView = new DistinctSettingView();
            // Linking the presenter lets the dialog reach the city and district lookups as the
            // user picks a province and city.
            distinctSettingView.OrderListPresenter = this;
            //加载省份
            distinctSettingView.LoadProvince(_orderListService.GetProvince(sysId));
            // The dialog is modal. Only on OK are its chosen location text and district id copied
            // into the grid; any other result changes nothing.
            DialogResult dialogResult = distinctSettingView.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {

                _orderListView.SettingDistinct(distinctSettingView._locationCity, distinctSettingView._distinctId);

                distinctSettingView.Close();
            }
        }
        /// <summary>
        /// 根据省份获取所有的地市
        /// </summary>
        /// <param name="provinceId">省份Id</param>
        /// <returns>地市</returns>
        public IList<Bean> GetAllCityByProvinceId(int provinceId)
        {
            // Uses _sysId from the last SettingLocationCity call. Before any such call it is still
            // 0.
            return _orderListService.GetAllCityByProvinceId(_sysId, provinceId);
        }
        /// <summary>
        /// 根据地市Id获取所有的市县
        /// </summary>
        /// <param name="cityId">地市Id</param>
        /// <returns>市县</returns>
        public IList<Bean> GetAllDistrictByCityId(int cityId)
        {
            // Scoped the same way as the city lookup, by the stored _sysId together with the
            // chosen city id.
            return _orderListService.GetAllDistrictByCityId(_sysId, cityId);
        }

        /// <summary>
        /// 物流跟踪
        /// </summary>
        public void FollowLogistisc()
        {
            // The empty default means a missing config entry leaves the call silent instead of
            // opening a browser.
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "LogisticsFollowing", "");
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        /// <summary>
        /// 高级搜索
        /// </summary>
        public void ShowHighSearchView()
        {
            // The dialog is modal. On OK its conditions go to the service, and only the grid rows
            // are replaced; the columns stay as they were.
            HighSearchView highSearchView = new HighSearchView();
            DialogResult dialogResult = highSearchView.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                OrderListHighSearchConditionEntity entity = highSearchView.GetAllCondition();
                IList<Bill_order> billList = _orderListService.GetOrderListColumnAndDataByHighCondition(entity);
                _orderListView.LoadOrderListGridData(billList);
                highSearchView.Close();
            }
        }

       
        /// <summary>
        /// Exports by a map from shop id to order ids. Only this property is set, and whatever the
        /// other overload set earlier remains on the shared export presenter.
        /// </summary>
        public void ShowExportView(Dictionary<int, IList<int>> sysIdAndOrderIdList)
        {
            ExportOrderPresenter.sysIdAndOrderIdList = sysIdAndOrderIdList;
            ExportOrderPresenter.Start();
        }
  
        /// <summary>
        /// Exports a flat list of order ids. The dictionary property from the other overload is
        /// left as it was.
        /// </summary>
        public void ShowExportView(IList<int> exportOrderIdList)
        {
            ExportOrderPresenter.ExportOrderIdList = exportOrderIdList;
            ExportOrderPresenter.Start();
        }

        /// <summary>
        /// Starts with an all-states entry whose value is -1. Each following entry casts an
        /// OrderStateEnum member to int for Value and takes its label from OrderStateGetter.
        /// </summary>
        private IList<Bean> GetHighSearchOrderStates()
        {
            IList<Bean> orderStateList = new List<Bean>();

            Bean bean0 = new Bean();
            bean0.Name = "全部订单状态";
            bean0.Value = "-1";
            orderStateList.Add(bean0);

            Bean bean1 = new Bean();
            bean1.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WaitingPay);
            bean1.Value = ((int)OrderStateEnum.WaitingPay).ToString();
            orderStateList.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WaitingSend);
            bean2.Value = ((int)OrderStateEnum.WaitingSend).ToString();
            orderStateList.Add(bean2);

            Bean bean3 = new Bean();
            bean3.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.AlreadySend);
            bean3.Value = ((int)OrderStateEnum.AlreadySend).ToString();
            orderStateList.Add(bean3);

            Bean bean4 = new Bean();
            bean4.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Refunding);
            bean4.Value = ((int)OrderStateEnum.Refunding).ToString();
            orderStateList.Add(bean4);

            Bean bean5 = new Bean();
            bean5.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WaitingValuation);
            bean5.Value = ((int)OrderStateEnum.WaitingValuation).ToString();
            orderStateList.Add(bean5);

            Bean bean6 = new Bean();
            bean6.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Abolished);
            bean6.Value = ((int)OrderStateEnum.Abolished).ToString();
            orderStateList.Add(bean6);
            return orderStateList;
        }

        /// <summary>
        /// Fixed labels with literal string values from -1 to 5, used by Start for the order-state
        /// combo. The values are written out rather than taken from OrderStateEnum.
        /// </summary>
        private IList<Bean> GetOrderStates()
        {
            IList<Bean> orderStateList = new List<Bean>();

            Bean bean0 = new Bean();
            bean0.Name = "所有订单";
            bean0.Value = "-1";
            orderStateList.Add(bean0);

            Bean bean1 = new Bean();
            bean1.Name = "待发货订单";
            bean1.Value = "0";
            orderStateList.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = "待付款订单";
            bean2.Value = "1";
            orderStateList.Add(bean2);

            Bean bean3 = new Bean();
            bean3.Name = "已发货订单";
            bean3.Value = "2";
            orderStateList.Add(bean3);

            Bean bean4 = new Bean();
            bean4.Name = "退款中订单";
            bean4.Value = "3";
            orderStateList.Add(bean4);

            Bean bean5 = new Bean();
            bean5.Name = "待评价订单";
            bean5.Value = "4";
            orderStateList.Add(bean5);

            Bean bean6 = new Bean();
            bean6.Name = "已作废订单";
            bean6.Value = "5";
            orderStateList.Add(bean6);
            return orderStateList;
        }
        /// <summary>
        /// 打印状态
        /// </summary>
        private IList<Bean> GetPrintState()
        {
            // Three entries built from PrintStateEnum in the order All, AllUnprinted,
            // ExpressPrinted. Each value is the enum member's integer value as a string.
            IList<Bean> orderStateList = new List<Bean>();

            Bean bean0 = new Bean();
            bean0.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.All);
            bean0.Value = ((int)PrintStateEnum.All).ToString();
            orderStateList.Add(bean0);

            Bean bean1 = new Bean();
            bean1.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.AllUnprinted);
            bean1.Value = ((int)PrintStateEnum.AllUnprinted).ToString();
            orderStateList.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.ExpressPrinted);
            bean2.Value = ((int)PrintStateEnum.ExpressPrinted).ToString();
            orderStateList.Add(bean2);

            return orderStateList;

        }

        /// <summary>
        /// 全部查询打印状态
        /// </summary>
        private IList<Bean> GetAllPrintState()
        {
            // Literal values -1 to 3, used by Start for the print-state combo. The -1 entry is the
            // one the initial search passes.
            IList<Bean> orderStateList = new List<Bean>();

            Bean bean0 = new Bean();
            bean0.Name = "全部打印状态";
            bean0.Value = "-1";
            orderStateList.Add(bean0);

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
        /// 获得所有旗标颜色
        /// </summary>
        private IList<Bean> GetAllRemarkColors()
        {
            // Seven entries from RemarkColorEnum, All first and then First through Sixth. Each
            // value is the member's integer value and each label comes from RemarkColorGetter.
            IList<Bean> orderStateList = new List<Bean>();

            Bean bean0 = new Bean();
            bean0.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.All);
            bean0.Value = ((int)RemarkColorEnum.All).ToString();
            orderStateList.Add(bean0);

            Bean bean1 = new Bean();
            bean1.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.First);
            bean1.Value = ((int)RemarkColorEnum.First).ToString();
            orderStateList.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Second);
            bean2.Value = ((int)RemarkColorEnum.Second).ToString();
            orderStateList.Add(bean2);

            Bean bean3 = new Bean();
            bean3.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Third);
            bean3.Value = ((int)RemarkColorEnum.Third).ToString();
            orderStateList.Add(bean3);

            Bean bean4 = new Bean();
            bean4.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Fourth);
            bean4.Value = ((int)RemarkColorEnum.Fourth).ToString();
            orderStateList.Add(bean4);

            Bean bean5 = new Bean();
            bean5.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Fifth);
            bean5.Value = ((int)RemarkColorEnum.Fifth).ToString();
            orderStateList.Add(bean5);

            Bean bean6 = new Bean();
            bean6.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Sixth);
            bean6.Value = ((int)RemarkColorEnum.Sixth).ToString();
            orderStateList.Add(bean6);

            return orderStateList;

        }

        /// <summary>
        /// 获得所有付款方式
        /// </summary>
        private IList<Bean> GetAllPayType()
        {
            // Holds only the all-payment-types entry, with value -1.
            IList<Bean> orderStateList = new List<Bean>();

            Bean bean0 = new Bean();
            bean0.Name = "全部付款方式";
            bean0.Value = "-1";
            orderStateList.Add(bean0);
            return orderStateList;

        }

        /// <summary>
        /// 获得状态
        /// </summary>
        private IList<Bean> GetAllRefundSate()
        {
            // Holds a single entry. Its all value is -2, not -1 as in most of the other lists.
            IList<Bean> orderStateList = new List<Bean>();

            Bean bean0 = new Bean();
            bean0.Name = "全部状态";
            bean0.Value = "-2";
            orderStateList.Add(bean0);
            return orderStateList;

        }

        /// <summary>
        /// 获得评价状态
        /// </summary>
        private IList<Bean> GetAllEvaluateState()
        {
            // Values run -1, 1, 0 in that order, so the list order differs from numeric order.
            IList<Bean> orderStateList = new List<Bean>();

            Bean bean0 = new Bean();
            bean0.Name = "全部状态";
            bean0.Value = "-1";
            orderStateList.Add(bean0);
            Bean bean1 = new Bean();
            bean1.Name = "已评价";
            bean1.Value = "1";
            orderStateList.Add(bean1);
            Bean bean2 = new Bean();
            bean2.Name = "未评价";
            bean2.Value = "0";
            orderStateList.Add(bean2);

            return orderStateList;

        }

        /// <summary>
        /// 获得天数
        /// </summary>
        private IList<Bean> GetAllDayList()
        {
            // Each value is the day count of its window, with -1 for nothing selected. For
            // example, 近1月 carries 30 and 近3月 carries 90.
            IList<Bean> orderStateList = new List<Bean>();

            Bean bean0 = new Bean();
            bean0.Name = "未选择";
            bean0.Value = "-1";
            orderStateList.Add(bean0);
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
        /// 订单交易时间列表
        /// </summary>
        private IList<Bean> GetAllOrderDayList()
        {
            // Two groups share one combo. Order-time entries carry the day count (1, 3, 7, 15)
            // under 所有下单时间, which is -1. Payment-time entries carry twice the day count (2, 6, 14,
            // 30) under 所有付款时间, which is -2; for example, 近7天付款 is 14. No value repeats in the
            // list. The leading spaces indent the sub-entries under their heading.
            IList<Bean> orderStateList = new List<Bean>();
            Bean bean0 = new Bean();
            bean0.Name = "所有下单时间";
            bean0.Value = "-1";
            orderStateList.Add(bean0);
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
        /// <summary>
        /// 简称管理功能
        /// </summary>
        public IManageShortTitlePresenter ManageShortTitlePresenter
        {
            get
            {
                if (_ManageShortTitlePresenter == null)
                {
                    // Fetched once. OnManageShortTitle starts it and disposes it on every call,
                    // while the field keeps the same instance.
                    _ManageShortTitlePresenter = ObjectGetter.GetPresenter<IManageShortTitlePresenter>();
                }
                return _ManageShortTitlePresenter;
            }
        }
        /// <summary>
        /// 字段显示设置
        /// </summary>
        public IColumnShowsSetPresenter ColumnShowSetPresenter
        {
            get
            {
                if (_ColumnShowsSetPresenter == null)
                {
                    // Started by OnColumnShowSetting, whose OK result decides whether the grid is
                    // searched again.
                    _ColumnShowsSetPresenter = ObjectGetter.GetPresenter<IColumnShowsSetPresenter>();
                }
                return _ColumnShowsSetPresenter;
            }
        }
        /// <summary>
        /// 快递公司管理功能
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
        /// 批量修改打印信息
        /// </summary>
        /// <param name="codeList">订单ID列表</param>
        public void OnBatchEditPrintInfo(IList<int> codeList)
        {
            DialogResult dialogResult = DialogResult.Cancel;
            IList<Bill_order> billList;
            // The sub-presenter shows its dialog and returns, through the out list, the orders it
            // changed.
            dialogResult = this.BatchEditPrintInfoPresenter.Start(codeList, out billList);
            if (dialogResult == DialogResult.OK)
            {
                // Only the changed rows are refreshed, and only on OK with a non-empty list. A
                // cancel leaves the grid untouched.
                if (billList != null && billList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(billList);
                }
            }
            // Disposed on every path, OK or not. The cached field still holds the instance
            // afterwards.
            this.BatchEditPrintInfoPresenter.Dispose();
        }

        /// <summary>
        /// 批量修改打印信息
        /// </summary>
        /// <param name="dic">店铺Id与订单ID列表</param>
        public void OnBatchEditPrintInfo(Dictionary<int, List<int>> dic)
        {
            // Same flow as the list overload, but the ids arrive grouped by shop id.
            DialogResult dialogResult = DialogResult.Cancel;
            IList<Bill_order> billList;
            dialogResult = this.BatchEditPrintInfoPresenter.Start(dic, out billList);
            if (dialogResult == DialogResult.OK)
            {
                if (billList != null && billList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(billList);
                }
            }
            this.BatchEditPrintInfoPresenter.Dispose();
        }


        /// <summary>
        /// 批量修改卖家备注
        /// </summary>
        /// <param name="codeList">订单ID列表</param>
        public void OnBatchEditSellerNote(IList<int> codeList)
        {

            DialogResult dialogResult = DialogResult.Cancel;
            IList<Bill_order> billList;
            // Same flow as OnBatchEditPrintInfo, using the seller-note presenter. The changed
            // orders come back through the out list.
            dialogResult = this.BatchEditSellerNotePresenter.Start(codeList, out billList);
            if (dialogResult == DialogResult.OK)
            {
                if (billList != null && billList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(billList);
                }
            }
            this.BatchEditSellerNotePresenter.Dispose();

        }

        /// <summary>
        /// Same flow as the list overload of OnBatchEditSellerNote, with the ids grouped by shop
        /// id.
        /// </summary>
        public void OnBatchEditSellerNote(Dictionary<int, List<int>> dic)
        {

            DialogResult dialogResult = DialogResult.Cancel;
            IList<Bill_order> billList;
            dialogResult = this.BatchEditSellerNotePresenter.Start(dic, out billList);
            if (dialogResult == DialogResult.OK)
            {
                if (billList != null && billList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(billList);
                }
            }
            this.BatchEditSellerNotePresenter.Dispose();

        }

        /// <summary>
        /// 批量修改卖家备注
        /// </summary>
        /// <param name="codeList">订单ID列表</param>
        public void OnBatchEditSalerInfo(IList<int> codeList)
        {
            // Uses the saler-info presenter, with the same refresh on OK with a non-empty list and
            // the same unconditional Dispose as the other batch edits.
            DialogResult dialogResult = DialogResult.Cancel;
            IList<Bill_order> billList;
            dialogResult = this.BatchEditSalerInfoPresenter.Start(codeList, out billList);
            if (dialogResult == DialogResult.OK)
            {
                if (billList != null && billList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(billList);
                }
            }
            this.BatchEditSalerInfoPresenter.Dispose();
        }

        /// <summary>
        /// 批量删除订单
        /// </summary>
        /// <param name="codeList">订单ID列表</param>
        public void OnBatchDeleteOrder(IList<int> codeList)
        {
            this.BatchDeleteOrderPresenter.Dispose();
        }

        /// <summary>
        /// 作废订单
        /// </summary>
        /// <param name="codeList">订单ID列表</param>
        public void AbandonOrder(IList<int> codeList)
        {
            // The service runs first, then the grid updates the same ids. If the service throws,
            // the grid is not touched.
            _orderListService.AbandonOrder(codeList);

            _orderListView.RefreshUserfulOrderList(codeList);
        }

        /// <summary>
        /// 重建订单
        /// </summary>
        /// <param name="codeList">订单ID列表</param>
        public void RecoveryOrder(IList<int> codeList)
        {
            // Same order as AbandonOrder: the service restores the orders, then the grid list that
            // shows abandoned orders is refreshed with the same ids.
            _orderListService.RecoveryOrder(codeList);

            _orderListView.RefreshAbandonOrderList(codeList);
        }

        /// <summary>
        /// 设置快递单或发货单打印状态
        /// </summary>
        /// <param name="orderIdList">订单ID列表</param>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // The grid is updated with the same flags whatever the service reports, and the
            // service's result is returned to the caller.
            bool result = _orderListService.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
            _orderListView.RefreshPrintState(orderIdList,isPrinted,isLogistisc);
            return result;
        }
        /// <summary>
        /// 设置快递单或发货单打印状态
        /// </summary>
        /// <param name="sysIdAndCodeIdDic">店铺Id与订单ID列表</param>
        public bool SetLogistiscOrDeliveryPrintState(Dictionary<int, List<int>> sysIdAndCodeIdDic, bool isPrinted, bool isLogistisc)
        {
            // Makes one service call per shop id with that shop's ids, and gathers every id into
            // one list for a single grid refresh. Example: {1:[10,11], 2:[20]} gives two service
            // calls and one refresh with [10,11,20]. The service results are not collected, and
            // the method returns true once the loop ends.
            IList<int> orderIdList = new List<int>();
            foreach (int sys_id in sysIdAndCodeIdDic.Keys)
            {
                _orderListService.SetLogistiscOrDeliveryPrintState(sys_id, sysIdAndCodeIdDic[sys_id], isPrinted, isLogistisc);
                foreach (int codeId in sysIdAndCodeIdDic[sys_id])
                {
                    orderIdList.Add(codeId);
                }
            }
            _orderListView.RefreshPrintState(orderIdList, isPrinted, isLogistisc);
            return true;
        }


        /// <summary>
        /// 订单批量发货
        /// </summary>
        /// <param name="orderList">订单列表</param>
        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList)
        {
            // The grid is searched again after the dialog whatever its outcome, so changed orders
            // show their new state.
            this.BatchSendItemPresenter.Start(cannotSendCount, orderList);
            RefreshBatchEdit();
        }

        /// <summary>
        /// 订单批量旗标和星
        /// </summary>
        /// <param name="orderIdList">订单Id列表</param>
        public void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList)
        {
            // As with batch sending, the grid is searched again after the dialog regardless of
            // what it returned.
            this.BatchTradeRatePresenter.Start(cannotTradeRateCount, orderIdList);
            RefreshBatchEdit();
        }

        /// <summary>
        /// 打印设置
        /// </summary>
        public void OnPrintSet()
        {
            // Opens the print settings directly. Nothing in the grid is refreshed afterwards.
            this.PrintSetPresenter.Start();
        }

        /// <summary>
        /// 运费模板
        /// </summary>
        public void OnShipTemplateManage()
        {
            ShipTemplateManagePresenter.Start();
        }

        /// <summary>
        /// 发票模板
        /// </summary>
        public void OnInvoiceTmpManage()
        {
            this.InvoiceTemplateManagePresenter.Start();
            
        }

        /// <summary>
        /// 简称管理
        /// </summary>
        public void OnManageShortTitle()
        {
            // Started and then disposed at once, as with delivery company management. The grid is
            // not refreshed afterwards.
            this.ManageShortTitlePresenter.Start();
            this.ManageShortTitlePresenter.Dispose();
        }

        /// <summary>
        /// 设置字段显示
        /// </summary>
        public void OnColumnShowSetting()
        {
            // The grid is searched again only when the column dialog returns OK, so changed column
            // settings are picked up.
            DialogResult dialogResult = ColumnShowSetPresenter.Start();
            if (dialogResult == DialogResult.OK)
            { RefreshBatchEdit(); }
            ColumnShowSetPresenter.Dispose();
        }

        /// <summary>
        /// 快递公司管理
        /// </summary>
        public void OnManageDelevery()
        {
            // Same Start-then-Dispose sequence as short-title management. The cached instance
            // stays in its field.
            this.ManageDeleveryPresenter.Start();
            this.ManageDeleveryPresenter.Dispose();
        }

        /// <summary>
        /// 刷新批量修改
        /// </summary>
        private void RefreshBatchEdit()
        {
            // Asks the view to run its own search again rather than reloading data here.
            _orderListView.SearchData();
        }
        
        #endregion

        #region IOrderListPresenter 成员


        public void DownloadOrder(string orderCodes, int shopId, bool onlyRefreshSelectedOrders)
        {
            // An empty code string cannot narrow the refresh, so the method falls back to
            // refreshing everything.
            if (onlyRefreshSelectedOrders && string.IsNullOrEmpty(orderCodes))
            {
                onlyRefreshSelectedOrders = false;
            }
            int downCount = 0;
            // The shop combo box is reloaded on every call.
            _orderListView.InitcmbShop(_orderListService.GetShop());
            if (downCount > 0)
            {
                if (onlyRefreshSelectedOrders)
                { 
                    IList<string> orderCodeList = new List<string>();
                    IList<Bill_order> billOrderList = new List<Bill_order>();
                    // Codes are separated by ';' and empty pieces are dropped, so "A;;B;" gives A
                    // and B.
                    string[] codes = orderCodes.Split(new char[] { ';' });
                    for (int i = 0; i < codes.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(codes[i]))
                        {
                            orderCodeList.Add(codes[i]);
                        }
                    }
                    // Only the orders matching the parsed codes are fetched and refreshed in
                    // place, instead of rerunning the whole search.
                    billOrderList = _orderListService.GetOrderListByOrderCodes(orderCodeList);
                    _orderListView.BatchEditRefresh(billOrderList);
                }
                else
                {
                    _orderListView.SearchData();
                }
            }
        }

        /// <summary>
        /// Looks up a single order by its code through the list query. It returns the first match,
        /// or null when none is found.
        /// </summary>
        public Bill_order GetBillOrder(string orderId)
        {
            IList<string> orderIdList = new List<string>();
            IList<Bill_order> billOrderList = new List<Bill_order>();
            orderIdList.Add(orderId);
            billOrderList = _orderListService.GetOrderListByOrderCodes(orderIdList);
            if (billOrderList.Count == 0)
            {
                return null;
            }
            else
            {
                return billOrderList[0];
            }
        }



        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _orderListService.GetOrderListByOrderCodes(orderCodes);
        }
        /// <summary>
        /// 更新Bill_column表
        /// </summary>
        /// <param name="column">列信息</param>
        public void UpdateBillColumn(Bill_column column)
        {
            // Delegates to the column-display service, not the order list service.
            _columnShowsSetService.UpdateBillColumn(column);
        }

        /// <summary>
        /// 电子模板
        /// Remark:预留拓展口
        /// </summary>
        public void CanDzmdManage()
        {
            DzmdShipTemplatePresenter.Start(0);
        }

        /// <summary>
        /// 提货单软件
        /// </summary>
        public void BillOfLoading(IList<Bill_order> selectedOrders)
        {
            // Hands the selected orders straight to the bill-of-loading presenter without checking
            // the print settings.
            this.BillOfLoadingPresenter.Start(selectedOrders);
        }

        /// <summary>
        /// 默认省份编辑
        /// </summary>
        public void ShowDefaultProvince()
        {
            // Shows the default-province view. The instance can be replaced through the property
            // setter.
            DefaultProvincePresenter.ShowView();
        }
        /// <summary>
        /// 取消已经申请的物流商单号
        /// </summary>
        public void Cancel(IList<Bill_order> _billOrderList)
        {
            // The print presenter fills this list, through ref, with the orders it changed. The
            // grid is refreshed with it whether or not an error text comes back.
            IList<Bill_order> _newBillOrderList=new List<Bill_order>();
            string errorMsg= this.OrdersPrintPresenter.Cancel(_billOrderList, ref _newBillOrderList);
            _orderListView.BatchEditRefresh(_newBillOrderList);
            // A null or empty message counts as success. The view's ShowErrorMsg displays both the
            // success text and any error text.
            if (string.IsNullOrEmpty(errorMsg))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(errorMsg);
            }
        }


        /// <summary>
        /// 获取新的电子面单号
        /// </summary>
        public void GetNewDzmdCode(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> _newBillOrderList = new List<Bill_order>();
            // Same contract as Cancel, but calls GetNewDzmdCodeLogic. Changed orders come back
            // through ref, and an empty message means success.
            string errorMsg = this.OrdersPrintPresenter.GetNewDzmdCodeLogic(_billOrderList, ref _newBillOrderList);
            _orderListView.BatchEditRefresh(_newBillOrderList);
            if (string.IsNullOrEmpty(errorMsg))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(errorMsg);
            }
        }

        /// <summary>
        /// 修改寄件信息
        /// </summary>
        public void ModifyKdInfo()
        {
            ModifyKdInfoPresenter.Start();
        }
        /// <summary>
        ///取消电子面单号
        /// </summary>
        /// <param name="_billOrderList">订单列表</param>
        public void CancelMailNo(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> _newBillOrderList = new List<Bill_order>();
            // Same contract as Cancel, but calls CancelMailNo on the print presenter.
            string errorMsg = this.OrdersPrintPresenter.CancelMailNo(_billOrderList, ref _newBillOrderList);
            _orderListView.BatchEditRefresh(_newBillOrderList);
            if (string.IsNullOrEmpty(errorMsg))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(errorMsg);
            }
        }
        /// <summary>
        /// sw快递打印
        /// </summary>
        public void PrintDelivery(IList<Bill_order> selectedOrders)
        {
            // Opens the delivery print view directly. Unlike the two methods below, it does not
            // check print settings first.
            this.OrdersPrintPresenter.StartDeliveryView(selectedOrders);
        }

        public void PrintLogistics(IList<Bill_order> selectedOrders)
        {
            // If no print settings exist yet, the settings dialog opens first and the settings are
            // read again afterwards. If they are still null, for example because the dialog closed
            // without saving, nothing is printed.
            Bill_printSet printSet = _printSetService.GetPrintSet();
            //判断打印设置是否已经保存； 如果没保存过，则调用打印设置界面； 如果保存过， 则调用对应的界面

            if (printSet == null)
            {
                this.PrintSetPresenter.Start();
            }
            printSet = _printSetService.GetPrintSet();

            if (printSet != null)
            {
                // Usemultiprinter chooses between the plurality and single logistics print views.
                if (printSet.Usemultiprinter)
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
            // Same settings check and re-read as PrintLogistics, but it chooses between the
            // combined delivery-and-logistics views.
            Bill_printSet printSet = _printSetService.GetPrintSet();
            //判断打印设置是否已经保存； 如果没保存过，则调用打印设置界面； 如果保存过， 则调用对应的界面

            if (printSet == null)
            {
                this.PrintSetPresenter.Start();
            }
            printSet = _printSetService.GetPrintSet();

            if (printSet != null)
            {
                if (printSet.Usemultiprinter)
                {
                    this.OrdersPrintPresenter.StartDeliveryAndLogisticsPluralityView(selectedOrders);

                }
                else
                {
                    this.OrdersPrintPresenter.StartDeliveryAndLogisticsSingleView(selectedOrders);

                }
            }
        }

        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo,int shipCompanyId, ref string message)
        {
            // The service writes any status or error text into message for the caller to show.
            return _orderListService.GetPackageDeliveryInfo(logistisctNo, shipCompanyId, ref message);
        }
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _orderListService.GetOrderByLogisticNo(logisticNo);
        }
        public void ShowOutletsSearchPage(string address, int companyId)
        {
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "OutletsSearch", "http://www.kuaidi100.com/network.jsp");
            // HttpUtility.UrlEncode escapes the address, so spaces and non-ASCII characters
            // survive in the query string.
            url = url + "?searchText=" + HttpUtility.UrlEncode(address);
            // The company parameter is added only when ToolServer.BaseData finds the ship company.
            // Otherwise the page opens with the address alone.
            Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(companyId);
            if(shipCompany!=null)
            {
                url = url + "&company=" + shipCompany.Kd100CompanyId;
            }
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        public void SearchColumnsAndData(Sys_shop shop, string buyerNick, string buyerName, string orderCode, string logicNo, string telPhone)
        {
            // Only a null list skips the reload. An empty list is still passed on for columns and
            // rows.
            IList<Bill_order> billList = _orderListService.GetBillListBy(shop, buyerNick, buyerName, orderCode, logicNo, telPhone);
            if (billList != null)
            {
                // This overload of GetOrderListColumnAndData wraps an already fetched list with
                // column definitions, instead of querying by filter values.
                OrderGridColumnAndDataEntity orderGridColumnAndData = _orderListService.GetOrderListColumnAndData(billList);
                _orderListView.LoadOrderListGridColumns(orderGridColumnAndData.billGridColumnList, orderGridColumnAndData.billColumnList);
                _orderListView.LoadOrderListGridData(orderGridColumnAndData.billOrderList);
            }
        }

        public void LoadOrderDetails(int sysId, int orderId)
        {
            // Unlike the single-argument overload, a null result leaves the detail pane unchanged.
            OrderAndProductDetailEntity order = _orderListService.GetOrderDetailInfoByOrderId(sysId, orderId);
            if (order != null)
            {
                _orderListView.LoadOrderAndProductDetails(order);
            }
        }

        public IList<Bill_order> GetOrderByLogisticNo(int sysId, string logisticNo)
        {
            // Same lookup as the single-argument overload, scoped by sysId in the service call.
            return _orderListService.GetOrderByLogisticNo(sysId, logisticNo);
        }

        public bool SaveProductShortName(int sysId, Bill_itemShortName orderProductShrtName)
        {
            return _orderListService.SaveProductShortName(sysId, orderProductShrtName);
        }

        public void SaveProductDetail(int sysId, Bill_orderProduct product)
        {
            _orderListService.SaveProductDetail(sysId, product);
        }

        public bool SaveOrderDetail(int sysId, Bill_order billOrder)
        {
            // The entity returned by the service is not used further, and the method reports true
            // whenever the call returns. Unlike the overload without sysId, no seller-remark
            // upload happens here.
            billOrder = _orderListService.SaveOrderDetail(sysId, billOrder);
            return true;
        }

        /// <summary>
        /// Same as GetBillOrder(string), but the service query is scoped by sysId. It returns the
        /// first match, or null.
        /// </summary>
        public Bill_order GetBillOrder(int sysId, string orderId)
        {
            IList<string> orderIdList = new List<string>();
            IList<Bill_order> billOrderList = new List<Bill_order>();
            orderIdList.Add(orderId);
            billOrderList = _orderListService.GetOrderListByOrderCodes(sysId, orderIdList);
            if (billOrderList.Count == 0)
            {
                return null;
            }
            else
            {
                return billOrderList[0];
            }
        }
        #endregion
    }
}
