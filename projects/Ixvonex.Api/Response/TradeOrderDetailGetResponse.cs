using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Response;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// Description: ixvonex_trade_order_detail_get
    /// Ixvonex.Api.Request.IxvonexTradeOrderDetailGetRequest
    /// </summary>
    public class TradeOrderDetailGetResponse : IxvonexResponse
	{
		/// <summary>
		/// 根据指定的多个的订单号查询指定的订单
		/// </summary>
		[XmlElement("Responses")]
		public List<OrderDetailResponse> Responses { get; set; }


	}
}
