using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    #region OrderBatchEncryptResponse
    /// <summary>
    /// The new keyword hides a base member named data, so through a MELLEDORResponse reference the base
    /// member is read, not this one.
    /// </summary>
    public class OrderBatchEncryptResponse : MELLEDORResponse
    {
        [JsonProperty(PropertyName = "data")]
        public new OrderBatchEncryptData data { get; set; }
    }
    #endregion

    #region OrderBatchEncryptData
    /// <summary>
    /// 响应数据结果
    /// </summary>
    public class OrderBatchEncryptData
    {
        /// <summary>
        /// 加密后的密文结果列表
        /// </summary>
        [JsonProperty(PropertyName = "encrypt_infos")]
        public List<EncryptInfo> EncryptInfoList { get; set; }
        /// <summary>
        /// Batch-level error; entry-level errors sit in each EncryptInfo.
        /// </summary>
        [JsonProperty(PropertyName = "custom_err")]
        public CustomErr CustomErr { get; set; }
    }
    #endregion

    #region EncryptInfo
    /// <summary>
    /// 加密后的密文结果
    /// </summary>
    public class EncryptInfo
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

    #region CustomErr
    /// <summary>
    /// 业务错误信息
    /// </summary>
    public class CustomErr
    {
        /// <summary>
        /// 业务自定义错误码
        /// </summary>
        [JsonProperty(PropertyName = "err_code")]
        public int err_code { get; set; }
        /// <summary>
        /// 业务自定义错误描述
        /// </summary>
        [JsonProperty(PropertyName = "err_msg")]
        public string err_msg { get; set; }
    }
    #endregion

}
