/*
 * Maps "pdd_waybill_update_response" onto a class with no members, so any fields inside it are
 * dropped.
 */
using Newtonsoft.Json;

namespace OBLALIA.Response.dzmd
{
    public class PddWaybillUpdateResponse : PDDResponse
    {
        [JsonProperty(PropertyName = "pdd_waybill_update_response")]
        public pdd_waybill_update_response Response { get; set; }

    }

    public class pdd_waybill_update_response
    {
    }
}
