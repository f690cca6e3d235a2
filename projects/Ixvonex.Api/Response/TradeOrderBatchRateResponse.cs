using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using Ixvonex.Api.Domain;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex_trade_order_batchRate
    /// Ixvonex.Api.Request.IxvonexTradeOrderBatchRateRequest
    /// </summary>
	public class TradeOrderBatchRateResponse : IxvonexResponse
	{
		/// <summary>
		/// 批量评价订单返回结果
		/// </summary>
		[XmlElement("Responses")]
		public List<Ixvonex.Api.Domain.BatchRateResponse> Responses { get; set; }


	}
}
