// SendItemStateEntity of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/SendItemStateEntity.cs (the same class of another order tool) and fitted to this tool.
namespace jalrero.OrderSaleQuery.DbEntity
{
    /// <summary>
    /// Per-order result of a send-goods call; Errors carries the failure text when Success is
    /// false.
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
