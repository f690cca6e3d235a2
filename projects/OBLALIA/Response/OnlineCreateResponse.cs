/*
 * Maps the JSON reply of an upload call: is_success fills Success, and an error_response object,
 * when present, fills ErrorResponse.
 */
using Newtonsoft.Json;
namespace OBLALIA.Response
{
    /// <summary>
    /// 上传快递单
    /// </summary>
    public class OnlineCreateResponse : PDDResponse
    {
        /// <summary>
        /// 上传状态
        /// </summary>
        [JsonProperty("is_success")]
        public bool Success { get; set; }
        /// <summary>
        /// 响应内容
        /// </summary>
        public string Body { get; set; }
        [JsonProperty("error_response")]
        public ErrorResponseData ErrorResponse { get; set; }
    }
    public class ErrorResponseData
    {
        /// <summary>
        /// Both error fields are read as strings, numeric codes included.
        /// </summary>
        [JsonProperty("error_msg")]
        public string ErrorMsg { get; set; }
        [JsonProperty("error_code")]
        public string ErrorCode { get; set; }
    }

}
