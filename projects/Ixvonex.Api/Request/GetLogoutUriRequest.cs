/*
 * Request for a member logout URI, sending the single returnUrl parameter.
 */
using System.Collections.Generic;

namespace Ixvonex.Api.Request
{
    public class GetLogoutUriRequest : IIxvonexRequest<Ixvonex.Api.Response.GetLogoutUriResponse>
    {
        public string ReturnUrl { get; set; }

        /// <summary>
        /// API名称
        /// </summary>
        public string GetApiName()
        {
            return "member.getLogoutUri";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            // ReturnUrl goes in unchanged, with no URL encoding here. A null value is handed on to
            // IxvonexDictionary as is.
            return new IxvonexDictionary
			{
				{ "returnUrl", ReturnUrl }
			};
        }
    }
}
