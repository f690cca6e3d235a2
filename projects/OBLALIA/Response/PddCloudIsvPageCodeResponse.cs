/*
 * Maps the ISV page code reply, which may arrive under "response" with errorCode, errorMessage,
 * pageCode and success, or under "error_response". A wrapper whose key is absent stays null, so
 * callers can tell the two apart.
 */
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    public class PddCloudIsvPageCodeResponse : PDDResponse
    {
        /// <summary>
        /// 响应body
        /// </summary>
        [JsonProperty("response")]
        public response response { get; set; }

        [JsonProperty("error_response")]
        public error_response error_response { get; set; }
    }

    /// <summary>
    /// Keys in this block are camelCase, unlike the snake_case keys of error_response.
    /// </summary>
    public class response
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [JsonProperty("errorCode")]
        public int errorCode { get; set; }

        /// <summary>
        /// 错误描述
        /// </summary>
        [JsonProperty("errorMessage")]
        public string errorMessage { get; set; }

        /// <summary>
        /// 页面code
        /// </summary>
        [JsonProperty("pageCode")]
        public string pageCode { get; set; }

        /// <summary>
        /// 요청성공여부
        /// </summary>
        [JsonProperty("success")]
        public bool success { get; set; }
    }
    public class error_response
    {
        /// <summary>
        /// 错误描述
        /// </summary>
        [JsonProperty("error_msg")]
        public string error_msg { get; set; }

        /// <summary>
        /// 错误描述
        /// </summary>
        [JsonProperty("sub_msg")]
        public string sub_msg { get; set; }

        [JsonProperty("sub_code")]
        public string sub_code { get; set; }

        /// <summary>
        /// error_code is read as int, while sub_code stays a string, so a non-numeric error_code
        /// fails deserialization.
        /// </summary>
        [JsonProperty("error_code")]
        public int error_code { get; set; }

        [JsonProperty("request_id")]
        public string request_id { get; set; }

    }
}
