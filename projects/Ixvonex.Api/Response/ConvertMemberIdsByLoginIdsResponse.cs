using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using DalreTro.Domain.Member;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.convert.memberIds.byLoginIds response.
    /// </summary>
	public class ConvertMemberIdsByLoginIdsResponse : IxvonexResponse
	{
		/// <summary>
		/// 根据登录账号获取memberId的结果
		/// </summary>
		[XmlElement("Responses")]
		public List<LoginId2MemberIdsResponse> Responses { get; set; }


	}
}
