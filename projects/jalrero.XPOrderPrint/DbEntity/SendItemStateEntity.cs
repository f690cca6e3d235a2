// SendItemStateEntity: this tool's copy of the KS tool's SendItemStateEntity (projects/jalrero.KSOrderPrint); no part of this tool holds it.
namespace jalrero.XPOrderPrint.DbEntity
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
