/*
 * Deserialization target for a platform reply: the JSON "response" object maps to Response, whose
 * "success" flag stays a string such as "true" rather than a bool.
 */
namespace OBLALIA.Response
{
    using Newtonsoft.Json;
    using SzgCommon.Util;

    public class PddCloudSecurityEventTrackingBatchOrderResponse : PDDResponse
    {
        [JsonProperty("response")]
        public CloudSecurityEventTrackingBatchOrderResponse Response { get; set; }
    }
    public class CloudSecurityEventTrackingBatchOrderResponse
    {
        /// <summary>
        /// true/false，代表处理接收成功/失败
        /// </summary>
        [JsonProperty("success")]
        public string Success { get; set; }
    }
}
