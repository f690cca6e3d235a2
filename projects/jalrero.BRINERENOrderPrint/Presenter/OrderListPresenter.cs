// OrderListPresenter: the presenter of the tool's order list (no part of this tool holds it), after the Kuaishou tool's OrderListPresenter
// (part 222) in its plainest form: it shows the order list view (part 243 with its written half) in the tool's tab and serves it: the
// Haoshiqi shops and 添加网店, the list by its conditions, the download (DownloadOfOrderDetailService), the note and flag, delete, export, and
// opens the tool's dialogs through their presenters: ship (发货) and the ship of chosen sub-orders, rating, bill of loading, print settings and
// senders; delivery notes and express slips print through the print presenters.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.BRINERENOrderPrint.Common;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.DbEntity.ViewEntity;
using jalrero.BRINERENOrderPrint.IPresenter;
using jalrero.BRINERENOrderPrint.IService;
using jalrero.BRINERENOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.BRINERENOrderPrint.Presenter
{
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private readonly IDownloadOfOrderDetailService _downloadOfOrderDetailService;
        private OrderListView _orderListView;

        public OrderListPresenter(IOrderListService orderListService, IDownloadOfOrderDetailService downloadOfOrderDetailService)
        {
            _orderListService = orderListService;
            _downloadOfOrderDetailService = downloadOfOrderDetailService;
        }

        /// <summary>
        /// 显示订单列表：网店、查询条件，并查询第一页
        /// </summary>
        public void Start()
        {
            if (_orderListView == null)
            {
                _orderListView = new OrderListView();
                _orderListView.OrderListPresenter = this;
            }
            CommonData.ToolView.DisplayView(_orderListView);
            _orderListView.InitView();
        }

        public IList<BeanWithImg> GetShop()
        {
            return _orderListService.GetShop();
        }

        /// <summary>
        /// 添加好食期网店（外壳程序的网店设置）
        /// </summary>
        public bool CreateNewShop()
        {
            return ToolServer.ShopData.AddNewShopBySys(SysHelper.CurrSysId);
        }

        public IList<Bill_order> SearchOrders(OrderListSearchConditionEntity condition, out int pageCount, out int orderCount)
        {
            return _orderListService.GetOrderList(condition, out pageCount, out orderCount);
        }

        public IList<Bill_orderProduct> GetOrderProducts(int orderId)
        {
            return _orderListService.GetOrderProducts(orderId);
        }

        /// <summary>
        /// 下载订单：先取订单总数（下载窗口的顺序），下载全部待发货订单时报告这个总数
        /// </summary>
        public DownloadMessage DownloadOrder(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage count = _downloadOfOrderDetailService.GetOrderTotalResults(orderConditionEntity);
            DownloadMessage message = _downloadOfOrderDetailService.DownloadOrderDetail(orderConditionEntity);
            if (message.IsOk && !orderConditionEntity.IsSearchByCode)
            {
                message.TotalResults = count.TotalResults;
            }
            return message;
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return _orderListService.GetBillOrderById(orderId);
        }

        /// <summary>
        /// 保存订单（备注、旗帜）
        /// </summary>
        public bool SaveOrderDetail(Bill_order billOrder)
        {
            try
            {
                _orderListService.SaveOrder(billOrder);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return false;
            }
        }

        public void DeleteOrder(IList<int> orderIdList)
        {
            _orderListService.DeleteOrder(orderIdList);
        }

        /// <summary>
        /// 导出订单
        /// </summary>
        public void ShowExportView(IList<int> exportOrderIdList)
        {
            IExportOrderPresenter exportOrderPresenter = ObjectGetter.GetPresenter<IExportOrderPresenter>();
            exportOrderPresenter.ExportOrderIdList = exportOrderIdList;
            exportOrderPresenter.Start();
        }

        /// <summary>
        /// 可发货的订单：待发货、部分发货
        /// </summary>
        private static bool CanSend(Bill_order order)
        {
            return order.State == (int)OrderStateEnum.待发货 || order.State == (int)OrderStateEnum.部分发货;
        }

        /// <summary>
        /// 发货：发货窗口列出可发货的订单
        /// </summary>
        public void OnBatchSendItem(IList<int> orderIdList)
        {
            List<Bill_order> orders = new List<Bill_order>(_orderListService.GetOrderListByIds(orderIdList));
            int cannotSendCount = orders.RemoveAll(o => !CanSend(o));
            if (orders.Count == 0)
            {
                XtraMessageBox.Show("选中的订单都不是待发货订单，不能发货！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ObjectGetter.GetPresenter<IBatchSendItemPresenter>().Start(cannotSendCount, orders);
        }

        /// <summary>
        /// 拆单发货：发货窗口列出可发货订单中未发货的商品（子订单）
        /// </summary>
        public void OnBatchProductSendItem(IList<int> orderIdList)
        {
            int cannotSendCount = 0;
            List<Bill_orderProduct> products = new List<Bill_orderProduct>();
            foreach (Bill_order order in _orderListService.GetOrderListByIds(orderIdList))
            {
                if (!CanSend(order))
                {
                    cannotSendCount++;
                    continue;
                }
                foreach (Bill_orderProduct product in _orderListService.GetOrderProducts(order.Id))
                {
                    if (product.Productstate != Service.BatchProductSendItemService.ProductShipped)
                    {
                        if (string.IsNullOrEmpty(product.Ordercode))
                        {
                            product.Ordercode = order.Ordercode;
                        }
                        products.Add(product);
                    }
                }
            }
            if (products.Count == 0)
            {
                XtraMessageBox.Show("选中的订单没有可发货的商品！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ObjectGetter.GetPresenter<IBatchProductSendItemPresenter>().Start(cannotSendCount, products);
        }

        /// <summary>
        /// 评价：待发货订单不能评价
        /// </summary>
        public void OnBatchTradeRateItem(IList<int> orderIdList)
        {
            List<int> ids = new List<int>();
            foreach (Bill_order order in _orderListService.GetOrderListByIds(orderIdList))
            {
                if (!CanSend(order))
                {
                    ids.Add(order.Id);
                }
            }
            if (ids.Count == 0)
            {
                XtraMessageBox.Show("选中的订单都还未发货，不能评价！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ObjectGetter.GetPresenter<IBatchTradeRatePresenter>().Start(orderIdList.Count - ids.Count, ids);
        }

        public void OnPrintSet()
        {
            ObjectGetter.GetPresenter<IPrintSetPresenter>().Start();
        }

        public void OnManageDelevery()
        {
            ObjectGetter.GetPresenter<IManageDeleveryPresenter>().Start();
        }

        public void BillOfLoading(IList<int> orderIdList)
        {
            ObjectGetter.GetPresenter<IBillOfLoadingPresenter>().Start(_orderListService.GetOrderListByIds(orderIdList));
        }

        public void PrintDelivery(IList<int> orderIdList)
        {
            ObjectGetter.GetPresenter<IOrdersPrintPresenter>().PrintDelivery(_orderListService.GetOrderListByIds(orderIdList));
        }

        /// <summary>
        /// 打印快递单（isUnite：同一收货人的订单合打一张）
        /// </summary>
        public void PrintLogistics(IList<int> orderIdList, bool isUnite)
        {
            IPrintSetPresenter printSetPresenter = ObjectGetter.GetPresenter<IPrintSetPresenter>();
            IList<Bill_order> orders = _orderListService.GetOrderListByIds(orderIdList);
            if (isUnite)
            {
                printSetPresenter.StartLogisticMorePrinter(orders);
            }
            else
            {
                printSetPresenter.StartLogisticSinglePrinter(orders);
            }
        }

        /// <summary>
        /// 回收抖音电子面单号（失败的在提示中列出）
        /// </summary>
        public void CancelDYWaybill(IList<int> orderIdList)
        {
            IList<Bill_order> updated = null;
            string errors = ObjectGetter.GetPresenter<IOrdersPrintPresenter>().CancelDYWaybill(_orderListService.GetOrderListByIds(orderIdList), ref updated);
            XtraMessageBox.Show(string.IsNullOrEmpty(errors) ? "回收成功" : errors, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 为选中订单的运单重新取抖音电子面单号
        /// </summary>
        public void MELLEDORNewWaybillGet(IList<int> orderIdList)
        {
            IList<Bill_order> updated = null;
            ObjectGetter.GetPresenter<IOrdersPrintPresenter>().MELLEDORNewWaybillGet(_orderListService.GetOrderListByIds(orderIdList), ref updated);
        }
    }
}
