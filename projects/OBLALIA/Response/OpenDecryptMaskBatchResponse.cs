/*
 * Newtonsoft.Json mapping in which the "open_decrypt_mask_batch_response" object holds a
 * "data_decrypt_list" array, read into DataDecrypt entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    /// <summary>
    /// PddOpenDecryptMaskBatchResponse
    /// </summary>
    public class PddOpenDecryptMaskBatchResponse : PDDResponse
    {
        [JsonProperty("open_decrypt_mask_batch_response")]
        public OpenDecryptMaskBatchResponse Response { get; set; }
    }
    public class OpenDecryptMaskBatchResponse
    {
        [JsonProperty("data_decrypt_list")]
        public IList<DataDecrypt> DataDecryptList { get; set; }
    }
}
