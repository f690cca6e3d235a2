/*
 * Holds a per-order outcome: order id, success flag and error text.
 */
namespace jalrero.WMOrderPrint.DbEntity
{
	public class SendItemStateEntity
	{
		public int orderId { get; set; }
		public bool Success { get; set; }
		public string Errors { get; set; }
	}
}
