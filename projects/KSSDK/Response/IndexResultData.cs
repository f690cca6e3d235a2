using KSSDK.Common;
using Newtonsoft.Json;
namespace KSSDK.Response
{
    /// <summary>
    /// One index result, matched to its input through plainText.
    /// </summary>
    public class IndexResultData
    {
        /// <summary>
        /// plainText
        /// </summary>
        [JsonProperty("plainText")]
        public string plainText { get; set; }
        /// <summary>
        /// Byte array, set searchIndex, The main content is to select some of the salt key information in plainText + plainText as indexing information into the HMAC secret key calculation.
        /// </summary>
        [JsonProperty("searchIndex")]
        public string searchIndex { get; set; }
        /// <summary>
        /// When errorCode is empty, it means that the query succeeded, and other values indicate that the query failed.
        /// Query failed:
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
