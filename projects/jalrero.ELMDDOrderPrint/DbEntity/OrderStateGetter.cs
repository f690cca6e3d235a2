// OrderStateGetter: this tool's copy of the CJDD tool's (part 157), with the Mengtui states' names (1 待发货, 2 已发货 for the platform's
// process_status 2 and 3, 5 售后订单 for an order in after-sale); no part holds this tool's.
using Renrafen.CommonUtil;

namespace jalrero.ELMDDOrderPrint.DbEntity
{
    /// <summary>
    /// Stored numeric values; rows are matched by these integers, so renumbering breaks existing
    /// data.
    /// </summary>
    public enum OrderReStateEnum
    {
        未回传 = 0,
        已回传 = 1
    }

    /// <summary>
    /// The getters below switch on these same numbers, so a new member needs a case in each of
    /// them.
    /// </summary>
    public enum  OrderStateEnum
    {
        等待付款 = 0,
        等待发货 = 1,
        等待确认收货 = 2,
        交易成功 = 3,
        交易关闭 = 4,
        InRefund = 5,
        // the names the order list's high search uses: shipped and waiting for the buyer to receive, and shipped (trade done)
        WaitBuyerReceive = 等待确认收货,
        Sended = 交易成功,
        // the names this tool's order list uses for its state filter: not yet shipped, shipped
        Uncleared = 等待发货,
        Cleared = 等待确认收货,
        // the Eleme ship states that BatchSendItemService reads: an order waiting to ship is one whose courier is matched (the scan-ship asks
        // the platform for its current state, then writes 0..5 from it); the others are never stored and read as no text
        USE_ELM_AUTO_SEND = 等待发货,
        NOT_USE_ELM_AUTO_SEND = 6,
        CANT_USE_ELM_AUTO_SEND = 7,
        CAN_NOT_QUERY = 8,
        INTERFACE_COULDNOT_SEND = 9
    }
    /// <summary>
    /// 获取订单状态相关描述
    /// </summary>
    public class OrderStateGetter
    {
        /// <summary>
        /// 通过枚举类型获取返回前端商品对应的值
        /// </summary>
        /// <param name="orderState"></param>
        /// <returns></returns>
        public static string GetGetOrderStateByEnum(OrderStateEnum orderState)
        {
            switch (orderState)
            {
                case OrderStateEnum.等待付款:
                    return "待付款";
                case OrderStateEnum.等待发货:
                    return "待发货";
                case OrderStateEnum.等待确认收货:
                    return "已发货";
                case OrderStateEnum.交易成功:
                    return "交易成功";
                case OrderStateEnum.交易关闭:
                    return "交易关闭";
                case OrderStateEnum.InRefund:
                    return "售后订单";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 通过枚举类型获取返回前端商品对应的值
        /// </summary>
        /// <param name="orderState"></param>
        /// <returns></returns>
        public static string GetGetOrderStateByState(int orderState)
        {
            switch (orderState)
            {
                case 0:
                    return "待付款";
                case 1:
                    return "待发货";
                case 2:
                    return "已发货";
                case 3:
                    return "交易成功";
                case 4:
                    return "交易关闭";
                case 5:
                    return "售后订单";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Both "2" and "3" map to 2; anything else, including null, gives -1.
        /// </summary>
        public static int GetOrderStateByState(string orderState)
        {
            switch (orderState)
            {
                case "0":
                    return 0;
                case "1":
                    return 1;
                case "2":
                    return 2;
                case "3":
                    return 2;
                case "4":
                    return 4;
                case "5":
                    return 5;
                default:
                    return -1; ;
            }
        }
    }
}
