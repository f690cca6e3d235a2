/*
 * Maps the batch decrypt reply: a result code and message, then data holding one PlainInfoList
 * entry per ciphertext. Each entry echoes the order id and cipher text next to the recovered plain
 * text. Failures are reported per entry through error_code and error_msg, so each entry must be
 * checked on its own, besides the top-level code.
 */
using ELVIVEL.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ELVIVEL.Response
{
    public class OrderBatchDecryptResponse : GALLATORResponse
    {
        private int code_;
        private string msg_;
        private OrderBatchDecryptData data_;

        /// <summary>
        /// 结果码
        /// </summary> 
        [JsonProperty("code")]
        public int code { get => code_; set => code_ = value; }
        /// <summary>
        /// 响应信息
        /// </summary> 
        [JsonProperty("msg")]
        public string msg { get => msg_; set => msg_ = value; }
        /// <summary>
        /// 数据
        /// </summary> 
        [JsonProperty("data")]
        public OrderBatchDecryptData data { get => data_; set => data_ = value; }
    }
    public class OrderBatchDecryptData
    {
        private List<PlainInfoList> plain_info_list_;

        [JsonProperty("plain_info_list")]
        public List<PlainInfoList> plain_info_list { get => plain_info_list_; set => plain_info_list_ = value; }
    }
    /// <summary>
    /// order_view_id and cipher_text identify which input the plain_text belongs to, so results can
    /// be matched without relying on list order.
    /// </summary>
    public class PlainInfoList
    {
        private string order_view_id_;
        private string cipher_text_;
        private string plain_text_;
        /// <summary>
        /// Per-entry status, kept apart from the envelope code; read plain_text only together with
        /// it.
        /// </summary>
        private int error_code_;
        private string error_msg_;

        [JsonProperty("order_view_id")]
        public string order_view_id { get => order_view_id_; set => order_view_id_ = value; }
        [JsonProperty("cipher_text")]
        public string cipher_text { get => cipher_text_; set => cipher_text_ = value; }
        [JsonProperty("plain_text")]
        public string plain_text { get => plain_text_; set => plain_text_ = value; }
        [JsonProperty("error_code")]
        public int error_code { get => error_code_; set => error_code_ = value; }
        [JsonProperty("error_msg")]
        public string error_msg { get => error_msg_; set => error_msg_ = value; }
    }
}
