// TradeRateStateEntity of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/TradeRateStateEntity.cs (the same class of another order tool) and fitted to this tool.
namespace jalrero.OrderSaleCount.DbEntity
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
