/*
 * Describes the platform's seller-info lookup as a GET on seller/getSellerInfo, and, as the
 * request has no properties, always sends the params parameter as an empty JSON object.
 */
using System.Collections.Generic;
using Pelrenix.Api.Response;

namespace Pelrenix.Api.Request
{
    /// <summary>
    /// 获取卖家信息
    /// </summary>
    public class GetSellerInfoRequest : IPelrenixRequest<GetSellerInfoResponse>
    {
        public string GetApiName()
        {
            return "seller/getSellerInfo";
        }

        public string GetMethod()
        {
            return "GET";
        }

        public IDictionary<string, string> GetParameters()
        {
            PelrenixDictionary parameters = new PelrenixDictionary();
            // The params entry is filled even though there are no arguments, so it is present in
            // the same shape as on the other requests.
            parameters.Add("params", "{}");
            return parameters;
        }
    }
}
