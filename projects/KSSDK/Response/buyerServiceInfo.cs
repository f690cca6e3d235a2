using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    /// <summary>
    /// Subscription state. Both flags default to false when the keys are absent.
    /// </summary>
    public class buyerServiceInfo
    {
        /// <summary>
        /// 是否已授权
        /// </summary>
        public bool authorized { get; set; }
        /// <summary>
        /// 是否处于服务中
        /// </summary>
        public bool inService { get; set; }
        /// <summary>
        /// 服务开始时间
        /// </summary>
        public string startTime { get; set; }
        /// <summary>
        /// 服务结束时间
        /// </summary>
        public string endTime { get; set; }
        /// <summary>
        /// 服务套餐名称
        /// </summary>
        public string packageName { get; set; }
    }

}
