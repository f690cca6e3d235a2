using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Response;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// Description: ixvonex_product_attributes_get
    /// Ixvonex.Api.Request.IxvonexProductAttributesGetRequest
    /// </summary>
    public class ProductAttributesGetResponse : IxvonexResponse
	{
		/// <summary>
		/// 属性返回结果
		/// </summary>
		[XmlElement("Responses")]
		public List<ProductPropResponse> Responses { get; set; }


	}
}
