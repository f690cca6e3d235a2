using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using Ixvonex.Api.Domain;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.logistics.orders.get response.
    /// </summary>
	public class LogisticsOrdersGetResponse : IxvonexResponse
	{
		/// <summary>
		/// 物流订单匹配结果
		/// </summary>
		[XmlElement("Responses")]
		public List<LogisticsOrdersResponse> Responses { get; set; }


	}
}
