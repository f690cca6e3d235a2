/*
 * Carries the result of shipping one order: its id, a success flag and error text. The properties
 * default to 0, false and null.
 */
namespace jalrero.SelveFenOrderPrint.DbEntity
{
    /// <summary>
    /// 发货结果实体
    /// </summary>
    public class SendItemStateEntity
    {
        public int orderId
        {
            get;
            set;
        }

        public bool Success
        {
            get;
            set;
        }

        public string Errors
        {
            get;
            set;
        }
    }
}
