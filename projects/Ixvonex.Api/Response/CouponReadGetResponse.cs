using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using DalreTro.Domain.CouponRead;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.coupon.read.get response.
    /// </summary>
	public class CouponReadGetResponse : IxvonexResponse
	{
		/// <summary>
		/// 核销信息
		/// </summary>
		[XmlElement("Responses")]
		public List<CouponReadResponse> Responses { get; set; }


	}
}
