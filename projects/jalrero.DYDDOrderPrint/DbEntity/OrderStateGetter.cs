using Renrafen.CommonUtil;

namespace jalrero.DYDDOrderPrint.DbEntity
{

    /// <summary>
    /// The getters below switch on these same numbers, so a new member needs a case in each of
    /// them.
    /// </summary>
    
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
            // Members 0 to 2 map to distribution and upload labels rather than their enum names,
            // so this text differs from the member names.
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
            // Differs from the enum overload for 1, which gives "已分配" here instead of "待回传".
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
