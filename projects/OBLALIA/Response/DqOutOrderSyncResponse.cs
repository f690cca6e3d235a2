using Newtonsoft.Json;

namespace OBLALIA.Response
{
    /// <summary>
    /// The fields use camelCase keys ("errorCode", "errorMsg"), unlike the snake_case keys used
    /// elsewhere.
    /// </summary>
    public class DqOutOrderSyncResponse : PDDResponse
    {
        /// <summary>
        /// 同步是否成功
        /// </summary>
        [JsonProperty("success")]
        public bool Success { get; set; }

        /// <summary>
        /// 错误码
        /// 订单已下传成功不可重复下传  (该订单不存在)
        /// </summary>
        [JsonProperty("errorCode")]
        public string ErrorCode { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        [JsonProperty("errorMsg")]
        public string ErrorMsg { get; set; }

        /// <summary>
        /// 顺丰订单号数据格式为[{“ profile ”：”E6399379”}]
        /// </summary>
        [JsonProperty("result")]
        public string Result { get; set; }
    }
}
