/*
 * Maps the batch encrypt reply: a result code and message, then data with one CipherInfoList entry
 * per order. For phone, name, address and detail address, each entry carries three forms of the
 * value: the cipher text, a masked form and the plain text. Each entry also has its own error_code
 * and error_msg. The plain_* names line up with EncryptPlainInfoList, so an input item and its
 * result share field names and order_view_id.
 */
using ELVIVEL.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ELVIVEL.Response
{
    /// <summary>
    /// Envelope of the reply: code and msg describe the call as a whole, and data holds the
    /// per-order results.
    /// </summary>
    public class OrderBatchEncryptResponse : GALLATORResponse
    {
        private int code_;
        private string msg_;
        private OrderBatchEncryptData data_;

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
        public OrderBatchEncryptData data { get => data_; set => data_ = value; }
    }
    /// <summary>
    /// Wraps the list under the cipher_info_list key. It stays null if the key is absent from the
    /// JSON.
    /// </summary>
    public class OrderBatchEncryptData
    {
        private List<CipherInfoList> cipher_info_list_;

        [JsonProperty("cipher_info_list")]
        public List<CipherInfoList> cipher_info_list { get => cipher_info_list_; set => cipher_info_list_ = value; }
    }
    /// <summary>
    /// One order's result. Its fields come in cipher, mask and plain triples for each of the four
    /// personal values, followed by a status pair.
    /// </summary>
    public class CipherInfoList
    {
        /// <summary>
        /// Order key matching the order_view_id sent in EncryptPlainInfoList.
        /// </summary>
        private string order_view_id_; 
        private string cipher_phone_;
        private string mask_phone_;
        private string plain_phone_;
        private string cipher_name_;
        private string mask_name_;
        private string plain_name_;
        private string cipher_address_;
        private string mask_address_;
        private string plain_address_;
        private string cipher_detail_address_;
        private string mask_detail_address_;
        private string plain_detail_address_;
        /// <summary>
        /// Per-entry result code. As an int it reads 0 when the JSON omits it, so a missing code
        /// and a zero code look the same.
        /// </summary>
        private int error_code_;
        private string error_msg_;

        [JsonProperty("order_view_id")]
        public string order_view_id { get => order_view_id_; set => order_view_id_ = value; }        
        [JsonProperty("cipher_phone")]
        public string cipher_phone { get => cipher_phone_; set => cipher_phone_ = value; }
        [JsonProperty("mask_phone")]
        public string mask_phone { get => mask_phone_; set => mask_phone_ = value; }
        [JsonProperty("plain_phone")]
        public string plain_phone { get => plain_phone_; set => plain_phone_ = value; }
        [JsonProperty("cipher_name")]
        public string cipher_name { get => cipher_name_; set => cipher_name_ = value; }
        [JsonProperty("mask_name")]
        public string mask_name { get => mask_name_; set => mask_name_ = value; }
        [JsonProperty("plain_name")]
        public string plain_name { get => plain_name_; set => plain_name_ = value; }
        [JsonProperty("cipher_address")]
        public string cipher_address { get => cipher_address_; set => cipher_address_ = value; }
        [JsonProperty("mask_address")]
        public string mask_address { get => mask_address_; set => mask_address_ = value; }
        [JsonProperty("plain_address")]
        public string plain_address { get => plain_address_; set => plain_address_ = value; }
        [JsonProperty("cipher_detail_address")]
        public string cipher_detail_address { get => cipher_detail_address_; set => cipher_detail_address_ = value; }
        [JsonProperty("mask_detail_address")]
        public string mask_detail_address { get => mask_detail_address_; set => mask_detail_address_ = value; }
        [JsonProperty("plain_detail_address")]
        public string plain_detail_address { get => plain_detail_address_; set => plain_detail_address_ = value; }
        [JsonProperty("error_code")]
        public int error_code { get => error_code_; set => error_code_ = value; }
        [JsonProperty("error_msg")]
        public string error_msg { get => error_msg_; set => error_msg_ = value; }
    }
}
