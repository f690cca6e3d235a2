/*
 * Deserialization target whose "response" object holds a "success" flag, kept as the string "true"
 * or "false" and not parsed to a bool.
 */
namespace OBLALIA.Response
{
    using Newtonsoft.Json;
    using SzgCommon.Util;

    public class PddCloudSecurityEventTrackingLoginResponse : PDDResponse
    {
        [JsonProperty("response")]
        public CloudSecurityEventTrackingLoginResponse Response { get; set; }
    }
    public class CloudSecurityEventTrackingLoginResponse
    {
        /// <summary>
        /// true/false，代表处理接收成功/失败
        /// </summary>
        [JsonProperty("success")]
        public string Success { get; set; }
    }
}
