/*
 * Request for the server time; it has no parameters.
 */
using System.Collections.Generic;

namespace Ixvonex.Api.Request
{
    public class SystemTimeGetRequest : IIxvonexRequest<Ixvonex.Api.Response.SystemTimeGetResponse>
    {

        public string GetApiName()
        {
            return "system.time.get";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            // Returns a new empty IxvonexDictionary on each call, so the API name alone defines
            // the request.
            IxvonexDictionary dict = new IxvonexDictionary
            {
            };
            return dict;
        }
    }
}
