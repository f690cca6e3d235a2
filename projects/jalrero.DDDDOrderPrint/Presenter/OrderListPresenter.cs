// OrderListPresenter: the presenter of the tool's order list, which StartOrderPrintPresenter starts; no part of this tool holds it, written after
// the Pinduoduo tool's presenter of the same name (part 202) with the members that the list view (its menu handlers, part 111, and its written
// half) calls, each doing what the Pinduoduo tool's does. The list is this tool's factory orders: 待回传 (state 1), 已回传 (2), 取消分配 (0),
// 售后 (5), 交易成功 (3), the deleted ones (作废); the order states are the numbers the tool's OrderListDao filters by (part 124's).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.DDDDOrderPrint.Common;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.View;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;

namespace jalrero.DDDDOrderPrint.Presenter
{
    /// <summary>
    /// 订单列表呈现器
    /// </summary>
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private OrderListView _orderListView;
        private IDownloadOfOrderDetailPresenter _downloadOfOrderDetailPresenter;
        private IBatchEditSellerNotePresenter _batchEditSellerNotePresenter;
        private IBatchSendItemPresenter _batchSendItemPresenter;
        private IExportOrderPresenter _exportOrderPresenter;
        private IBatchDeleteOrderListPresenter _batchDeleteOrderListPresenter;
        private IOrdersPrintPresenter _ordersPrintPresenter;
        private IColumnShowsSetPresenter _columnShowsSetPresenter;
        private IPrintSetPresenter _printSetPresenter;
        private IManageDeleveryPresenter _manageDeleveryPresenter;
        private IManageShortTitlePresenter _manageShortTitlePresenter;
        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;
        private IBatchTradeRatePresenter _batchTradeRatePresenter;
        private IBatchMigrationOrderListPresenter _batchMigrationOrderListPresenter;
        private IEditMerchantCodePresenter _editMerchantCodePresenter;
        private IKdnServiceSetPresenter _kdnServiceSetPresenter;
        private IWayBillCodeSharePresenter _wayBillCodeSharePresenter;

        public OrderListPresenter(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        #region 呈现器
        private IDownloadOfOrderDetailPresenter DownloadOfOrderDetailPresenter
        {
            get { return _downloadOfOrderDetailPresenter ?? (_downloadOfOrderDetailPresenter = ObjectGetter.GetPresenter<IDownloadOfOrderDetailPresenter>()); }
        }

        private IBatchEditSellerNotePresenter BatchEditSellerNotePresenter
        {
            get { return _batchEditSellerNotePresenter ?? (_batchEditSellerNotePresenter = ObjectGetter.GetPresenter<IBatchEditSellerNotePresenter>()); }
        }

        private IBatchSendItemPresenter BatchSendItemPresenter
        {
            get { return _batchSendItemPresenter ?? (_batchSendItemPresenter = ObjectGetter.GetPresenter<IBatchSendItemPresenter>()); }
        }

        private IExportOrderPresenter ExportOrderPresenter
        {
            get { return _exportOrderPresenter ?? (_exportOrderPresenter = ObjectGetter.GetPresenter<IExportOrderPresenter>()); }
        }

        private IBatchDeleteOrderListPresenter BatchDeleteOrderListPresenter
        {
            get { return _batchDeleteOrderListPresenter ?? (_batchDeleteOrderListPresenter = ObjectGetter.GetPresenter<IBatchDeleteOrderListPresenter>()); }
        }

        private IOrdersPrintPresenter OrdersPrintPresenter
        {
            get { return _ordersPrintPresenter ?? (_ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>()); }
        }

        private IColumnShowsSetPresenter ColumnShowsSetPresenter
        {
            get { return _columnShowsSetPresenter ?? (_columnShowsSetPresenter = ObjectGetter.GetPresenter<IColumnShowsSetPresenter>()); }
        }

        private IPrintSetPresenter PrintSetPresenter
        {
            get { return _printSetPresenter ?? (_printSetPresenter = ObjectGetter.GetPresenter<IPrintSetPresenter>()); }
        }

        private IManageDeleveryPresenter ManageDeleveryPresenter
        {
            get { return _manageDeleveryPresenter ?? (_manageDeleveryPresenter = ObjectGetter.GetPresenter<IManageDeleveryPresenter>()); }
        }

        private IManageShortTitlePresenter ManageShortTitlePresenter
        {
            get { return _manageShortTitlePresenter ?? (_manageShortTitlePresenter = ObjectGetter.GetPresenter<IManageShortTitlePresenter>()); }
        }

        private IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter
        {
            get { return _invoiceTemplateManagePresenter ?? (_invoiceTemplateManagePresenter = ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>()); }
        }

        private IBatchTradeRatePresenter BatchTradeRatePresenter
        {
            get { return _batchTradeRatePresenter ?? (_batchTradeRatePresenter = ObjectGetter.GetPresenter<IBatchTradeRatePresenter>()); }
        }

        private IBatchMigrationOrderListPresenter BatchMigrationOrderListPresenter
        {
            get { return _batchMigrationOrderListPresenter ?? (_batchMigrationOrderListPresenter = ObjectGetter.GetPresenter<IBatchMigrationOrderListPresenter>()); }
        }

        private IEditMerchantCodePresenter EditMerchantCodePresenter
        {
            get { return _editMerchantCodePresenter ?? (_editMerchantCodePresenter = ObjectGetter.GetPresenter<IEditMerchantCodePresenter>()); }
        }

        private IKdnServiceSetPresenter KdnServiceSetPresenter
        {
            get { return _kdnServiceSetPresenter ?? (_kdnServiceSetPresenter = ObjectGetter.GetPresenter<IKdnServiceSetPresenter>()); }
        }

        private IWayBillCodeSharePresenter WayBillCodeSharePresenter
        {
            get { return _wayBillCodeSharePresenter ?? (_wayBillCodeSharePresenter = ObjectGetter.GetPresenter<IWayBillCodeSharePresenter>()); }
        }
        #endregion

        #region 启动与关闭
        /// <summary>
        /// 显示订单列表：筛选条件，并按默认条件（全部店铺的待回传订单）查询
        /// </summary>
        public void Start()
        {
            _orderListView = new OrderListView();
            _orderListView.OrderListPresenter = this;
            if (CommonData.ToolView != null)
            {
                CommonData.ToolView.DisplayView(_orderListView);
            }
            _orderListView.InitcmbShop(_orderListService.GetShop());
            _orderListView.InitcmbOrderState(GetOrderStates());
            _orderListView.InitcmbPrintState(GetAllPrintState());
            _orderListView.InitcmbOrderTime(GetAllOrderDayList());
            _orderListView.SearchData();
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

        /// <summary>
        /// 订单状态（OrderListDao 按这些数字筛选：0 state=1，1 state=0，2 state=2，3 state=5，4 state=3，5 已作废）
        /// </summary>
        private IList<Bean> GetOrderStates()
        {
            return new List<Bean>
            {
                new Bean { Name = "全部订单", Value = "-1" },
                new Bean { Name = "待回传订单", Value = "0" },
                new Bean { Name = "已回传订单", Value = "2" },
                new Bean { Name = "取消分配订单", Value = "1" },
                new Bean { Name = "售后订单", Value = "3" },
                new Bean { Name = "交易成功订单", Value = "4" },
                new Bean { Name = "已作废订单", Value = "5" }
            };
        }

        /// <summary>
        /// 快递单/发货单打印状态
        /// </summary>
        private IList<Bean> GetAllPrintState()
        {
            return new List<Bean>
            {
                new Bean { Name = "全部打印状态", Value = "-1" },
                new Bean { Name = "快递/发货单都未打印", Value = "0" },
                new Bean { Name = "仅快递单已打印", Value = "1" },
                new Bean { Name = "仅发货单已打印", Value = "2" },
                new Bean { Name = "都已打印", Value = "3" }
            };
        }

        /// <summary>
        /// 下单/付款时间（OrderListDao 的时间条件）
        /// </summary>
        private IList<Bean> GetAllOrderDayList()
        {
            return new List<Bean>
            {
                new Bean { Name = "所有下单时间", Value = "-1" },
                new Bean { Name = "近1天下单", Value = "1" },
                new Bean { Name = "近3天下单", Value = "3" },
                new Bean { Name = "近7天下单", Value = "7" },
                new Bean { Name = "近15天下单", Value = "15" }
            };
        }
        #endregion

        #region 查询
        /// <summary>
        /// 根据搜索条件查询列表显示字段和显示值并显示
        /// </summary>
        public void SearchColumnsAndData(OrderListSearchConditionEntity condition)
        {
            OrderGridColumnAndDataEntity data = ExcuteUseProgessBar.Excute("查询", SearchColumnsAndData, condition) as OrderGridColumnAndDataEntity;
            if (data == null)
            {
                return;
            }
            _orderListView.LoadOrderListGridColumns(data.billGridColumnList, data.billColumnList);
            _orderListView.LoadOrderListGridData(data.billOrderList);
        }

        private object SearchColumnsAndData(params object[] parms)
        {
            OrderListSearchConditionEntity condition = parms[0] as OrderListSearchConditionEntity;
            return _orderListService.GetOrderListColumnAndData(condition.shopId, condition.orderState, condition.printState, condition.keyWord, condition.orderTimeValue,
                condition.sortingStyle, 0, condition.pageNum, condition.unite, condition.shipCompanyId);
        }

        /// <summary>
        /// 加载订单详情
        /// </summary>
        public void LoadOrderDetails(int orderId)
        {
            _orderListView.LoadOrderAndProductDetails(_orderListService.GetOrderDetailInfoByOrderId(orderId));
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return _orderListService.GetBillOrderById(orderId);
        }

        public Bill_order GetOrder(int id)
        {
            return _orderListService.GetOrder(id);
        }

        private void RefreshBatchEdit()
        {
            if (_orderListView != null)
            {
                _orderListView.SearchData();
            }
        }
        #endregion

        #region 订单作业
        /// <summary>
        /// 下载订单
        /// </summary>
        public void DownloadOrder(int shopId, string shopCode)
        {
            int downloadCount;
            bool isStart = DownloadOfOrderDetailPresenter.Start(string.Empty, shopId, false, shopCode, out downloadCount);
            // a download may add shops
            _orderListView.InitcmbShop(_orderListService.GetShop());
            if (isStart)
            {
                RefreshBatchEdit();
            }
        }

        public void OnBatchEditSellerNote(IList<int> codeList)
        {
            IList<Bill_order> orderList;
            if (BatchEditSellerNotePresenter.Start(codeList, out orderList) == DialogResult.OK && orderList != null && orderList.Count > 0)
            {
                _orderListView.BatchEditRefresh(orderList);
            }
            BatchEditSellerNotePresenter.Dispose();
        }

        /// <summary>
        /// 回传（发货）：回传后订单状态改变，重新查询
        /// </summary>
        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList)
        {
            BatchSendItemPresenter.Start(cannotSendCount, orderList);
            RefreshBatchEdit();
        }

        public void ShowExportView(IList<int> exportOrderIdList, bool isDelete)
        {
            ExportOrderPresenter.ExportOrderIdList = exportOrderIdList;
            ExportOrderPresenter.Start(isDelete);
            if (isDelete)
            {
                RefreshBatchEdit();
            }
        }

        public void OnBatchDeleteOrderList(int shopId)
        {
            BatchDeleteOrderListPresenter.Start(shopId);
            RefreshBatchEdit();
        }

        public void OnBatchTradeRate(IList<int> orderIdList)
        {
            BatchTradeRatePresenter.Start(0, orderIdList);
            RefreshBatchEdit();
        }

        public void BatchMigrationOrderList(int shopId)
        {
            BatchMigrationOrderListPresenter.Start(shopId);
            RefreshBatchEdit();
        }
        #endregion

        #region 打印
        public void PrintDelivery(IList<Bill_order> selectedOrders)
        {
            OrdersPrintPresenter.StartDeliveryView(selectedOrders);
            _orderListView.BatchEditRefresh(selectedOrders);
        }

        public void PrintLogistics(IList<Bill_order> selectedOrders)
        {
            OrdersPrintPresenter.StartLogisticsSingleView(selectedOrders);
            _orderListView.BatchEditRefresh(selectedOrders);
        }

        /// <summary>
        /// 取消电子面单号（isPddNot：false 已绑定店铺的拼多多面单，true 非拼多多账号授权的面单）
        /// </summary>
        public void PddWaybillDisCard(IList<Bill_order> billOrderList, bool isPddNot)
        {
            IList<Bill_order> repertOrders = new List<Bill_order>();
            string result = OrdersPrintPresenter.PddWaybillDisCard(billOrderList, ref repertOrders, isPddNot);
            _orderListView.BatchEditRefresh(repertOrders);
            _orderListView.ShowErrorMsg(string.IsNullOrEmpty(result) ? "取消电子面单号成功" : result);
        }

        /// <summary>
        /// 厂家代打电子面单取消回传
        /// </summary>
        public void CJDDWaybillCancel(IList<Bill_order> billOrderList)
        {
            IList<Bill_order> repertOrders = new List<Bill_order>();
            string result = OrdersPrintPresenter.PddCJDDWaybillCancel(billOrderList, ref repertOrders);
            _orderListView.BatchEditRefresh(repertOrders);
            _orderListView.ShowErrorMsg(string.IsNullOrEmpty(result) ? "电子面单取消回传成功" : result);
        }

        /// <summary>
        /// 京东：为选中的订单重新获取一个电子面单号
        /// </summary>
        public void GetNewJDCode(IList<Bill_order> billOrderList)
        {
            IList<Bill_order> repertOrders = new List<Bill_order>();
            string result = OrdersPrintPresenter.JDNewWaybillCodeGet(billOrderList, ref repertOrders);
            _orderListView.BatchEditRefresh(repertOrders);
            _orderListView.ShowErrorMsg(string.IsNullOrEmpty(result) ? "获取当前订单的又一电子面单号成功" : result);
        }

        public void ShowPrintBottomSheetView(Bill_order order)
        {
            PrintBottomSheetView view = new PrintBottomSheetView();
            view.Presenter = OrdersPrintPresenter;
            view.InitialView(order);
            view.ShowDialog();
        }

        public void ShowTMSSetView()
        {
            OrdersPrintPresenter.ShowTMSSetView();
        }

        public void ShowNotPddSetView()
        {
            OrdersPrintPresenter.ShowNotPddSetView();
        }

        public void DeleteSplitRecordAll()
        {
            _orderListService.DeleteSplitRecordAll();
        }
        #endregion

        #region 设置
        public void OnColumnShowSetting()
        {
            if (ColumnShowsSetPresenter.Start() == DialogResult.OK)
            {
                RefreshBatchEdit();
            }
        }

        public void OnPrintSet()
        {
            PrintSetPresenter.Start();
        }

        public void OnManageDelevery()
        {
            ManageDeleveryPresenter.Start();
        }

        public void OnManageShortTitle()
        {
            ManageShortTitlePresenter.Start();
            ManageShortTitlePresenter.Dispose();
        }

        public void OnInvoiceTmpManage()
        {
            InvoiceTemplateManagePresenter.Start();
        }

        public void ShowJDCodeView()
        {
            EditMerchantCodePresenter.Start();
        }

        public void ShowJDSuperZoneSet()
        {
            new JDSuperZoneSetView().ShowDialog();
        }

        public void ShowNumsCountTip()
        {
            SetNumsCountShowView view = new SetNumsCountShowView();
            view.InitView();
            view.ShowDialog();
        }

        public void ShowPrintTipSet()
        {
            new PrintTipSetView().ShowDialog();
        }

        public void ShowKdnServiceView()
        {
            KdnServiceSetPresenter.Start();
        }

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
        #endregion
    }
}
