/*
 * Result of rating one order, carrying the resulting appraisal state as a plain int.
 */
namespace jalrero.AmazonOrderPrint.DbEntity
{
    public class TradeRateStateEntity
    {
        public int orderId { get; set; }
        public bool Success { get; set; }
        public int AppraiseState { get; set; }
        public string Errors { get; set; }
    }
}
