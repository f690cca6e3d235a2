// OrderListPresenter: the presenter of the tool's main view (OrderListView); no part of this tool holds it, written plainly after the other
// order tools' OrderListPresenter: the Eleme shops, the orders of the tool's OrderListService, and each job of the tool's services and
// dialogs: download (DownloadOfOrderDetailPresenter), ship and sub-order ship (BatchSendItemPresenter, BatchProductSendItemPresenter), the
// express check of OnStartButtonView (BillOrderExpressCheckService), short titles, sender addresses, the pick list print (GetGoodsPrintService), export and
// its fields, the courier and waybill of orders (OrderListService.UpdateBillOrder), abandon and recover.
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using jalrero.ELMDDOrderPrint.Common;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.DbEntity.ViewEntity;
using jalrero.ELMDDOrderPrint.IPresenter;
using jalrero.ELMDDOrderPrint.IService;
using jalrero.ELMDDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.ELMDDOrderPrint.Presenter
{
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private readonly IBatchSendItemService _batchSendItemService;
        private readonly IBatchProductSendItemService _batchProductSendItemService;
        private readonly IBillOrderExpressCheckService _billOrderExpressCheckService;
        private readonly IGetGoodsPrintService _getGoodsPrintService;
        private OrderListView _orderListView;

        public OrderListPresenter(IOrderListService orderListService, IBatchSendItemService batchSendItemService, IBatchProductSendItemService batchProductSendItemService,
            IBillOrderExpressCheckService billOrderExpressCheckService, IGetGoodsPrintService getGoodsPrintService)
        {
            _orderListService = orderListService;
            _batchSendItemService = batchSendItemService;
            _batchProductSendItemService = batchProductSendItemService;
            _billOrderExpressCheckService = billOrderExpressCheckService;
            _getGoodsPrintService = getGoodsPrintService;
        }

        /// <summary>
        /// 在工具界面中显示订单列表
        /// </summary>
        public void Start(ToolViewBase toolView)
        {
            if (_orderListView == null)
            {
                _orderListView = new OrderListView { Presenter = this };
            }
            toolView.DisplayView(_orderListView);
            _orderListView.InitView();
        }

        /// <summary>
        /// 饿了么网店（第一项为全部网店，值为0）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            return _orderListService.GetShop();
        }

        public bool CreateNewShop()
        {
            return ToolServer.ShopData.AddNewShopBySys(SysHelper.CurrSysId);
        }

        /// <summary>
        /// 订单列表的第一页（状态 -1 为全部，-2 为已作废）
        /// </summary>
        public IList<Bill_order> GetOrderList(int shopId, int orderState, string keyWord)
        {
            OrderListSearchConditionEntity condition = new OrderListSearchConditionEntity { shopId = shopId, orderState = orderState, keyWord = keyWord, pageNum = 1 };
            return _orderListService.GetOrderListColumnAndData(condition).billOrderList;
        }

        public IList<Bill_orderProduct> GetOrderProduct(string orderCode)
        {
            return _orderListService.GetOrderProductListByOrderCode(orderCode);
        }

        public void DownloadOrders(int shopId)
        {
            ObjectGetter.GetPresenter<IDownloadOfOrderDetailPresenter>().Start(string.Empty, shopId, false);
        }

        /// <summary>
        /// 发货：所选订单中待发货的进发货窗口，其余的计为不能发货
        /// </summary>
        public void SendItem(IList<int> orderIds)
        {
            IList<Bill_order> orders = _batchSendItemService.GetNeedSendItemOrderList(orderIds);
            IList<Bill_order> waiting = orders.Where(o => o.State == (int)OrderStateEnum.等待发货 && o.Isdelete == 0).ToList();
            ObjectGetter.GetPresenter<IBatchSendItemPresenter>().Start(orderIds.Count - waiting.Count, waiting);
        }

        /// <summary>
        /// 拆单发货：所选订单中待发货与部分发货的，它们的子订单进子订单发货窗口
        /// </summary>
        public void SendSubItem(IList<int> orderIds)
        {
            List<Bill_orderProduct> products = new List<Bill_orderProduct>();
            int cannotSend = 0;
            foreach (Bill_order order in _orderListService.GetOrderListByIds(orderIds))
            {
                if (order.State == (int)EnumOrderState.待发货 || order.State == (int)EnumOrderState.部分发货)
                {
                    products.AddRange(_batchProductSendItemService.GetOrderProduct(order.Ordercode));
                }
                else
                {
                    cannotSend++;
                }
            }
            ObjectGetter.GetPresenter<IBatchProductSendItemPresenter>().Start(cannotSend, products);
        }

        /// <summary>
        /// 虚假发货预防：预发货检测查待发货且有运单号的订单，异常物流跟踪（shipped）查已发货且有运单号的；返回给用户的结果
        /// </summary>
        public string CheckExpress(IList<int> orderIds, bool shipped)
        {
            IList<Bill_order> orders = _orderListService.GetOrderListByIds(orderIds)
                .Where(o => !string.IsNullOrEmpty(o.Logisticsno) && (o.State == (int)OrderStateEnum.等待发货) != shipped).ToList();
            if (orders.Count == 0)
            {
                return shipped ? "请先选择需要追踪物流的订单（已发货且存在运单号的订单）" : "请先选择需要检测物流的订单（待发货且已打印的订单）";
            }
            if (orders.Count > 500)
            {
                return "每次最多只能选择500条订单,请重新选择！";
            }
            string message = string.Empty;
            _billOrderExpressCheckService.IsTurn = true;
            int found = _billOrderExpressCheckService.UpdateLogisticsMessage(orders, ref message).Count;
            return "共检测" + orders.Count + "个订单，" + found + "个查到物流信息" + (string.IsNullOrEmpty(message) ? "" : "：" + message);
        }

        public void ManageShortTitle()
        {
            ObjectGetter.GetPresenter<IManageShortTitlePresenter>().Start();
        }

        public void ManageDelivery()
        {
            ObjectGetter.GetPresenter<IManageDeleveryPresenter>().Start();
        }

        /// <summary>
        /// 打印所选订单商品的提货单（默认打印机，模板 Tool/ORDERCOMMON/Report/提货单.grf）
        /// </summary>
        public void PrintGoods(IList<int> orderIds)
        {
            List<Bill_orderProduct> products = new List<Bill_orderProduct>();
            foreach (Bill_order order in _orderListService.GetOrderListByIds(orderIds))
            {
                products.AddRange(_orderListService.GetOrderProductListByOrderCode(order.Ordercode));
            }
            _getGoodsPrintService.GetGoodsPrinted(products, new PrinterSettings().PrinterName, "提货单");
        }

        public void ExportOrders(IList<int> orderIds)
        {
            ObjectGetter.GetPresenter<IExportOrderPresenter>().Start(orderIds);
        }

        public void SetExportColumns()
        {
            ObjectGetter.GetPresenter<IExportOrderPresenter>().SetExportColumns();
        }

        public DataTable GetShowShipCompnay()
        {
            return ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>().GetShowShipCompnay();
        }

        /// <summary>
        /// 设置运单号：所选订单写入快递与运单号，返回写入的订单数
        /// </summary>
        public int SetWaybill(IList<int> orderIds, int companyId, string companyName, string waybillNo)
        {
            IList<Bill_order> orders = _orderListService.GetOrderListByIds(orderIds);
            foreach (Bill_order order in orders)
            {
                order.Logisticscompanyid = companyId;
                order.Logisticscompany = companyName;
                order.Logisticsno = waybillNo;
            }
            return _orderListService.UpdateBillOrder(orders);
        }

        public void AbandonOrder(IList<int> orderIds)
        {
            _orderListService.AbandonOrder(orderIds);
        }

        public void RecoveryOrder(IList<int> orderIds)
        {
            _orderListService.RecoveryOrder(orderIds);
        }
    }
}
