/*
 * Maps the order address update reply: the "response" object carries success, an error code and
 * message, and a result with msg and order_sn.
 */
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    public class PddOrderUpdateAddressResponse : PDDResponse
    {
        [JsonProperty("response")]
        public UpdateAddressResponse Response { get; set; }
    }

    public class UpdateAddressResponse
    {
        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("error_code")]
        public string Error_code { get; set; }

        [JsonProperty("error_msg")]
        public string Error_msg { get; set; }

        /// <summary>
        /// Has no JsonProperty, so Json.NET binds it to a "result" key by name, ignoring case.
        /// </summary>
        public UpdateAddressResult Result { get; set; }
    }
    public class UpdateAddressResult
    {
        [JsonProperty("msg")]
        public string msg { get; set; }

        [JsonProperty("order_sn")]
        public string order_sn { get; set; }
    }


}
