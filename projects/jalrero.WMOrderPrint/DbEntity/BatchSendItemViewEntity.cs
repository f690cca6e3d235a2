/*
 * Flat row for a batch send list holding order, shop, item and buyer data and an image. Order
 * state and logistics company each appear twice, as an int id and as a string, and nothing here
 * keeps the two pairs in step.
 */
using jalrero.WMOrderPrint.DbEntity.Enum;

namespace jalrero.WMOrderPrint.DbEntity
{
	public class BatchSendItemViewEntity
	{
		//订单Id
		public int OrderId { get; set; }
		//店铺Id
		public int ShopId { get; set; }
		//店铺名称
		public string ShopName { get; set; }
		//图片
		public System.Drawing.Image SysImage { get; set; }
		//订单编码
		public string OrderCode { get; set; }
		//商品名称
		public string ItemName { get; set; }
		//买家昵称
		public string BuyerNick { get; set; }
		//订单状态枚举Id
		public int OrderStateId { get; set; }
		//订单状态
		public string OrderState { get; set; }
		//发货类型
		public int LogisticsType { get; set; }
		//打印状态
		public string PrintState { get; set; }
		//物流公司
		public string LogisticsCompany { get; set; }
		//物流公司Id
		public int LogisticsCompanyId { get; set; }
		//运单编号
		public string LogisticsNo { get; set; }
	}
}
