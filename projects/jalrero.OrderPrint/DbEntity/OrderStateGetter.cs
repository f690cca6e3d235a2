/*
 * Converts an order state into a Chinese display label, starting either from an OrderStateEnum
 * value or from a plain integer code. Both switches produce the same six labels and return an
 * empty string for anything else.
 */
namespace jalrero.OrderPrint.DbEntity
{
    public class OrderStateGetter
    {
        public static string GetGetOrderStateByEnum(OrderStateEnum orderState)
        {
            switch (orderState)
            {
                case OrderStateEnum.WAIT_BUYER_PAY://已下单但未付款
                    return "待付款";
                    
                case OrderStateEnum.WAIT_SELLER_SEND_GOODS://已付款但未发货
                    return "待发货";
                    
                case OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS://已发货但未确认付款
                    return "已发货";
                    
                case OrderStateEnum.TRADE_FINISHED://交易完成
                    return "交易成功";
                    
                case OrderStateEnum.TRADE_CLOSED://交易关闭
                    return "交易关闭";
                    
                case OrderStateEnum.InRefund://退款中
                    return "退款中";
                    
                default:
                    return "";
                    
            }
            
        }

        /// <summary>
        /// Integer codes 0 to 5 map to the labels in the same order as the enum cases above. A new
        /// state needs a case in both switches to keep them consistent.
        /// </summary>
        public static string GetGetOrderStateByState(int orderState)
        {
            switch (orderState)
            {
                case 0://已下单但未付款
                    return "待付款";
                    
                case 1://已付款但未发货
                    return "待发货";
                    
                case 2://已发货但未确认付款
                    return "已发货";
                    
                case 3://交易完成
                    return "交易成功";
                    
                case 4://交易关闭
                    return "交易关闭";

                case 5:
                    return "退款中";
                // Any code outside 0 to 5, such as -1 or 6, gives an empty string.
                default:
                    return "";
                    
            }

        }
        

    }
}
