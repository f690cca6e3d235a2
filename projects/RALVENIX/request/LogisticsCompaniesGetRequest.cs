/*
 * Requests the list of logistics companies. It takes no parameters, so the API name alone
 * identifies the call and GetParameters returns an empty dictionary.
 */
using RALVENIX.Api;
using RALVENIX.Api.Request;
using RALVENIX.response;
using System.Collections.Generic;

namespace RALVENIX.request
{
    /// <summary>
    /// 物流公司信息列表
    /// </summary>
    public class LogisticsCompaniesGetRequest : IMTRequest<LogisticsCompaniesGetResponse>
    {
        public string GetApiName()
        {
            return "mt.logistics.companies.get";
        }
        public IDictionary<string, string> GetParameters()
        {
            MTDictionary paramters = new MTDictionary();
            return paramters;
        }
    }
}
