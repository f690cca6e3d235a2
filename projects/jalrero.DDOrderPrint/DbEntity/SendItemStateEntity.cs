// SendItemStateEntity: this tool's own copy of the order tools' SendItemStateEntity (the Kuaishou tool's, projects/jalrero.KSOrderPrint; no part of this tool holds it).
namespace jalrero.DDOrderPrint.DbEntity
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
