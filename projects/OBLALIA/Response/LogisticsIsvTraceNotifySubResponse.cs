using System;
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    /// <summary>
    /// 物流轨迹通知三方物流轨迹订阅响应
    /// </summary>
    public class PddLogisticsIsvTraceNotifySubResponse : PDDResponse
    {
        /// <summary>
        /// 订阅结果
        /// </summary>
        [JsonProperty(PropertyName = "logistics_isv_trace_notify_sub")]
        public LogisticsIsvTraceNotifySub Response { get; set; }
    }
    /// <summary>
    /// 物流轨迹通知三方物流轨迹订阅子集
    /// </summary>
    public class LogisticsIsvTraceNotifySub
    {
        /// <summary>
        /// 订阅是否成功
        /// </summary>
        [JsonProperty(PropertyName = "is_success")]
        public Boolean Is_Success { get; set; }
    }
}
