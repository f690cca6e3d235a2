// TradeRateStateEntity: this tool's copy (after the Beibei tool's) of the order tools' TradeRateStateEntity (no part of this tool holds it), with the members this tool's files use.
namespace jalrero.CCJOrderPrint.DbEntity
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
