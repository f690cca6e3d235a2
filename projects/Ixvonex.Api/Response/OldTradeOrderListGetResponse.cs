using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Response;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// Description: ixvonex_trade_old_order_list_get
    /// Ixvonex.Api.Request.IxvonexTradeOldOrderListGetRequest
    /// </summary>
    public class OldTradeOrderListGetResponse : IxvonexResponse
	{
		/// <summary>
		/// 商品信息
		/// </summary>
		[XmlElement("Responses")]
		public List<OldOrderListResponse> Responses { get; set; }


	}
}
