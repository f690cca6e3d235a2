using System.Collections.Generic;

namespace Ixvonex.Api.Request
{
	/// <summary>
	/// SupplierFreightTemplatesGet请求对象
	/// </summary>
	public class SupplierFreightTemplatesGetRequest : IIxvonexRequest<Ixvonex.Api.Response.SupplierFreightTemplatesGetResponse>
	{
		/// <summary>
		/// 供应商账号
		/// </summary>
		public string SupplierLoginId { get; set; }

		/// <summary>
		/// 运费模板ID
		/// </summary>
		public string TemplateId { get; set; }

		/// <summary>
		/// 是否查询子模板（on|off）
		/// </summary>
		public string QuerySubTemplate { get; set; }

		/// <summary>
		/// 是否查询具体内容（on|off）
		/// </summary>
		public string QueryRate { get; set; }

		/// <summary>
		/// API名称
		/// </summary>
		public string GetApiName()
		{
			return "ixvonex.distributor.getSupplierFreightTemplates";
		}
		public string GetParamUrl()
		{
			return "param2/1/com.ixvonex.logistics";
		}
		/// <summary>
		/// All four values are passed as set, null included. QuerySubTemplate and QueryRate take
		/// "on" or "off", per their property comments. Whether a null is dropped depends on
		/// IxvonexDictionary.
		/// </summary>
		public IDictionary<string, string> GetParameters()
		{
			return new IxvonexDictionary
			{
				{ "supplierLoginId", SupplierLoginId },
				{ "templateId", TemplateId },
				{ "querySubTemplate", QuerySubTemplate },
				{ "queryRate", QueryRate }
			};
		}
	}
}
