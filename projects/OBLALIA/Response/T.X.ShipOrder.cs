/*
 * Maps the JSON reply of an online shipping call: the object under logistics_online_send_response
 * gives the order number and a success flag kept as a string, not a bool.
 */
using Newtonsoft.Json;
using OBLALIA.Response;

namespace OBLALIA.Response
{
    public class SendGoodResponse : PDDResponse
    {
        [JsonProperty("logistics_online_send_response")]
        public LogisticsOnlineSendResponse Response { get; set; }
        public string Body { get; set; }
    }

    public class LogisticsOnlineSendResponse
    {
        [JsonProperty("is_success")]
        public string Is_Success { get; set; }

        [JsonProperty("order_sn")]
        public string Order_Sn { get; set; }
    }
}
