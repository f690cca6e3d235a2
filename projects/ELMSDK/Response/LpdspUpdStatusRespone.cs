/*
 * Typed reply for the waybill status update: the JSON body member carries errno, error and a data
 * object holding a success flag, a result message and a result code.
 */
using System;
using ELMSDK.Common;
using Newtonsoft.Json;

namespace ELMSDK.Response
{
    public class LpdspUpdStatusResponse : ELMResponse
    {
        /// <summary>
        /// This hides the string Body of ELMResponse, so the raw reply text that ELMClient.Execute
        /// stores is reachable only through a base-typed reference.
        /// </summary>
        [JsonProperty("body")]
        public LpdspUpdStatusBody Body { get; set; }
    }
    public class LpdspUpdStatusData
    {
        [JsonProperty("success")]
        public Boolean Success { get; set; }
        [JsonProperty("resultMsg")]
        public String ResultMsg { get; set; }
        [JsonProperty("resultCode")]
        public String ResultCode { get; set; }
    }
    public class LpdspUpdStatusBody
    {
        /// <summary>
        /// 状态码
        /// </summary>
        [JsonProperty("errno")]
        public int ErrNo { get; set; }
        /// <summary>
        /// 对应错误信息
        /// </summary>
        [JsonProperty("error")]
        public string Error { get; set; }
        [JsonProperty("data")]
        public LpdspUpdStatusData Data { get; set; }
    }
}
