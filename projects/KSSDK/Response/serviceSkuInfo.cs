using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    /// <summary>
    /// The package bought: its period and price.
    /// </summary>
    public class serviceSkuInfo
    {
        /// <summary>
        /// 套餐名称
        /// </summary>
        public string packageName { get; set; }
        /// <summary>
        /// 周期数，服务周期时长
        /// </summary>
        public int period { get; set; }
        /// <summary>
        /// 周期单位，年，季度，月度，周，日
        /// </summary>
        public string periodDesc { get; set; }
        /// <summary>
        /// 服务周期数
        /// </summary>
        public int num { get; set; }
        /// <summary>
        /// 单价，单位：分
        /// </summary>
        public long unitPrice { get; set; }
    }

}
