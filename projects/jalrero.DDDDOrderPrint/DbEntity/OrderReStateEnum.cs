/*
 * Defines the two upload-back states of an order, 0 for not returned and 1 for returned, and
 * converts them to and from labels and strings.
 */
namespace jalrero.DDDDOrderPrint.DbEntity
{
    public enum OrderReStateEnum
    {
        /// <summary>
        /// 未回传
        /// </summary>
        未回传 = 0,
        /// <summary>
        /// 已回传
        /// </summary>
        已回传 = 1
    }
    public class OrderReStateGetter
    {
        /// <summary>
        /// Returns the enum member's own name as its label, and an empty string for any cast value
        /// outside 0 and 1.
        /// </summary>
        public static string GetGetOrderStateByEnum(OrderReStateEnum orderState)
        {
            switch (orderState)
            {
                case OrderReStateEnum.未回传: return "未回传";
                case OrderReStateEnum.已回传: return "已回传";
                default: return "";
            }
        }
        /// <summary>
        /// Same labels keyed by the raw int.
        /// </summary>
        public static string GetGetOrderReStateByState(int orderState)
        {
            switch (orderState)
            {
                case 0: return "未回传";
                case 1: return "已回传";
                default: return "";
            }
        }
        /// <summary>
        /// Parses only the exact strings "0" and "1"; anything else, including " 1", "" or null,
        /// falls to default and returns -1.
        /// </summary>
        public static int GetOrderStateByState(string orderState)
        {
            switch (orderState)
            {
                case "0": return (int)OrderReStateEnum.未回传;
                case "1": return (int)OrderReStateEnum.已回传;
                default: return -1;
            }
        }
    }
}
