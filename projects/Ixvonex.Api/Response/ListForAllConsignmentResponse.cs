using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using Ixvonex.Api.Domain;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// 查询分销商所有铺货商品response.
    /// </summary>
	public class ListForAllConsignmentResponse : IxvonexResponse
	{
		/// <summary>
		/// 分页返回参数
		/// </summary>
		[XmlElement("Responses")]
		public List<listForAllConsignmentResult> Responses { get; set; }


	}
}
