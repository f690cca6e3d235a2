/*
 * Per-order rating result: a success flag, an integer appraisal state and error text.
 */
namespace jalrero.OrderCRM.DbEntity
{
    public class TradeRateStateEntity
    {
        public int orderId { get; set; }
        public bool Success { get; set; }
        public int AppraiseState { get; set; }
        public string Errors { get; set; }
    }
}
