// SendItemStateEntity: the BB tool's own copy of the order tools' SendItemStateEntity (no BB part holds it), with the members the BB files use.
namespace jalrero.CCJOrderPrint.DbEntity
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
