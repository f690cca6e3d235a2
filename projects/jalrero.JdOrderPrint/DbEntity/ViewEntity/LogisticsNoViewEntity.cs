using System;
using Newtonsoft.Json;

namespace jalrero.JdOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 配送方式对象
    /// </summary>
    [Serializable]
    public class LogisticsNoViewEntity
    {
        /// <summary>
        /// 配送方式ID
        /// </summary>
        [JsonProperty("Id")]
        public int Id { get; set; }
        /// <summary>
        /// 运单号修改时间-用于比较数据的新旧程度
        /// </summary>
        [JsonProperty("Modifytime")]
        public DateTime Modifytime { get; set; }
        /// <summary>
        /// 设置的打印机
        /// </summary>
        [JsonProperty("Printers")]
        public string Printers { get; set; }
        /// <summary>
        /// 物流模板ID
        /// </summary>
        [JsonProperty("Logisticstmpid")]
        public int Logisticstmpid { get; set; }
        /// <summary>
        /// 物流模板名称
        /// </summary>
        [JsonProperty("Logisticstmpname")]
        public string Logisticstmpname { get; set; }
        /// <summary>
        /// 当前面单单号
        /// </summary>
        [JsonProperty("Curlogisticsno")]
        public string Curlogisticsno { get; set; }
        /// <summary>
        /// 是否自动添加
        /// </summary>
        [JsonProperty("Autoadd")]
        public int Autoadd { get; set; }
    }
}
