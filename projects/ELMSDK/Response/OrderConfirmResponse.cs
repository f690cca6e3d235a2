/*
 * Typed reply for order confirmation, binding the JSON body member to errno, error and a data
 * value read as a string.
 */
using ELMSDK.Common;
using Newtonsoft.Json;

namespace ELMSDK.Response
{
    public class OrderConfirmResponse : ELMResponse
    {
        /// <summary>
        /// Binding needs body as an inline object, which sendByPost produces when the reply sends
        /// it as a quoted string.
        /// </summary>
        [JsonProperty("body")]
        public OrderConfirmBody Body { get; set; }
    }

    public class OrderConfirmBody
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
        public string Data { get; set; }
    }
}
