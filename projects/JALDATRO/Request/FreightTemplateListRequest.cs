/*
 * Requests one page of freight templates, optionally filtered by name; the three string properties
 * go out under keys of the same names.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;

namespace JALDATRO.Request
{
    /// <summary>
    /// 运费模板列表
    /// </summary>
	public class FreightTemplateListRequest : IDYXDRequest<FreightTemplateListResponse>
	{

        public string GetApiName()
        {
            return "/freightTemplate/list";
        }

        public string GetMethod()
        {
            return "freightTemplate.list";
        }
		
		public string name { get; set; }
		
		public string page { get; set; }
		
		public string size { get; set; }
		
		public IDictionary<string, string> GetParameters()
		{
            // All three keys are added on every call, even when a property is null. page and size
            // are strings, so the caller formats the numbers, for example "1" and "20".
            MELLEDORDictionary parameters = new MELLEDORDictionary();
			parameters.Add("name", this.name);
			parameters.Add("page", this.page);
			parameters.Add("size", this.size);
			return parameters;
		}
		
	}
}
