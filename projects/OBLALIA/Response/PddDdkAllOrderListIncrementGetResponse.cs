using System.Collections.Generic;
using Newtonsoft.Json;

namespace OBLALIA.Response
{
	public class PddDdkAllOrderListIncrementGetResponse : OBLALIA.Response.PDDResponse
	{
		[JsonProperty("order_list_get_response")]
		public OBLALIA.Response.DdjbOrderListGetResponse OrderListGetResponse { get; set; }
	}
	/// <summary>
	/// TotalCount comes from the response and can differ from the number of entries in OrderList.
	/// </summary>
	public class DdjbOrderListGetResponse
	{
		[JsonProperty("order_list")]
		public IList<OBLALIA.Response.DdjbOrder> OrderList { get; set; }
		[JsonProperty("total_count")]
		public int TotalCount { get; set; }
	}
	public class DdjbOrder
	{
		/// <summary>
		/// 验证时间，格式为Unix时间戳
		/// </summary>
		[JsonProperty("order_verify_time")]
		public long OrderVerifyTime { get; set; }
		/// <summary>
		/// 支付时间，格式为Unix时间戳
		/// </summary>
		[JsonProperty("order_pay_time")]
		public long OrderPayTime { get; set; }
		/// <summary>
		/// 成团时间/发货时间，格式为Unix时间戳
		/// </summary>
		[JsonProperty("order_group_success_time")]
		public long OrderGroupSuccessTime { get; set; }
		/// <summary>
		/// 订单信息最后一次更新时间
		/// </summary>
		[JsonProperty("order_modify_at")]
		public long OrderModifyAt { get; set; }

		/// <summary>
		/// OrderStatusDesc is the text the API sends alongside the numeric OrderStatus; the two are
		/// not cross-checked here.
		/// </summary>
		[JsonProperty("order_status_desc")]
		public string OrderStatusDesc { get; set; }

		/// <summary>
		/// 多多进宝推广位ID
		/// </summary>
		[JsonProperty("p_id")]
		public string PId { get; set; }
		/// <summary>
		/// 订单状态, -1 未支付; 0-已支付；1-已成团；2-确认收货；3-审核成功；4-审核失败（不可提现）；5-已经结算；8-非多多进宝商品（无佣金订单）
		/// </summary>
		[JsonProperty("order_status")]
		public int OrderStatus { get; set; }
		/// <summary>
		/// 推广单笔收入，单位为分
		/// </summary>
		[JsonProperty("promotion_amount")]
		public decimal PromotionAmount { get; set; }
		/// <summary>
		/// 推广单笔订单收入比例  万分比
		/// </summary>
		[JsonProperty("promotion_rate")]
		public long PromotionRate { get; set; }
		/// <summary>
		/// 订单创建时间，格式为Unix时间戳
		/// </summary>
		[JsonProperty("order_create_time")]
		public long OrderCreateTime { get; set; }
		/// <summary>
		/// 实际支付金额，单位为分
		/// </summary>
		[JsonProperty("order_amount")]
		public decimal OrderAmount { get; set; }
		/// <summary>
		/// 商品单件价格，单位为分
		/// </summary>
		[JsonProperty("goods_price")]
		public decimal GoodsPrice { get; set; }
		/// <summary>
		/// 商品数量
		/// </summary>
		[JsonProperty("goods_quantity")]
		public decimal GoodsQuantity { get; set; }
		/// <summary>
		/// 商品缩略图
		/// </summary>
		[JsonProperty("goods_thumbnail_url")]
		public string GoodsThumbnailUrl { get; set; }
		/// <summary>
		/// 商品名称
		/// </summary>
		[JsonProperty("goods_name")]
		public string GoodsName { get; set; }
		/// <summary>
		/// 多多进宝商品ID
		/// </summary>
		[JsonProperty("goods_id")]
		public long GoodsId { get; set; }
		/// <summary>
		/// 订单ID，唯一标识
		/// </summary>
		[JsonProperty("order_sn")]
		public string OrderSn { get; set; }
	}
}
