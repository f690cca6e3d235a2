/*
 * Maps the JSON of a role get response to a single integer mallRole, which is 0 when absent.
 */
using Newtonsoft.Json;

namespace OBLALIA.Response.fds
{
    public class FdsRoleGetResponse : PDDResponse
    {
        [JsonProperty("pdd_fds_role_get_response")]
        public RoleGet Response { get; set; }
    }

    public class RoleGet
    {
        [JsonProperty("mall_role")]
        public int mallRole { get; set; }
    }
}
