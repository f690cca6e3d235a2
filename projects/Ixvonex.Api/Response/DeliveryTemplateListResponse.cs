using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using DalreTro.Domain.DeliveryTemplate;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.delivery.template.getList response.
    /// </summary>
	public class DeliveryTemplateListResponse : IxvonexResponse
	{
		/// <summary>
		/// 运费模板返回的数据信息
		/// </summary>
		[XmlElement("Responses")]
		public List<DeliveryTemplateList> Responses { get; set; }


	}
}
