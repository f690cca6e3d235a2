// OrderStateGetter: the JD order states (360buy.order.search's order_state) as this tool's OrderStateEnum (part 251) and their names;
// no part of this tool holds it (the Taobao tool's copy, part 108, maps Taobao's states the same way).
namespace jalrero.JdOrderPrint.DbEntity
{
    public class OrderStateGetter
    {
        /// <summary>
        /// 京东订单状态 -> 本工具的订单状态：等待出库为待发货，出库后到收货确认前为已发货，完成、取消、锁定（暂停）各为一种；其他为 0
        /// </summary>
        public static int GetOrderStateByState(string jdState)
        {
            switch (jdState)
            {
                case "WAIT_SELLER_STOCK_OUT":
                case "WAIT_SELLER_DELIVERY":
                    return (int)OrderStateEnum.WAIT_SELLER_SEND_GOODS;
                case "SEND_TO_DISTRIBUTION_CENER":
                case "DISTRIBUTION_CENTER_RECEIVED":
                case "WAIT_GOODS_RECEIVE_CONFIRM":
                case "RECEIPTS_CONFIRM":
                    return (int)OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS;
                case "FINISHED_L":
                    return (int)OrderStateEnum.TRADE_FINISHED;
                case "TRADE_CANCELED":
                    return (int)OrderStateEnum.TRADE_CLOSED;
                case "LOCKED":
                case "POP_ORDER_PAUSE":
                    return (int)OrderStateEnum.LOCKED;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 订单状态的名称（订单列表的状态列）
        /// </summary>
        public static string GetOrderStateByState(int state)
        {
            return GetOrderStateByEnum((OrderStateEnum)state);
        }

        /// <summary>
        /// 订单状态的名称
        /// </summary>
        public static string GetOrderStateByEnum(OrderStateEnum state)
        {
            switch (state)
            {
                case OrderStateEnum.WAIT_SELLER_SEND_GOODS: return "待发货";
                case OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS: return "已发货";
                case OrderStateEnum.TRADE_FINISHED: return "交易成功";
                case OrderStateEnum.TRADE_CLOSED: return "交易关闭";
                case OrderStateEnum.LOCKED: return "已锁定";
                default: return "";
            }
        }
    }
}
