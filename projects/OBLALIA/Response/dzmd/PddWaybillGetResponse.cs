/*
 * Maps pdd_waybill_get_response JSON into a list of modules. Each module has an object id, a
 * waybill code, a parent waybill code and print data kept as a raw string. FdsWaybillGetResponse
 * reuses the same module type.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response.dzmd
{
    public class PddWaybillGetResponse : PDDResponse
    {
        [JsonProperty("pdd_waybill_get_response")]
        public pdd_waybill_get_response Response { get; set; }
    }

    public class pdd_waybill_get_response
    {
        [JsonProperty("modules")]
        public List<pdd_waybill_get_response_module> modules { get; set; }
    }

    public class pdd_waybill_get_response_module
    {
        [JsonProperty("object_id")]
        public string object_id { get; set; }

        [JsonProperty("waybill_code")]
        public string waybill_code { get; set; }

        [JsonProperty("parent_waybill_code")]
        public string parent_waybill_code { get; set; }

        [JsonProperty("print_data")]
        public string print_data { get; set; }
    }
}
