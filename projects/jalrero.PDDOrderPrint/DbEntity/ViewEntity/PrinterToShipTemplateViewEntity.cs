using System;

namespace jalrero.PDDOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 打印机与物流公司映射表
    /// </summary>
     [Serializable]
    public class PrinterToShipTemplateViewEntity
    {
        /// <summary>
        /// 记录ID
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Id")]
        public int Id { get; set; }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Modifytime")]
        public DateTime Modifytime { get; set; }
        /// <summary>
        /// 打印机镜像名称
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Printers")]
        public string Printers { get; set; }
        /// <summary>
        /// 物流公司模板（系统）ID
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Logisticstmpid")]
        public int Logisticstmpid { get; set; }
        /// <summary>
        /// 物流公司模板（系统）名称
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Logisticstmpname")]
        public string Logisticstmpname { get; set; }
    }
}
