// SendItemStateEntity: the ZZPT tool's own copy (after the Kuaishou tool's) of the order tools' SendItemStateEntity (no ZZPT part holds it), with the members the ZZPT files use.
namespace jalrero.ZZPTOrderPrint.DbEntity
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
