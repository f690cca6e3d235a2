// TradeRateStateEntity: the BB tool's own copy of the order tools' TradeRateStateEntity (no BB part holds it), with the members the BB files use.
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
