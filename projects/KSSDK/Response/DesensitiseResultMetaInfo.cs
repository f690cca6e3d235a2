using KSSDK.Common;
using Newtonsoft.Json;
namespace KSSDK.Response
{
    /// <summary>
    /// Result for one item. Check errorCode for each entry, because a batch can partly fail.
    /// </summary>
    public class DesensitiseResultMetaInfo
    {
        /// <summary>
        /// desensitisedData
        /// </summary>
        [JsonProperty("desensitisedData")]
        public string desensitisedData { get; set; }
        /// <summary>
        /// encryptedData
        /// </summary>
        [JsonProperty("encryptedData")]
        public string encryptedData { get; set; }
        /// <summary>
        /// decryptable id             String(36) must be unique, uuid recommended
        /// </summary>
        [JsonProperty("bizId")]
        public string bizId { get; set; }
        /// <summary>
        /// When errorCode is empty, it means that the query succeeded, and other values indicate that the query failed.
        /// Query failed:
        /// 580409002: Decryption failed,
        /// 580409001: No permission to query,
        /// 580409004: Decryption PostData is empty
        /// </summary>
        [JsonProperty("errorCode")]
        public string errorCode { get; set; }
        /// <summary>
        /// Error message description
        /// </summary>
        [JsonProperty("errorMsg")]
        public string errorMsg { get; set; }
    }
}
