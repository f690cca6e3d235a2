/*
 * Models the batch search-index reply: data holds a list pairing each plain string with its
 * search_index string, plus the shared CustomErr. Every property is bound to the snake_case key in
 * its JsonProperty attribute, so Newtonsoft.Json matches on keys, not on C# names.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    #region OrderBatchSearchIndexResponse
    public class OrderBatchSearchIndexResponse : MELLEDORResponse
    {
        /// <summary>
        /// Null when the reply omits the data key, so guard before reading the list.
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public OrderBatchSearchIndex data { get; set; }
    }
    #endregion
    #region OrderBatchSearchIndex
    /// <summary>
    /// SearchIndex结果
    /// </summary>
    public class OrderBatchSearchIndex
    {
        /// <summary>
        /// 原文与密文的SearchIndex对应关系
        /// </summary>
        [JsonProperty(PropertyName = "plain_to_encrypt_index_list")]
        public List<PlaintToEncryptIndex> plain_to_encrypt_index_list { get; set; }
        /// <summary>
        /// Batch-level error object declared beside OrderBatchEncryptData; null when custom_err is
        /// absent.
        /// </summary>
        [JsonProperty(PropertyName = "custom_err")]
        public CustomErr CustomErr { get; set; }
    }
    #endregion

    #region PlaintToEncryptIndex
    /// <summary>
    /// 原文与密文的SearchIndex对应关系
    /// </summary>
    public class PlaintToEncryptIndex
    {
        /// <summary>
        /// 比如完整的收件人姓名
        /// </summary>
        [JsonProperty(PropertyName = "plain")]
        public string plain { get; set; }

        /// <summary>
        /// 基于前缀的加密程度搜素密文
        /// </summary>
        [JsonProperty(PropertyName = "search_index")]
        public string search_index { get; set; }
    }
    #endregion
}
