using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using Ixvonex.Api.Domain;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.trade.addressCode.parse response.
    /// </summary>
	public class TradeAddressCodeParseResponse : IxvonexResponse
	{
		/// <summary>
		/// 地址编码  对应的省市名
		/// </summary>
		[XmlElement("Responses")]
		public Ixvonex.Api.Domain.TradeAddressCodeParseResult Responses { get; set; }


	}
}
