/*
 * Models a batch reply whose data object holds DecryptInfo items, the same type the batch-decrypt
 * reply uses, plus the shared CustomErr, so both replies' items can be handled by one code path.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    #region OrderBatchSensitiveResponse
    public class OrderBatchSensitiveResponse : MELLEDORResponse
    {
        [JsonProperty(PropertyName = "data")]
        public OrderBatchSensitive data { get; set; }
    }
    #endregion

    #region OrderBatchSensitive
    /// <summary>
    /// 响应数据结果
    /// </summary>
    public class OrderBatchSensitive
    {
        /// <summary>
        /// 解密后的明文结果列表
        /// </summary>
        [JsonProperty(PropertyName = "decrypt_infos")]
        public List<DecryptInfo> DecryptInfoList { get; set; }
        [JsonProperty(PropertyName = "custom_err")]
        public CustomErr CustomErr { get; set; }
    }
    #endregion
}
