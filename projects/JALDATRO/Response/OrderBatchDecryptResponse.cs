/*
 * Models the batch-decrypt reply that Newtonsoft.Json fills. The envelope adds a data object to
 * MELLEDORResponse. That object holds a list of DecryptInfo results and one CustomErr, and each
 * DecryptInfo carries its own err_no and err_msg beside its text pair. OrderBatchSensitive reuses
 * DecryptInfo.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    #region OrderBatchDecryptResponse
    public class OrderBatchDecryptResponse : MELLEDORResponse
    {
        /// <summary>
        /// Stays null when the reply has no data key, so check it before reading DecryptInfoList.
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public OrderBatchDecrypt data { get; set; }
    }
    #endregion

    #region OrderBatchDecrypt
    /// <summary>
    /// 响应数据结果
    /// </summary>
    public class OrderBatchDecrypt
    {
        /// <summary>
        /// 解密后的明文结果列表 二维结构
        /// </summary>
        [JsonProperty(PropertyName = "decrypt_infos")]
        public List<DecryptInfo> DecryptInfoList { get; set; }
        /// <summary>
        /// CustomErr is declared with OrderBatchEncryptData and shared across these replies; one
        /// reply may fill it as well as the per-item err_no values.
        /// </summary>
        [JsonProperty(PropertyName = "custom_err")]
        public CustomErr CustomErr { get; set; }
    }
    #endregion

    #region DecryptInfo
    /// <summary>
    /// 解密后的明文结果
    /// </summary>
    public class DecryptInfo
    {
        /// <summary>
        /// 授权ID
        /// </summary>
        [JsonProperty(PropertyName = "auth_id")]
        public string auth_id { get; set; }
        /// <summary>
        /// 输入密文
        /// </summary>
        [JsonProperty(PropertyName = "cipher_text")]
        public string cipher_text { get; set; }
        /// <summary>
        /// 输出明文
        /// </summary>
        [JsonProperty(PropertyName = "decrypt_text")]
        public string decrypt_text { get; set; }
        /// <summary>
        /// 返回值错误码
        /// </summary>
        [JsonProperty(PropertyName = "err_no")]
        public int err_no { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        [JsonProperty(PropertyName = "err_msg")]
        public string err_msg { get; set; }
    }
    #endregion
}
