// OrderListPresenter: the order list presenter that the tool's ToolPresenter starts (no part of this tool holds it), written after the Kuaishou
// tool's (part 222), whose services and dialogs this tool's copy, with the members this tool's OrderListView calls: it shows the list in the
// tool's tab, fills its boxes, searches (offering the mergeable orders first, as 合并功能设置 says), loads and saves an order's detail, and hands
// each button's job to its presenter, service or the order modules' dialogs.
using System.Collections.Generic;
using System.Windows.Forms;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using IPrintSetPresenter = jalrero.VPHOrderPrint.IPresenter.IPrintSetPresenter;
using jalrero.VPHOrderPrint.Common;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.VPHOrderPrint.Presenter
{
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private readonly IPrintSetService _printSetService;
        private readonly IColumnShowsSetService _columnShowsSetService;
        private OrderListView _orderListView;
        /// <summary>
        /// 打开工具后的第一次查询：有可合并的待发货订单时询问是否优先处理
        /// </summary>
        private bool _askUnite;

        public OrderListPresenter(IOrderListService orderListService, IPrintSetService printSetService, IColumnShowsSetService columnShowsSetService)
        {
            _orderListService = orderListService;
            _printSetService = printSetService;
            _columnShowsSetService = columnShowsSetService;
        }

        /// <summary>
        /// 订单列表视图（第一次读取时创建）
        /// </summary>
        private OrderListView View
        {
            get
            {
                if (_orderListView == null)
                {
                    _orderListView = new OrderListView();
                    _orderListView.OrderListPresenter = this;
                }
                return _orderListView;
            }
        }

        private static T Get<T>(ref T presenter) where T : class
        {
            if (presenter == null)
            {
                presenter = ObjectGetter.GetPresenter<T>();
            }
            return presenter;
        }

        private IDownloadOfOrderDetailPresenter _downloadOfOrderDetailPresenter;
        private IBatchDeleteOrderPresenter _batchDeleteOrderPresenter;
        private IBatchDeleteOrderListPresenter _batchDeleteOrderListPresenter;
        private IExportOrderPresenter _exportOrderPresenter;
        private IBatchSendItemPresenter _batchSendItemPresenter;
        private IBatchTradeRatePresenter _batchTradeRatePresenter;
        private IBatchEditPrintInfoPresenter _batchEditPrintInfoPresenter;
        private IBatchEditSellerNotePresenter _batchEditSellerNotePresenter;
        private IBatchEditSalerInfoPresenter _batchEditSalerInfoPresenter;
        private IOrdersPrintPresenter _ordersPrintPresenter;
        private IPrintSetPresenter _printSetPresenter;
        private IBillOfLoadingPresenter _billOfLoadingPresenter;
        private IBillOrderSortSettingPresenter _billOrderSortSettingPresenter;
        private IManageShortTitlePresenter _manageShortTitlePresenter;
        private IColumnShowsSetPresenter _columnShowSetPresenter;
        private IManageDeleveryPresenter _manageDeleveryPresenter;
        private IAddDzmdInfoPresenter _addDzmdInfoPresenter;
        private IShipTemplateManagePresenter _shipTemplateManagePresenter;
        private IDefaultProvincePresenter _defaultProvincePresenter;
        private Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;
        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        private IModifyKdInfoPresenter _modifyKdInfoPresenter;
        private ILogisticsNoCountPresenter _logisticsNoCountPresenter;
        private IExpressTransferSetPresenter _expressTransferSetPresenter;
        private IWaybillCountPresenter _waybillCountPresenter;

        /// <summary>
        /// 显示订单列表：删除已删除网店的订单，初始化条件框，查询待发货订单
        /// </summary>
        public void Start()
        {
            ExcuteUseProgessBar.Excute("删除已删除网店订单", DeleteOrder, null);
            if (null != CommonData.ToolView)
            {
                CommonData.ToolView.DisplayView(View);
            }
            View.InitcmbShop(_orderListService.GetShop());
            View.InitcmbOrderState(GetOrderStates());
            View.InitcmbPrintState(GetAllPrintState());
            View.InitcmbOrderTime(GetAllOrderDayList());
            View.InitcmbSorting();
            View.InitcmbSearchCondition();
            View.InitcmbUnite();
            View.InitcmbExpressCompany(_orderListService.GetAllExpressCompany());
            _askUnite = true;
            View.SearchData();
        }

        private object DeleteOrder(params object[] parms)
        {
            _orderListService.DelOrder();
            return true;
        }

        public void Dispose()
        {
            if (_orderListView != null)
            {
                _orderListView.Parent = null;
                _orderListView.Dispose();
                _orderListView = null;
            }
        }

        #region 条件
        /// <summary>
        /// 订单状态（值为订单Dao的查询状态：0 待发货，1 待付款，2 已发货，4 交易成功，3 售后，5 已作废）
        /// </summary>
        private static IList<Bean> GetOrderStates()
        {
            return new List<Bean> { new Bean("所有订单", "-1"), new Bean("待发货订单", "0"), new Bean("待付款订单", "1"), new Bean("已发货订单", "2"),
                new Bean("交易成功订单", "4"), new Bean("售后订单", "3"), new Bean("已作废订单", "5") };
        }

        /// <summary>
        /// 打印状态：0 都未打印，1 仅快递单已打印，2 仅发货单已打印，3 都已打印
        /// </summary>
        private static IList<Bean> GetAllPrintState()
        {
            return new List<Bean> { new Bean("全部打印状态", "-1"), new Bean("快递/发货单都未打印", "0"), new Bean("仅快递单已打印", "1"),
                new Bean("仅发货单已打印", "2"), new Bean("快递/发货单都已打印", "3") };
        }

        private static IList<Bean> GetAllOrderDayList()
        {
            return new List<Bean> { new Bean("所有下单时间", "-1"), new Bean("   近1天下单", "1"), new Bean("   近3天下单", "3"), new Bean("   近7天下单", "7"),
                new Bean("   近15天下单", "15"), new Bean("所有付款时间", "-2"), new Bean("   近1天付款", "2"), new Bean("   近3天付款", "6"),
                new Bean("   近7天付款", "14"), new Bean("   近15天付款", "30") };
        }

        public IList<Sys_shop> GetAllShop()
        {
            return _orderListService.GetAllShop();
        }
        #endregion

        #region 查询与详情
        /// <summary>
        /// 查询订单列表。待发货订单中有可合并的订单时：选了“仅显示可合并订单”就只列它们；打开工具后的第一次查询，
        /// 合并功能设置未关闭自动分拣时询问是否优先处理（合并提示未关闭时）
        /// </summary>
        public void SearchColumnsAndData(OrderListSearchConditionEntity searchEntity)
        {
            bool askUnite = _askUnite;
            _askUnite = false;
            OrderGridColumnAndDataEntity entity = null;
            bool autoUnite = !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "VPHUnite", "VPHIsUnite", ""));
            if (searchEntity.unite == 1 || (askUnite && autoUnite && searchEntity.orderState == 0))
            {
                OrderGridColumnAndDataEntity unite = ExcuteUseProgessBar.Excute("分拣合并订单", SearchUniteBillOrderList, searchEntity.shopId) as OrderGridColumnAndDataEntity;
                if (unite != null && unite.billOrderList != null && unite.billOrderList.Count > 1)
                {
                    bool showMessage = !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "VPHUniteShow", "VPHUniteShow", ""));
                    if (searchEntity.unite == 1 || (showMessage && ShowUniteMessage("待发货订单中存在可合并订单，是否优先处理？", true) == DialogResult.OK))
                    {
                        entity = unite;
                    }
                }
                else if (searchEntity.unite == 1)
                {
                    entity = unite;
                }
            }
            if (entity == null)
            {
                entity = ExcuteUseProgessBar.Excute("查询", SearchColumnsAndData, searchEntity) as OrderGridColumnAndDataEntity;
            }
            if (entity == null)
            {
                return;
            }
            if (entity.billGridColumnList == null)
            {
                OrderGridColumnAndDataEntity columns = _orderListService.GetOrderListColumnAndData(new OrderListSearchConditionEntity { shopId = -1, orderState = searchEntity.orderState, printState = -1, orderTimeValue = -1, keyWord = string.Empty, combinationSort = "-1", infoName = "-1", pageNum = 1, dicProvinceId = new Dictionary<bool, string>() });
                entity.billGridColumnList = columns.billGridColumnList;
                entity.billColumnList = columns.billColumnList;
            }
            View.LoadOrderListGridColumns(entity.billGridColumnList, entity.billColumnList);
            View.LoadOrderListGridData(entity.billOrderList);
        }

        private object SearchColumnsAndData(params object[] parms)
        {
            return _orderListService.GetOrderListColumnAndData(parms[0] as OrderListSearchConditionEntity);
        }

        private object SearchUniteBillOrderList(params object[] parms)
        {
            return _orderListService.GetUniteBillorderList(DataConvert.ToInt(parms[0]));
        }

        private static DialogResult ShowUniteMessage(string message, bool unite)
        {
            SearchMessageShow searchMessageShow = new SearchMessageShow();
            searchMessageShow.InitView(message, unite);
            return searchMessageShow.ShowDialog();
        }

        public void LoadOrderDetails(int orderId)
        {
            View.LoadOrderAndProductDetails(_orderListService.GetOrderDetailInfoByOrderId(orderId));
        }

        /// <summary>
        /// 保存订单详情（备注、收货信息、快递公司与运单号），备注只存在本地（唯品会没有备注接口）
        /// </summary>
        public bool SaveOrderDetail(Bill_order billOrder)
        {
            return _orderListService.SaveOrderDetail(billOrder) != null;
        }

        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _orderListService.SaveProductShortName(orderProductShrtName);
        }

        public void SaveProductDetail(Bill_orderProduct product)
        {
            _orderListService.SaveProductDetail(product);
        }

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return _orderListService.GetLogisticsNoCountByOrderCode(orderCode);
        }

        public void UpdateBillColumn(Bill_column column)
        {
            _columnShowsSetService.UpdateBillColumn(column);
        }

        /// <summary>
        /// 设置订单的所在地区（省、市、区对话框）
        /// </summary>
        public void SettingLocationCity(int sysId)
        {
            DistinctSettingView distinctSettingView = new DistinctSettingView();
            distinctSettingView.OrderListPresenter = this;
            distinctSettingView.LoadProvince(_orderListService.GetProvince(1));
            if (distinctSettingView.ShowDialog() == DialogResult.OK)
            {
                View.SettingDistinct(distinctSettingView._locationCity, distinctSettingView._distinctId);
            }
        }

        public IList<Bean> GetAllCityByProvinceId(int provinceId)
        {
            return _orderListService.GetAllCityByProvinceId(1, provinceId);
        }

        public IList<Bean> GetAllDistrictByCityId(int cityId)
        {
            return _orderListService.GetAllDistrictByCityId(1, cityId);
        }

        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            return _orderListService.GetPackageDeliveryInfo(logistisctNo, shipCompanyId, ref message);
        }

        public void FollowLogistisc()
        {
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "LogisticsFollowing", "");
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        public void ShowOutletsSearchPage(string address, int companyId)
        {
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "OutletsSearch", "http://www.kuaidi100.com/network.jsp");
            url = url + "?searchText=" + System.Web.HttpUtility.UrlEncode(address);
            Sys_shipCompany company = ToolServer.BaseData.GetShipCompanyById(companyId);
            if (company != null)
            {
                url = url + "&company=" + company.Kd100CompanyId;
            }
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 高级查询
        /// </summary>
        public void ShowHighSearchView()
        {
            HighSearchView highSearchView = new HighSearchView();
            highSearchView.InitcmbShop(_orderListService.GetShop());
            highSearchView.InitcmbOrderState(GetOrderStates());
            highSearchView.InitcmbExpressPrintState(GetPrintState());
            highSearchView.InitcmbSendPrintState(GetPrintState());
            highSearchView.InitcmbBillOfLoading(GetPrintState());
            highSearchView.InitcmbOrderTime(GetAllDayList());
            highSearchView.InitcmbPayTime(GetAllDayList());
            highSearchView.InitcmbSendGoodsTime(GetAllDayList());
            highSearchView.InitCmbPrintTime();
            if (highSearchView.ShowDialog() == DialogResult.OK)
            {
                View.LoadOrderListGridData(_orderListService.GetOrderListColumnAndDataByHighCondition(highSearchView.GetAllCondition()));
                highSearchView.Close();
            }
        }

        private static IList<Bean> GetPrintState()
        {
            return new List<Bean> { new Bean("全部状态", "-1"), new Bean("已打印", "1"), new Bean("未打印", "0") };
        }

        private static IList<Bean> GetAllDayList()
        {
            return new List<Bean> { new Bean("未选择", "-1"), new Bean("近1天", "1"), new Bean("近3天", "3"), new Bean("近7天", "7"),
                new Bean("近15天", "15"), new Bean("近1月", "30"), new Bean("近3月", "90") };
        }

        /// <summary>
        /// 漏单查询：按打印批次与打印序号列出订单
        /// </summary>
        public void MissedOrderSearchView()
        {
            IList<Bean> times = new List<Bean>();
            foreach (Bill_order item in _orderListService.GetOrdersByState() ?? new List<Bill_order>())
            {
                if (!string.IsNullOrEmpty(item.PrintBatchTime))
                {
                    times.Add(new Bean(item.PrintBatchTime + " 已打印", item.PrintBatchTime));
                }
            }
            MissedOrderView missedOrderView = new MissedOrderView();
            missedOrderView.InitalView(times);
            if (missedOrderView.ShowDialog() == DialogResult.OK)
            {
                OrderMissedViewEntity condition = missedOrderView.GetAllCondition();
                if (condition.printIndex.Contains(",") && condition.printIndex.Contains("-"))
                {
                    return;
                }
                View.LoadOrderListGridData(_orderListService.GetOrdersByPageCondition(condition.printTime, condition.printIndex));
            }
        }

        public void SetBillOrderSort()
        {
            Get(ref _billOrderSortSettingPresenter).Start();
            _billOrderSortSettingPresenter.Dispose();
        }

        public void SetBillOrderUnite()
        {
            SetBillOrderUnitView setBillOrderUnitView = new SetBillOrderUnitView();
            setBillOrderUnitView.InitView();
            setBillOrderUnitView.ShowDialog();
        }
        #endregion

        #region 下载、删除、导出、发货
        /// <summary>
        /// 下载订单（或按订单编号重新下载所选订单），之后刷新网店与列表
        /// </summary>
        public void DownloadOrder(string orderCodes, int shopId, bool onlyRefreshSelectedOrders)
        {
            onlyRefreshSelectedOrders = onlyRefreshSelectedOrders && !string.IsNullOrEmpty(orderCodes);
            int count;
            bool ok = Get(ref _downloadOfOrderDetailPresenter).Start(orderCodes, shopId, onlyRefreshSelectedOrders, out count);
            View.InitcmbShop(_orderListService.GetShop());
            if (ok && count > 0)
            {
                if (onlyRefreshSelectedOrders)
                {
                    List<string> codes = new List<string>(orderCodes.Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries));
                    View.BatchEditRefresh(_orderListService.GetOrderListByOrderCodes(codes));
                }
                else
                {
                    View.SearchData();
                }
            }
        }

        public void OnBatchDeleteOrder(IList<int> codeList)
        {
            if (Get(ref _batchDeleteOrderPresenter).Start(codeList) == DialogResult.OK)
            {
                View.BatchDeleteRefresh(codeList);
            }
            _batchDeleteOrderPresenter.Dispose();
        }

        /// <summary>
        /// 删除历史订单
        /// </summary>
        public void OnBatchDeleteOrderList(int shopid)
        {
            Get(ref _batchDeleteOrderListPresenter).Start();
            View.SearchData();
        }

        public void AbandonOrder(IList<int> codeList)
        {
            _orderListService.AbandonOrder(codeList);
            View.SearchData();
        }

        public void RecoveryOrder(IList<int> codeList)
        {
            _orderListService.RecoveryOrder(codeList);
            View.SearchData();
        }

        public void ShowExportView(IList<int> exportOrderIdList)
        {
            Get(ref _exportOrderPresenter).ExportOrderIdList = exportOrderIdList;
            _exportOrderPresenter.Start();
        }

        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            bool ok = _orderListService.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
            View.RefreshPrintState(orderIdList, isPrinted, isLogistisc);
            return ok;
        }

        /// <summary>
        /// 批量发货，之后重新查询
        /// </summary>
        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList)
        {
            Get(ref _batchSendItemPresenter).Start(cannotSendCount, orderList);
            View.SearchData();
        }

        public void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList)
        {
            Get(ref _batchTradeRatePresenter).Start(cannotTradeRateCount, orderIdList);
            View.SearchData();
        }

        /// <summary>
        /// 批量发货提醒：按短信模板（发货提醒，类型 2）给所选订单的收货人发短信
        /// </summary>
        public void SendSmsMessage(IList<Bill_order> orderList)
        {
            string message = Get(ref _batchSendItemPresenter).SendSmsMessage(null, orderList, 2);
            if (string.IsNullOrEmpty(message))
            {
                View.ShowErrorMsg("批量发送发货提醒短信成功!");
            }
            else if (!message.Contains("未开通短信营销"))
            {
                View.ShowErrorMsg(message);
            }
        }
        #endregion

        #region 批量修改
        public void OnBatchEditPrintInfo(IList<int> codeList)
        {
            IList<Bill_order> resultList;
            if (Get(ref _batchEditPrintInfoPresenter).Start(codeList, out resultList) == DialogResult.OK && resultList != null)
            {
                View.BatchEditRefresh(resultList);
            }
            _batchEditPrintInfoPresenter.Dispose();
        }

        public void OnBatchEditSellerNote(IList<int> codeList)
        {
            IList<Bill_order> resultList;
            if (Get(ref _batchEditSellerNotePresenter).Start(codeList, out resultList) == DialogResult.OK && resultList != null)
            {
                View.BatchEditRefresh(resultList);
            }
            _batchEditSellerNotePresenter.Dispose();
        }

        public void OnBatchEditSalerInfo(IList<int> codeList)
        {
            IList<Bill_order> resultList;
            if (Get(ref _batchEditSalerInfoPresenter).Start(codeList, out resultList) == DialogResult.OK && resultList != null)
            {
                View.BatchEditRefresh(resultList);
            }
            _batchEditSalerInfoPresenter.Dispose();
        }
        #endregion

        #region 打印与电子面单
        private IOrdersPrintPresenter OrdersPrintPresenter
        {
            get { return Get(ref _ordersPrintPresenter); }
        }

        public void PrintDelivery(IList<Bill_order> selectedOrders)
        {
            OrdersPrintPresenter.StartDeliveryView(selectedOrders);
            View.BatchEditRefresh(_orderListService.GetOrderListByIds(GetIds(selectedOrders)));
        }

        /// <summary>
        /// 打印快递单：还没有打印设置时先打开打印设置
        /// </summary>
        public void PrintLogistics(IList<Bill_order> selectedOrders)
        {
            if (HasPrintSet())
            {
                OrdersPrintPresenter.StartLogisticsSingleView(selectedOrders);
                View.BatchEditRefresh(_orderListService.GetOrderListByIds(GetIds(selectedOrders)));
            }
        }

        public void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders)
        {
            if (HasPrintSet())
            {
                OrdersPrintPresenter.StartDeliveryAndLogisticsSingleView(selectedOrders);
                View.BatchEditRefresh(_orderListService.GetOrderListByIds(GetIds(selectedOrders)));
            }
        }

        /// <summary>
        /// 打印多个运单号（拆单）
        /// </summary>
        public void PrintSplitLogistics(IList<Bill_order> selectedOrders)
        {
            if (HasPrintSet())
            {
                OrdersPrintPresenter.StartSplitLogisticsSingleView(selectedOrders);
                View.BatchEditRefresh(_orderListService.GetOrderListByIds(GetIds(selectedOrders)));
            }
        }

        private bool HasPrintSet()
        {
            if (_printSetService.GetPrintSet() == null)
            {
                OnPrintSet();
            }
            return _printSetService.GetPrintSet() != null;
        }

        private static IList<int> GetIds(IList<Bill_order> orders)
        {
            IList<int> ids = new List<int>();
            foreach (Bill_order order in orders)
            {
                ids.Add(order.Id);
            }
            return ids;
        }

        public void BillOfLoading(IList<Bill_order> selectedOrders)
        {
            Get(ref _billOfLoadingPresenter).Start(selectedOrders);
        }

        /// <summary>
        /// 回收电子面单号
        /// </summary>
        public void Cancel(IList<Bill_order> billOrderList)
        {
            IList<Bill_order> orders = new List<Bill_order>();
            string errmsg = OrdersPrintPresenter.Cancel(billOrderList, ref orders);
            View.BatchEditRefresh(orders);
            View.ShowErrorMsg(string.IsNullOrEmpty(errmsg) ? "取消电子面单号成功" : errmsg);
        }

        /// <summary>
        /// 回收网点运单号
        /// </summary>
        public void CancelMailNo(IList<Bill_order> billOrderList)
        {
            IList<Bill_order> orders = new List<Bill_order>();
            string errmsg = OrdersPrintPresenter.CancelMailNo(billOrderList, ref orders);
            View.BatchEditRefresh(orders);
            View.ShowErrorMsg(string.IsNullOrEmpty(errmsg) ? "取消电子面单号成功" : errmsg);
        }

        /// <summary>
        /// 获取新的电子面单号（换货单）
        /// </summary>
        public void GetNewDzmdCode(IList<Bill_order> billOrderList)
        {
            IList<Bill_order> orders = new List<Bill_order>();
            string errmsg = OrdersPrintPresenter.GetNewDzmdCodeLogic(billOrderList, ref orders);
            View.BatchEditRefresh(orders);
            if (string.IsNullOrEmpty(errmsg))
            {
                View.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else if (errmsg != "未订购")
            {
                ShowLogisticsNoRecordView recordView = new ShowLogisticsNoRecordView();
                recordView.Start(errmsg);
                recordView.ShowDialog();
            }
        }

        public string CreateBSOrder(IList<int> orderIdList)
        {
            return OrdersPrintPresenter.CreateBSOrder(orderIdList);
        }
        #endregion

        #region 系统设置
        public void OnPrintSet()
        {
            Get(ref _printSetPresenter).Start();
        }

        public void OnShipTemplateManage()
        {
            Get(ref _shipTemplateManagePresenter).Start();
        }

        public void ShowDefaultProvince()
        {
            Get(ref _defaultProvincePresenter).ShowView();
        }

        public void OnInvoiceTmpManage()
        {
            Get(ref _invoiceTemplateManagePresenter).Start();
        }

        public void OnManageShortTitle()
        {
            Get(ref _manageShortTitlePresenter).Start();
            _manageShortTitlePresenter.Dispose();
        }

        public void OnColumnShowSetting()
        {
            if (Get(ref _columnShowSetPresenter).Start() == DialogResult.OK)
            {
                View.SearchData();
            }
            _columnShowSetPresenter.Dispose();
        }

        public void OnManageDelevery()
        {
            Get(ref _manageDeleveryPresenter).Start();
            _manageDeleveryPresenter.Dispose();
        }

        public void CanDzmdManage()
        {
            Get(ref _dzmdShipTemplatePresenter).Start(0);
        }

        public void ModifyKdInfo()
        {
            Get(ref _modifyKdInfoPresenter).Start();
        }

        public void ShowLogisticsNoCount(int sysId)
        {
            Get(ref _logisticsNoCountPresenter).Start(sysId);
        }

        public void ShowExperessTransferSet()
        {
            Get(ref _expressTransferSetPresenter).Start();
        }

        /// <summary>
        /// 顺丰月结账号设置
        /// </summary>
        public void ShowSFSet()
        {
            Get(ref _addDzmdInfoPresenter).Start();
        }

        public void ShowWaybillCount()
        {
            Get(ref _waybillCountPresenter).Start(SysHelper.CurrSysId);
        }
        #endregion
    }
}
