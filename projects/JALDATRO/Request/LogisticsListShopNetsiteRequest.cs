/*
 * Fetches the shop's outlet information for one carrier, with logistics_code as the single
 * parameter.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;

namespace JALDATRO.Request
{
    /// <summary>
    /// 获取网点信息
    /// </summary>
    public class LogisticsListShopNetsiteRequest : IDYXDRequest<LogisticsListShopNetsiteResponse>
    {
        public string logistics_code { get; set; }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            // The key is added on every call, whether or not logistics_code was set.
            parameters.Add("logistics_code", this.logistics_code);
            return parameters;
        }

        public string GetApiName()
        {
            return "/logistics/listShopNetsite";
        }

        public string GetMethod()
        {
            return "logistics.listShopNetsite";
        }
    }
}
