/*
 * Describes the agent product lookup under com.ixvonex.product for AgentProductGetResponse,
 * sending a product id and a web site.
 */
using System.Collections.Generic;
using Ixvonex.Api.Response;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ixvonex.Api.Request
{
    public class AgentProductGetRequest : IIxvonexRequest<AgentProductGetResponse>
    {
        public long ProductID { get; set; }
        public string WebSite { get; set; }

        public string GetApiName()
        {
            return "ixvonex.agent.product.get";
        }
        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.product";
        }
        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            // The C# properties are Pascal-cased but the keys are productID and webSite; ProductID
            // is a long, so a request that never sets it carries 0.
            parameters.Add("productID", this.ProductID);
            parameters.Add("webSite", this.WebSite);
            return parameters;
        }
    }
}
