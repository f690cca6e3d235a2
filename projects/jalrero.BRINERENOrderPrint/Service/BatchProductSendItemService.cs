// BatchProductSendItemService: the ship of chosen sub-orders (products) of an order (部分发货), which BatchProductSendItemPresenter drives (no part
// of this tool holds it), after the Douyin tool's copy of the same name (part 143) on this tool's ship: each order it is handed carries the
// sub-orders to ship in Buyercustom2 (BRINERENApiService sends them as the delivery's subOrderIds) with their waybill; once pushed, those
// products are marked shipped, the waybill is added to the order's waybill numbers, and the order is 已发货 when all its products are, else 部分发货.
using System;
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IDao;
using jalrero.BRINERENOrderPrint.IService;

namespace jalrero.BRINERENOrderPrint.Service
{
    public class BatchProductSendItemService : BatchSendItemService, IBatchProductSendItemService
    {
        /// <summary>
        /// 商品状态：已发货（下载时的商品状态值）
        /// </summary>
        public const int ProductShipped = 4;

        public BatchProductSendItemService(IBatchSendItemDao dao, IOrderListService orderListService)
            : base(dao, orderListService)
        {
        }

        /// <summary>
        /// 子订单发货成功：商品已发货，运单号记入订单，订单为已发货或部分发货
        /// </summary>
        protected override void Sent(Bill_order order)
        {
            List<string> sent = new List<string>((order.Buyercustom2 ?? string.Empty).Split(','));
            bool all = true;
            foreach (Bill_orderProduct product in _dao.GetChlidOrderCode(order.Ordercode))
            {
                if (sent.Contains(product.ChildOrderCode))
                {
                    product.Productstate = ProductShipped;
                    _dao.UpdateOrderProduct(product);
                }
                all = all && product.Productstate == ProductShipped;
            }
            _dao.AddLogisticNo(order.Ordercode, order.Logisticsno);
            order.State = (int)(all ? OrderStateEnum.已发货 : OrderStateEnum.部分发货);
            order.Deliverytime = DateTime.Now;
            order.Modifytime = DateTime.Now;
            _dao.UpdateBillOrder(new List<Bill_order> { order });
        }

        /// <summary>
        /// 订单的主运单号（用过的运单号中的第一个）
        /// </summary>
        public string GetSpilitLogisticsNo(string orderCode)
        {
            return _dao.GetLogisticNo(orderCode, string.Empty).Split(',')[0];
        }

        /// <summary>
        /// 订单未发货的子订单编号（逗号分隔）
        /// </summary>
        public string GetSpilitOrderCode(string orderCode)
        {
            List<string> codes = new List<string>();
            foreach (Bill_orderProduct product in _dao.GetChlidOrderCode(orderCode))
            {
                if (product.Productstate != ProductShipped)
                {
                    codes.Add(product.ChildOrderCode);
                }
            }
            return string.Join(",", codes.ToArray());
        }

        public IList<Bill_orderProduct> GetChlidOrderCode(string orderCode)
        {
            return _dao.GetChlidOrderCode(orderCode);
        }

        public IList<Bill_order> GetOrderList(string orderCode)
        {
            return _dao.GetOrderList(orderCode);
        }

        public IList<Bill_orderProduct> GetOrderProduct(string orderCode)
        {
            return _dao.GetChlidOrderCode(orderCode);
        }
    }
}
