/*
 * Request to the address-code parse call, sending one addressInfo text.
 */
using System.Collections.Generic;

namespace Ixvonex.Api.Request
{
	/// <summary>
	/// 地址解析请求对象
	/// </summary>
	public class TradeAddressCodeParseRequest : IIxvonexRequest<Ixvonex.Api.Response.TradeAddressCodeParseResponse>
	{
		/// <summary>
		/// 要解析的地址信息(例如:上城区文二路391号)
		/// </summary>
		public string AddressInfo { get; set; }

		/// <summary>
		/// API名称
		/// </summary>
		public string GetApiName()
		{
			return "ixvonex.trade.addresscode.parse";
		}

		public string GetParamUrl()
		{
			return "param2/1/com.ixvonex.trade";
		}

		/// <summary>
		/// AddressInfo is passed unchanged, with no trimming or length check here.
		/// </summary>
		public IDictionary<string, string> GetParameters()
		{
			return new IxvonexDictionary
			{
				{ "addressInfo", AddressInfo }
			};
		}
	}
}
