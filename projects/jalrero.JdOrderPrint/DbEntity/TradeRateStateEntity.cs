/*
 * Carries one order's rating result: a success flag, the appraise state number and error text.
 */
namespace jalrero.JdOrderPrint.DbEntity
{
    public class TradeRateStateEntity
    {
        public int orderId { get; set; }
        public bool Success { get; set; }
        public int AppraiseState { get; set; }
        public string Errors { get; set; }
    }
}
