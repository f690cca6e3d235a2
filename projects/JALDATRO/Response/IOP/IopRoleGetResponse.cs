/*
 * Reads a single integer, role_type, from the "data" object of a role query reply.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response.IOP
{
    public class IopRoleGetResponse: MELLEDORResponse
    {
        [JsonProperty("data")]
        public IopRoleGetData data { get; set; }
    }

    public  class IopRoleGetData
    {
        [JsonProperty("role_type")]
        public int role_type { get; set; }
    }
}
