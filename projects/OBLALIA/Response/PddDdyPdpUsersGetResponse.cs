/*
 * Maps the JSON reply of a users query into a total count and a list of user records, each
 * carrying an id, a status code, an owner and a history_days value.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    public class PddDdyPdpUsersGetResponse : PDDResponse
    {
        [JsonProperty("ddy_pdp_users_get_response")]
        public DdyPdpUsersGetResponse Response { get; set; }

    }

    public class DdyPdpUsersGetResponse
    {
        /// <summary>
        /// A 64-bit total reported by the service, kept apart from the number of entries in the
        /// users list.
        /// </summary>
        [JsonProperty("total_results")]
        public long TotalResults { get; set; }

        /// <summary>
        /// The JSON key "users" is mapped to a property named PdpUser that holds the list.
        /// </summary>
        [JsonProperty("users")]
        public IList<PdpUser> PdpUser { get; set; }

    }
    public class PdpUser
    {
        [JsonProperty("rds_id")]
        public string RdsId { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("owner_id")]
        public string OwnerId { get; set; }

        /// <summary>
        /// Kept as a string exactly as returned, so callers must parse it themselves.
        /// </summary>
        [JsonProperty("history_days")]
        public string history_days { get; set; }

    }
}
