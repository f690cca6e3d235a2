// OrderStateGetter: the Shopee tool's order state from the platform's order_status (the dao's one call); no part of this tool holds it.
namespace jalrero.XPOrderPrint.DbEntity
{
    public static class OrderStateGetter
    {
        /// <summary>
        /// The tool's states (0 待付款, 1 待发货, 2 已发货, 3 交易成功, 4 交易关闭, 5 售后) from Shopee's
        /// order_status; an unknown status gives -1.
        /// </summary>
        public static int GetOrderStateByState(string orderState)
        {
            switch (orderState)
            {
                case "UNPAID":
                    return 0;
                case "READY_TO_SHIP":
                case "RETRY_SHIP":
                    return 1;
                case "SHIPPED":
                case "TO_CONFIRM_RECEIVE":
                    return 2;
                case "COMPLETED":
                    return 3;
                case "IN_CANCEL":
                case "CANCELLED":
                    return 4;
                case "TO_RETURN":
                    return 5;
                default:
                    return -1;
            }
        }
    }
}
