/*
 * Maps a batch decrypt reply. The "open_decrypt_batch_response" object holds a list of entries.
 * Each entry carries its tag, type, encrypted and decrypted text, and its own error code and
 * message, so failures are reported per entry rather than for the whole batch.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    public class PddOpenDecryptBatchResponse : PDDResponse
    {


        [JsonProperty(PropertyName = "open_decrypt_batch_response")]
        public OpenDecryptBatchResponse Response { get; set; }

    }

    public class OpenDecryptBatchResponse
    {
        /// <summary>
        /// Stays null when the key is missing, since Newtonsoft only sets properties it finds in
        /// the JSON.
        /// </summary>
        [JsonProperty(PropertyName = "data_decrypt_list")]
        public IList<DataDecrypt> DataDecryptList { get; set; }
    }

    public class DataDecrypt
    {
        /// <summary>
        /// 数据标记
        /// </summary>
        [JsonProperty(PropertyName = "data_tag")]
        public string DataTag { set; get; }
        /// <summary>
        /// 数据类型
        /// </summary>
        [JsonProperty(PropertyName = "data_type")]
        public int DataType { set; get; }
        /// <summary>
        /// 数据解密后的数据
        /// </summary>
        [JsonProperty(PropertyName = "decrypted_data")]
        public string DecryptedData { set; get; }
        /// <summary>
        /// 数据加密后的数据
        /// </summary>
        [JsonProperty(PropertyName = "encrypted_data")]
        public string EncryptedData { set; get; }
        /// <summary>
        /// 解密失败的错误码
        /// </summary>
        [JsonProperty(PropertyName = "error_code")]
        public string ErrorCode { set; get; }
        /// <summary>
        /// 解密失败的错误信息
        /// </summary>
        [JsonProperty(PropertyName = "error_msg")]
        public string ErrorMsg { set; get; }
    }
}
