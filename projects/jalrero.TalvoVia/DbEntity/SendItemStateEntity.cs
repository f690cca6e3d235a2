// SendItemStateEntity: this tool's copy of the order tools' SendItemStateEntity (no part of this tool holds it), after the KS tool's copy (the entities of the FCC tool's written classes, which this tool's follow).
namespace jalrero.TalvoVia.DbEntity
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
