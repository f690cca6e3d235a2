/*
 * Maps the logistics_pre_check_response JSON object onto Response, whose only field is the allowed
 * flag.
 */
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    public class PddOpenLogisticsPreCheckResponse : PDDResponse
    {
        [JsonProperty("logistics_pre_check_response")]
        public logisticsprecheckresponse Response { get; set; }
    }

    public class logisticsprecheckresponse
    {
        public bool allowed { get; set; }
    }
}
