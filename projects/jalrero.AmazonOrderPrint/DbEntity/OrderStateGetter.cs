// OrderStateGetter: the texts of this tool's order states (OrderStateEnum, the values the download stores: Pending 0, Unshipped and
// PartiallyShipped 1, Shipped 2, InvoiceUnconfirmed 3, Canceled 4; 5 in refund) that the order list, its state filter, the send dialog and
// the export show; no part of this tool holds it, written from those callers and the download's state conversion.
namespace jalrero.AmazonOrderPrint.DbEntity
{
    public class OrderStateGetter
    {
        public static string GetGetOrderStateByEnum(OrderStateEnum orderState)
        {
            return GetGetOrderStateByState((int)orderState);
        }

        /// <summary>
        /// 订单状态名称（未定义的状态为空）
        /// </summary>
        public static string GetGetOrderStateByState(int orderState)
        {
            switch (orderState)
            {
                case 0: return "待付款";
                case 1: return "待发货";
                case 2: return "已发货";
                case 3: return "需确认发票";
                case 4: return "已取消";
                case 5: return "退款中";
            }
            return "";
        }
    }
}
