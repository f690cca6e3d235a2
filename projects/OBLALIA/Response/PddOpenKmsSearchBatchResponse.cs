/*
 * Maps the JSON reply of a batch knowledge search: the open_kms_search_batch_response object holds
 * search_text_list, whose items carry input, search_text, type and a success flag. Each C#
 * property takes its JSON name from JsonProperty rather than from its own name.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    public class PddOpenKmsSearchBatchResponse : PDDResponse
    {
        /// <summary>
        /// Left null when the reply has no open_kms_search_batch_response object, since Newtonsoft
        /// leaves missing properties at their defaults.
        /// </summary>
        [JsonProperty("open_kms_search_batch_response")]
        public OpenKmsSearchBatchResponse Response { get; set; }
    }

    /// <summary>
    /// 知识搜索批量响应
    /// </summary>
    public class OpenKmsSearchBatchResponse
    {
        /// <summary>
        /// 搜索结果
        /// </summary>
        [JsonProperty("search_text_list")]
        public IList<KmsSearchText> TextList { get; set; }
    }

    /// <summary>
    /// 搜索结果
    /// </summary>
    public class KmsSearchText
    {
        /// <summary>
        /// 解析后的内容
        /// </summary>
        [JsonProperty("search_text")]
        public string SearchText { get; set; }

        /// <summary>
        /// 输入
        /// </summary>
        [JsonProperty("input")]
        public string Input { get; set; }

        /// <summary>
        /// 用于区分不同的识别结果
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// 是否成功
        /// </summary>
        [JsonProperty("success")]
        public bool Success { get; set; }
    }
}
