/*
 * Maps pdd_fds_waybill_get_response JSON and reuses the dzmd module type, so both waybill
 * responses parse their modules identically.
 */
using OBLALIA.Response.dzmd;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response.fds
{
    public class FdsWaybillGetResponse : PDDResponse
    {
        [JsonProperty("pdd_fds_waybill_get_response")]
        public pdd_fds_waybill_get_response Response { get; set; }
    }

    public class pdd_fds_waybill_get_response
    {
        [JsonProperty("modules")]
        public List<pdd_waybill_get_response_module> modules { get; set; }
    }
}
