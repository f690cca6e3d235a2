/*
 * Reply holding a tracking_number read from JSON, plus a body string that has no JSON name
 * attribute.
 */
using Newtonsoft.Json;

namespace ShopeeSDK.Response
{
    public class InitResponse : ShopeeResponse
    {
        public string body { set; get; }
        /// <summary>
        /// 追踪号
        /// </summary>
        [JsonProperty("tracking_number")]
        public string tracking_number { set; get; }
    }
}
