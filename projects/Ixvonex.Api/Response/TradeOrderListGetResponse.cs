/*
 * Deserialized result of an order list query, with the orders held in a list bound to repeated
 * Responses XML elements.
 */
namespace Ixvonex.Api.Response{
	using System;
using System.Collections.Generic;
	using System.Xml.Serialization;
	using Ixvonex.Api.Domain;
	[Serializable]
	public  class TradeOrderListGetResponse : IxvonexResponse{
/// <summary>
/// 订单列表
/// </summary>
		[XmlElement("Responses")]
		public List<OrderListResponse> Responses{ get; set; }

	}
}
