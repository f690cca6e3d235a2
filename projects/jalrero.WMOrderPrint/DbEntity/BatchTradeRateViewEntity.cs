/*
 * Flat row for a batch rating list, like the send row but ending with an int appraiseStateId and a
 * display appraiseName.
 */
namespace jalrero.WMOrderPrint.DbEntity
{
	public class BatchTradeRateViewEntity
	{
		public int OrderId { get; set; }
		public int ShopId { get; set; }
		public string ShopName { get; set; }
		public System.Drawing.Image SysImage { get; set; }
		public string OrderCode { get; set; }
		public string ItemName { get; set; }
		public string BuyerNick { get; set; }
		public int OrderStateId { get; set; }
		public string OrderState { get; set; }
		public int appraiseStateId { get; set; }
		public string appraiseName { get; set; }
	}
}
