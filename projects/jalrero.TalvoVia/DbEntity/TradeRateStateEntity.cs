// TradeRateStateEntity: this tool's copy of the order tools' TradeRateStateEntity (no part of this tool holds it), after the KS tool's copy (the entities of the FCC tool's written classes, which this tool's follow).
namespace jalrero.TalvoVia.DbEntity
{
    /// <summary>
    /// Per-order result of a rating call.
    /// </summary>
    public class TradeRateStateEntity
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

        /// <summary>
        /// Holds an AppraiseStateEnum value as a plain int.
        /// </summary>
        public int AppraiseState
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
