// SendItemStateEntity: the 1号店 tool's own copy of the order tools' SendItemStateEntity (no 1号店 part holds it), with the members the 1号店 files use.
namespace jalrero.YHDOrderPrint.DbEntity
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
