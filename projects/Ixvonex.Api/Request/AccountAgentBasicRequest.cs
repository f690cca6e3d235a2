/*
 * Describes the account agent lookup under com.ixvonex.account for AccountAgentBasicResponse,
 * sending loginId and domain as string parameters.
 */
using System.Collections.Generic;
using Ixvonex.Api.Response;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ixvonex.Api.Request
{
    public class AccountAgentBasicRequest : IIxvonexRequest<AccountAgentBasicResponse>
    {
        public string loginId { get; set; }
        public string domain { get; set; }

        public string GetApiName()
        {
            return "ixvonex.account.agent.basic";
        }
        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.account";
        }
        /// <summary>
        /// Keys are the exact wire names, and a new dictionary is built on every call, so later
        /// changes to the properties are picked up.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            parameters.Add("loginId", this.loginId);
            parameters.Add("domain", this.domain);
            return parameters;
        }
    }
}
