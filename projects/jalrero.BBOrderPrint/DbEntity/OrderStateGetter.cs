/*
 * Converts order states in two directions: two getters turn an OrderStateEnum value, or its int
 * form, into a Chinese status label, and GetOrderStateByState maps an external numeric code from 1
 * to 7 onto the int of the matching OrderStateEnum member. The two label methods repeat the same
 * six cases and texts, so a change to one must be mirrored in the other. The 等待确认收货 member is
 * shown as 已发货 rather than under its own name.
 */
namespace jalrero.BBOrderPrint.DbEntity
{
    public class OrderStateGetter  
    {
        /// <summary>
        /// 根据状态Code获取状态描述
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
                case OrderStateEnum.InRefund :
                    return "退款中";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 根据状态Code获取状态描述
        /// </summary>
        /// <param name="orderState"></param>
        /// <returns></returns>
        public static string GetGetOrderStateByState(int orderState)
        {
            // The raw int must equal a member's underlying value to get a label; any other number,
            // including the -1 returned below for unknown codes, yields an empty string unless
            // some member is declared with that value.
            switch (orderState)
            {
                case (int)OrderStateEnum.等待付款:
                    return "待付款";
                case (int)OrderStateEnum.等待发货:
                    return "待发货";
                case (int)OrderStateEnum.等待确认收货:
                    return "已发货";
                case (int)OrderStateEnum.交易成功:
                    return "交易成功";
                case (int)OrderStateEnum.交易关闭:
                    return "交易关闭";
                case (int)OrderStateEnum.InRefund:
                    return "退款中";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 根据taobao MaxOrderTags中的orderstate ,转为数据库中的orderstate
        /// </summary>
        /// <param name="orderState"></param>
        /// <returns></returns>
        public static int GetOrderStateByState(int orderState)
        {
            // The input numbering is separate from OrderStateEnum's values, so each result is cast
            // from an enum member rather than passing the input through.
            switch (orderState)
            {
                case 1://1待付款(WAIT_BUYER_PAY)
                    return (int)OrderStateEnum.等待付款;
                case 2://2待发货(WAIT_SELLER_SEND_GOODS)
                    return (int)OrderStateEnum.等待发货;
                case 3://3已发货(WAIT_BUYER_CONFIRM_GOODS)
                    return (int)OrderStateEnum.等待确认收货;
                case 4://4交易成功 (TRADE_FINISHED)
                    return (int)OrderStateEnum.交易成功;
                case 5://5交易关闭    (6 TRADE_CLOSED TRADE_CLOSED_BY_TAOBAO) 
                       //(4TRADE_CLOSED_BY_TAOBAO 淘宝关闭交易-退款成功 )( 8TRADE_CLOSED_BY_TAOBAO 淘宝关闭交易-未退款-退货成功)(TRADE_CLOSED_TIMEOUT 淘宝关闭交易-超时关闭-未付款)
                case 6:
                    return (int)OrderStateEnum.交易关闭;
                case 7://退款中 
                    return (int)OrderStateEnum.InRefund;
                default:
                    // Unknown codes, such as 0 or 8, return -1 as a sentinel that callers have to
                    // test before storing it.
                    return -1;
            }
        }

    }
}
