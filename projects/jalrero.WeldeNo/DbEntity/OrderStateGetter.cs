/*
 * Translates order states between three forms: an OrderStateEnum member, an integer 0–5, and the
 * enum member's name as a string. The first two methods give the same display labels, and the
 * third turns a member name back into the same integer codes.
 */
namespace jalrero.WeldeNo.DbEntity
{
    /// <summary>
    /// 订单状态
    /// </summary>
    public class OrderStateGetter
    {
        #region 根据订单状态枚举获取订单状态 GetGetOrderStateByEnum
        /// <summary>
        /// 根据订单状态枚举获取订单状态
        /// </summary>
        public static string GetGetOrderStateByEnum(OrderStateEnum orderState)
        {
            switch (orderState)
            {
                case OrderStateEnum.等待付款:
                    return "待付款";
                case OrderStateEnum.等待发货:
                    return "待发货";
                // The waiting-for-receipt state is shown as "已发货", not by its own name, so its
                // label differs from the enum member name.
                case OrderStateEnum.等待确认收货:
                    return "已发货";
                case OrderStateEnum.交易成功:
                    return "交易成功";
                case OrderStateEnum.交易关闭:
                    return "交易关闭";
                case OrderStateEnum.InRefund:
                    return "退款中";
                // Unnamed enum values give an empty label.
                default:
                    return "";
            }
        }
        #endregion

        #region 根据状态获取订单状态 GetGetOrderStateByState
        /// <summary>
        /// 根据状态获取订单状态
        /// </summary>
        public static string GetGetOrderStateByState(int orderState)
        {
            // The numbers follow the same order as the enum cases above. For example, 2 gives
            // "已发货", the same label as OrderStateEnum.等待确认收货.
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
                    return "退款中";
                default:
                    return "";
            }
        }
        #endregion

        #region 根据订单状态名称获取订单状态号 GetOrderStateByState
        /// <summary>
        /// 根据订单状态名称获取订单状态号
        /// </summary>
        public static int GetOrderStateByState(string orderState)
        {
            // The case strings are the enum member names, including "InRefund", not the display
            // labels. Passing "待付款" gives -1, while "等待付款" gives 0.
            switch (orderState)
            {
                case "等待付款":
                    return 0;
                case "等待发货":
                    return 1;
                case "等待确认收货":
                    return 2;
                case "交易成功":
                    return 3;
                case "交易关闭":
                    return 4;
                case "InRefund":
                    return 5;
                default:
                    // Any unknown name, and also null, falls here and gives -1.
                    return -1;
            }
        }
        #endregion
    }
}
