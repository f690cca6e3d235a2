using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using Ixvonex.Api.Domain;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// Ixvonex.api.category.getCatListByParentId返回结果
    /// </summary>
	public class CategoryGetCatListByParentIdResponse : IxvonexResponse
	{
		/// <summary>
		/// 类目子节点信息返回结果
		/// </summary>
		[XmlElement("Responses")]
		public List<CatResponse> Responses { get; set; }


	}
}
