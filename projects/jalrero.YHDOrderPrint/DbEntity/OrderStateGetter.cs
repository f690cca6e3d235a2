// OrderStateGetter: the 1号店 tool's order states (bill_order.state) from the platform's order status and their texts, which the order
// download (DownloadOfYhdOrderDetailDao: GetOrderStateByStatus, 5 for an order in refund) and the export (GetGetOrderStateByState) use;
// no part holds it. The states are those of the other order tools' lists: 0 待付款, 1 待发货, 2 已发货, 3 交易成功, 4 交易关闭, 5 退款中.
namespace jalrero.YHDOrderPrint.DbEntity
{
    public class OrderStateGetter
    {
        /// <summary>
        /// 1号店订单状态转为本工具的订单状态（未知状态为待付款）
        /// </summary>
        public static int GetOrderStateByStatus(string orderStatus)
        {
            switch ((orderStatus ?? string.Empty).Trim())
            {
                case "ORDER_PAYED":
                case "ORDER_WAIT_SEND":
                case "ORDER_TRUNED_TO_DO":
                    return 1;
                case "ORDER_ON_SENDING":
                    return 2;
                case "ORDER_RECEIVED":
                case "ORDER_FINISH":
                    return 3;
                case "ORDER_CANCEL":
                    return 4;
            }
            return 0;
        }

        public static string GetGetOrderStateByState(int orderState)
        {
            switch (orderState)
            {
                case 0: return "待付款";
                case 1: return "待发货";
                case 2: return "已发货";
                case 3: return "交易成功";
                case 4: return "交易关闭";
                case 5: return "退款中";
            }
            return "";
        }
    }
}
