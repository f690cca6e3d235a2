// TradeRateStateEntity: no part of this tool holds it; written after the Taobao order tool's TradeRateStateEntity (projects/jalrero.OrderPrint/DbEntity/TradeRateStateEntity.cs), in this tool's namespace.
namespace jalrero.AliC2MOrderPrint.DbEntity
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
