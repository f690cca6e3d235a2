/*
 * Maps the reply of a promotion-id query into a list of ids, each with its creation time, plus a
 * total count.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    public class PddDdkOauthGoodsPidQueryResponse : PDDResponse
    {
        [JsonProperty("p_id_query_response")]
        public PidQueryResponse PidQueryResponse { get; set; }
    }

    public class PidQueryResponse
    {
        [JsonProperty("p_id_list")]
        public IList<PidQuery> PidList { get; set; }

        /// <summary>
        /// A count reported by the service; the list may hold fewer entries, for example when the
        /// result is split into pages.
        /// </summary>
        [JsonProperty("total_count")]
        public int TotalCount { get; set; }
    }

    public class PidQuery
    {
        /// <summary>
        /// Read as a 64-bit number; the unit is whatever the service returns.
        /// </summary>
        [JsonProperty("create_time")]
        public long CreateTime { get; set; }

        [JsonProperty("p_id")]
        public string Pid { get; set; }
    }
}
