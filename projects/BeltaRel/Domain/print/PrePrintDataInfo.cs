using BeltaRel;
using Newtonsoft.Json;

namespace BeltaRel.domain.print
{
    /// <summary>
    /// PrePrintDataInfo: 面单数据请求结果列表
    /// </summary>
    public class PrePrintDataInfo : JdObject
    {
        /// <summary>
        /// 运单号
        /// </summary>
        [JsonProperty("wayBillNo")]
        public string wayBillNo { get; set; }

        /// <summary>
        /// 打印内容,格式为JSON字符串
        /// </summary>
        [JsonProperty("perPrintData")]
        public string perPrintData { get; set; }

        /// <summary>
        /// 结果代码
        /// </summary>
        [JsonProperty("code")]
        public string code { get; set; }

        /// <summary>
        /// 结果描述
        /// </summary>
        [JsonProperty("msg")]
        public string msg { get; set; }

        /// <summary>
        /// 包裹号, 默认为空, 拉去第一跳,如果是厂商校验数据 返回厂商订单号相应包裹的面单.
        /// </summary>
        [JsonProperty("packageCode")]
        public string packageCode { get; set; }
    }

}
