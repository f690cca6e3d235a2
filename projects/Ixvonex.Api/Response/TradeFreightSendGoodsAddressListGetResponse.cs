using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using Ixvonex.Api.Domain;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.trade.freight.sendGoodsAddress.list.get response.
    /// </summary>
	public class TradeFreightSendGoodsAddressListGetResponse : IxvonexResponse
	{
		/// <summary>
		/// 发货地址查询结果
		/// </summary>
		[XmlElement("Responses")]
		public List<Ixvonex.Api.Domain.TradeFreightSendGoodsAddressResponse> Responses { get; set; }


	}
}
