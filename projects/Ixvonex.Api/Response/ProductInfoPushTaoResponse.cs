/*
 * Maps the push-to-Taobao reply onto the shared response base as a list of results.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using DalreTro.Domain.ProductInfoPushTao;

namespace Ixvonex.Api.Response
{
	/// <summary>
	/// Each repeated Responses element becomes one list entry, in document order.
	/// </summary>
	public class ProductInfoPushTaoResponse : IxvonexResponse
	{

		/// <summary>
		/// 推送淘宝的返回结果
		/// </summary>
		[XmlElement("Responses")]
		public List<ProductInfoPushTaoReResponse> Responses { get; set; }


	}
}
