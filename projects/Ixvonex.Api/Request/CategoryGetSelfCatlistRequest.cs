/*
 * Request for a member's self-defined category list; it sends only memberId.
 */
using System.Collections.Generic;

namespace Ixvonex.Api.Request
{
	/// <summary>
	/// 获取自定义分类列表信息接口对象
	/// </summary>
	public class CategoryGetSelfCatlistRequest : IIxvonexRequest<Ixvonex.Api.Response.CategoryGetSelfCatlistResponse>
	{
		public string MemberId { get; set; }

		/// <summary>
		/// API名称
		/// </summary>
		public string GetApiName()
		{
			return "category.getSelfCatlist";
		}

		public string GetParamUrl()
		{
			return "param2/1/cn.ixvonex.open";
		}

		public IDictionary<string, string> GetParameters()
		{
			// MemberId is passed as set, even when null. Whether a null entry is actually sent
			// depends on IxvonexDictionary.
			return new IxvonexDictionary
			{
				{ "memberId", MemberId }
			};
		}
	}
}
