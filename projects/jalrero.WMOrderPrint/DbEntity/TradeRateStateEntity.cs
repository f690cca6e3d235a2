/*
 * Per-order outcome record that adds an int AppraiseState beside the success flag and error text.
 */
namespace jalrero.WMOrderPrint.DbEntity
{
	public class TradeRateStateEntity
	{
		public int orderId { get; set; }
		public bool Success { get; set; }
		public int AppraiseState { get; set; }
		public string Errors { get; set; }
	}
}
