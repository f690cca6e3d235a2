using System;
using System.Collections.Generic;
using Ixvonex.Api.Util;

namespace Ixvonex.Api.Request
{
	/// <summary>
	/// GetSellerOrderList请求对象
	/// </summary>
	public class GetSellerOrderListRequest : IIxvonexRequest<Ixvonex.Api.Response.GetSellerOrderListResponse>
	{
		/// <summary>
		/// 创建起始时间
		/// </summary>
		public DateTime CreateStartTime { get; set; }

		/// <summary>
		/// 创建结束时间
		/// </summary>
		public DateTime CreateEndTime { get; set; }

		/// <summary>
		/// 修改起始时间
		/// </summary>
		public DateTime ModifyStartTime { get; set; }

		/// <summary>
		/// 修改结束时间
		/// </summary>
		public DateTime ModifyEndTime { get; set; }

		/// <summary>
		///  页面大小，不填默认是25，推荐值40
		/// </summary>
		public int PageSize { get; set; }

		/// <summary>
		/// 从第1页开始
		/// </summary>
		public int Page { get; set; }

		/// <summary>
		/// 交易订单状态
		/// </summary>
		public string OrderStatus { get; set; }

		/// <summary>
		/// 退款状态
		/// </summary>
		public string RefundStatus { get; set; }

		/// <summary>
		/// 买家会员ID
		/// </summary>
		public string BuyerMemberId { get; set; }

		/// <summary>
		/// 交易类型：支持枚举（TradeTypeEnum）
		/// </summary>
		public string TradeType { get; set; }

		/// <summary>
		/// 订单类型：支持枚举（BizTypeEnum）
		/// </summary>
		public string bizTypes { get; set; }

		/// <summary>
		/// 是否查询淘宝收货地址
		/// </summary>
		public string isHis { get; set; }

		/// <summary>
		/// 商品标题
		/// </summary>
		public string ProductName { get; set; }

		/// <summary>
		/// 是否查询隐私数据：1为是（收货地址，联系电话、联系人），0或者空为不查询（返回的对应字段不包含值）
		/// </summary>
		public string needBuyerAddressAndPhone { get; set; }

		/// <summary>
		/// 备注数据：1为查询备注，0或者空为不查询（返回的对应字段不包含值）
		/// </summary>
		public string needMemoInfo { get; set; }

		/// <summary>
		/// 投诉状态：1非操作状态，2为买家发起投诉，3为卖家发起投诉，4为投诉关闭，5为卖家最终胜诉，6为买家最终胜诉，-1为无效数据
		/// </summary>
		public string tousuStatus { get; set; }

		/// <summary>
		/// 买家是否已评价(wait_rate:未评价，rated:已评价）
		/// </summary>
		public string buyerRateStatus { get; set; }

		/// <summary>
		/// 卖家是否已评价(wait_rate:未评价，rated:已评价)
		/// </summary>
		public string sellerRateStatus { get; set; }

		/// <summary>
		/// API名称
		/// </summary>
		public string GetApiName()
		{
			return "ixvonex.trade.getSellerOrderList";
		}

		public string GetParamUrl()
		{
			return "param2/1/com.ixvonex.trade";
		}

		public IDictionary<string, string> GetParameters()
		{
			IxvonexDictionary dict = new IxvonexDictionary();
			dict.Add("isHis", isHis);
			// Each time bound is added only when later than DateTime.MinValue, the default of an
			// unset DateTime, so a bound left unset is dropped. Formatting is left to
			// IxvonexUtils.GetStandardTime.
			if (CreateStartTime > DateTime.MinValue)
			{
                dict.Add("createStartTime", IxvonexUtils.GetStandardTime(CreateStartTime));
			}
			if (CreateEndTime > DateTime.MinValue)
			{
                dict.Add("createEndTime", IxvonexUtils.GetStandardTime(CreateEndTime));
			}
			// Unlike the times, the string filters below are added even when null or empty.
			dict.Add("buyerMemberId", BuyerMemberId);
			dict.Add("productName", ProductName);
			dict.Add("tradeType", TradeType);
			dict.Add("orderStatus", OrderStatus);
			dict.Add("refundStatus", RefundStatus);
			// PageSize and Page are always added. Left unset, they go in as 0.
			dict.Add("pageSize", PageSize);
			dict.Add("page", Page);
			if (ModifyStartTime > DateTime.MinValue)
			{
                dict.Add("modifyStartTime", IxvonexUtils.GetStandardTime(ModifyStartTime));
			}
			if (ModifyEndTime > DateTime.MinValue)
			{
                dict.Add("modifyEndTime", IxvonexUtils.GetStandardTime(ModifyEndTime));
			}
			// Per the property comments, "1" requests buyer address and phone or memo data. "0" or
			// empty leaves those response fields without values.
			dict.Add("needBuyerAddressAndPhone", needBuyerAddressAndPhone);
			dict.Add("needMemoInfo", needMemoInfo);
			dict.Add("tousuStatus", tousuStatus);
			dict.Add("buyerRateStatus", buyerRateStatus);
			dict.Add("sellerRateStatus", sellerRateStatus);
			return dict;
		}
	}
}
