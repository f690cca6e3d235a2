// OrderStateGetter: after the CJDD tool's (part 157), with this tool's own state names (OrderStateEnum's); no part holds this tool's.
using Renrafen.CommonUtil;

namespace jalrero.PDDOrderPrint.DbEntity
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
        // the scan-ship view's names of the states the ship service writes (1 waiting, 2 shipped, 5 refunded: "退款设为退款订单")
        订单今日发货 = 等待发货,
        已经发货 = 等待确认收货,
        退款或无法发货 = InRefund,
        退款订单 = InRefund,
        // label-only (the ship service's GetOrderState reads them; nothing writes or stores them): C#'s own numbers, after the known states
        打印结束,
        发货结束,
        错误订单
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
                    return "等待付款";
                case OrderStateEnum.等待发货:
                    return "等待发货";
                case OrderStateEnum.等待确认收货:
                    return "等待确认收货";
                case OrderStateEnum.交易成功:
                    return "交易成功";
                case OrderStateEnum.交易关闭:
                    return "交易关闭";
                case OrderStateEnum.InRefund:
                    return "售后订单";
                case OrderStateEnum.打印结束:
                    return "打印结束";
                case OrderStateEnum.发货结束:
                    return "发货结束";
                case OrderStateEnum.错误订单:
                    return "错误订单";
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
                    return "等待付款";
                case 1:
                    return "等待发货";
                case 2:
                    return "等待确认收货";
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
