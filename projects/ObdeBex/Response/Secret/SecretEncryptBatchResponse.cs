namespace ObdeBex.Response.Secret
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// 批量加密待加密源数据**（明文）**，且会对明文进行重复校验，若重复则返回相同的密文。注意：接口只能对原小于500字节的明文进行加密，否则返回相应错误
    /// </summary>
    public class SecretEncryptBatchResponse : MResponse
    {
        /// <summary>
        /// 错误码，非0 表示发生错误
        /// </summary>
        [JsonProperty("code")]
        public int code { get; set; }

        /// <summary>
        /// 待加密源数据列表
        /// </summary>
        [JsonProperty("data")]
        public IDictionary<string, string> data { get; set; }

        /// <summary>
        /// HTTP状态码
        /// </summary>
        [JsonProperty("success")]
        public string success { get; set; }

        /// <summary>
        /// 异常信息
        /// </summary>
        [JsonProperty("message")]
        public string message { get; set; }
    }
}
