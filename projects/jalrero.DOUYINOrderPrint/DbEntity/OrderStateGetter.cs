/*
 * Converts order states three ways. An OrderStateEnum or an int code maps to the same set of
 * Chinese labels, and one int numbering maps onto another.
 */
namespace jalrero.DOUYINOrderPrint.DbEntity
{
    public class OrderStateGetter
    {
        /// <summary>
        /// Any enum value other than the seven handled members returns an empty string.
        /// </summary>
        public static string GetGetOrderStateByEnum(OrderStateEnum orderState)
        {
            switch (orderState)
            {
                case OrderStateEnum.等待付款: return "待付款";
                case OrderStateEnum.等待发货: return "待发货";
                case OrderStateEnum.等待确认收货: return "已发货";
                case OrderStateEnum.交易成功: return "交易成功";
                case OrderStateEnum.交易关闭: return "交易关闭";
                case OrderStateEnum.InRefund: return "退款中";
                case OrderStateEnum.部分发货: return "部分发货";
                default : return "";
            }
        }
        /// <summary>
        /// Uses codes 0 to 5 plus 101, giving the same labels as the enum version. Any other code
        /// returns an empty string.
        /// </summary>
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
                case 101: return "部分发货";
                default: return "";
            }
        }
        /// <summary>
        /// Shifts 1 to 4 down by one and folds 5 through 8 into 5. For example, 3 gives 2 and 7
        /// gives 5. 0 and any other value give -1, the only result GetGetOrderStateByState has no
        /// label for.
        /// </summary>
        public static int GetOrderStateByState(int orderState)
        {
            switch (orderState)
            {
                case 1: return 0;
                case 2: return 1;
                case 3: return 2;
                case 4: return 3;
                case 5:
                case 6:
                case 7:
                case 8: return 5;
                default: return -1;
            }
        }

    }
}
