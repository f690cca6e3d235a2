/*
 * Fetches the list of waybill templates. The call takes no parameters, so GetParameters returns a
 * new empty dictionary each time alongside the "/logistics/templateList" path.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;

namespace JALDATRO.Request
{
    /// <summary>
    /// 获取运单模板列表
    /// </summary>
    public class LogisticsTemplatelistRequest : IDYXDRequest<LogisticsTemplatelistResponse>
    {
        public string GetApiName()
        {
            return "/logistics/templateList";
        }

        public string GetMethod()
        {
            return "logistics.templateList";
        }

        public IDictionary<string, string> GetParameters()
        {
            return new MELLEDORDictionary();
        }
    }
}
