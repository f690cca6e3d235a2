/*
 * Declares the order state codes and static lookups that turn them into display text or normalise
 * incoming string codes. OrderStateEnum gives several names to each value 0 to 4, so 等待发货, 未发货 and
 * WaitSellerSend are all the integer 1. The two text lookups differ on code 1, and the string
 * lookup folds "3" into 2.
 */
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    public enum OrderReStateEnum
    {
        未回传 = 0,
        已回传 = 1
    }

    /// <summary>
    /// Because names alias values, Enum.ToString or parsing by name for 0 to 4 cannot tell the
    /// aliases apart, and a switch can match each value only once.
    /// </summary>
    public enum  OrderStateEnum
    {
        等待付款 = 0,
        等待发货 = 1,
        等待确认收货 = 2,
        交易成功 = 3,
        交易关闭 = 4,
        InRefund = 5,
        // the same states under the names the ship and rating services read them by (BatchSendItemService, TradeRateService: 0..4)
        全部订单 = 0, 未发货 = 1, 已发货 = 2, 已签收 = 3, 已关闭 = 4,
        WaitSellerPay = 0, WaitSellerSend = 1, WaitBuyerConfirm = 2, Cancel = 3, Success = 4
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
            // Switches on the underlying value, so the case labelled 等待付款 also matches 全部订单 and
            // WaitSellerPay; 5 (InRefund) is the only value with a single name, and values outside
            // 0 to 5 return an empty string.
            switch (orderState)
            {
                case OrderStateEnum.等待付款:
                    return "取消分配";
                case OrderStateEnum.等待发货:
                    return "待回传";
                case OrderStateEnum.等待确认收货:
                    return "已回传";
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
            // Same mapping by plain int, except that 1 returns "已分配" where the enum lookup returns
            // "待回传"; e.g. GetGetOrderStateByState(1) and
            // GetGetOrderStateByEnum(OrderStateEnum.等待发货) give different text.
            switch (orderState)
            {
                case 0:
                    return "取消分配";
                case 1:
                    return "已分配";
                case 2:
                    return "已回传";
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
        /// Parses the string codes "0" to "5" by exact match, folding "3" into 2, so "2" and "3"
        /// both give 2; padded strings, other digits or null give -1.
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
