// SendItemStateEntity: this tool's copy (after the Beibei tool's) of the order tools' SendItemStateEntity (no part of this tool holds it), with the members this tool's files use.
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
