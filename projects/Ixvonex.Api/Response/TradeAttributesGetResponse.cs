using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Response;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// Description: ixvonex_trade_attributes_get
    /// Ixvonex.Api.Request.IxvonexTradeAttributesGetRequest
    /// </summary>
    public class TradeAttributesGetResponse : IxvonexResponse
	{
		/// <summary>
		/// 属性返回结果
		/// </summary>
		[XmlElement("Responses")]
		public List<TradePropResponse> Responses { get; set; }


	}
}
