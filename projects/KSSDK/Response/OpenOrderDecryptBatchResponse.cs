/*
 * Holds the batch decrypt reply: one DecryptResultMetaInfo per entry, each with its own errorCode
 * and errorMsg, alongside the call-wide result and error_msg strings read from the JSON keys named
 * in JsonProperty.
 */
using KSSDK.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace KSSDK.Response
{
    public class OpenOrderDecryptBatchResponse : KSResponse
    {
        /// <summary>
        /// batchDecryptResultList
        /// </summary>
        [JsonProperty("batchDecryptResultList")]
        public List<DecryptResultMetaInfo> batchDecryptResultList { get; set; }

        /// <summary>
        /// 业务返回结果
        /// </summary>
        [JsonProperty("result")]
        public string result { get; set; }

        /// <summary>
        /// 业务返回结果
        /// </summary>
        [JsonProperty("error_msg")]
        public string error_msg { get; set; }
    }
}
