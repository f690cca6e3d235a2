/*
 * Result record for one order: its orderId, whether the step succeeded, and any error text.
 */
namespace jalrero.OrderPrint.DbEntity
{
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
