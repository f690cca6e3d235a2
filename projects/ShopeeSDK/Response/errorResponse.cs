/*
 * Maps an error_code and error_msg pair from JSON; unlike the reply types, it does not derive from
 * ShopeeResponse.
 */
using Newtonsoft.Json;

namespace ShopeeSDK.Response
{
    public class errorResponse
    {
        [JsonProperty("error_code")]
        public string error_code { set; get; }

        [JsonProperty("error_msg")]
        public string error_msg { set; get; }
    }
}
