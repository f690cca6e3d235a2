using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using Ixvonex.Api.Domain;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex_purchase_getLogoutUriResponse.
    /// </summary>
	public class GetLogoutUriResponse : IxvonexResponse
	{
		/// <summary>
		/// 获取退出购物车URI接口返回结果
		/// </summary>
		[XmlElement("Responses")]
		public List<LogoutUriResponse> Responses { get; set; }


	}
}
