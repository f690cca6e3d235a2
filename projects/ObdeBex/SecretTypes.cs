using System.Collections.Generic;
using Newtonsoft.Json;

namespace ObdeBex.Response.Secret
{
    /// <summary>
    /// 批量解密的响应：data 以密文为键、明文为值（与 SecretEncryptBatchResponse 同形）。
    /// </summary>
    public class SecretDecryptBatchResponse : MResponse
    {
        [JsonProperty("code")]
        public int code { get; set; }

        [JsonProperty("data")]
        public IDictionary<string, string> data { get; set; }

        [JsonProperty("success")]
        public string success { get; set; }

        [JsonProperty("message")]
        public string message { get; set; }
    }
}
