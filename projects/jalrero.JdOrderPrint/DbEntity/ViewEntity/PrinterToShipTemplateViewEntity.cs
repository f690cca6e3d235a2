/*
 * Links printers to a logistics template for JSON exchange. Its five members and JSON keys match
 * the first five of LogisticsNoViewEntity.
 */
using System;
using Newtonsoft.Json;

namespace jalrero.JdOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 打印机-快递模板对象
    /// </summary>
    [Serializable]
    public class PrinterToShipTemplateViewEntity
    {
        [JsonProperty("Id")]
        public int Id { get; set; }
        [JsonProperty("Modifytime")]
        public DateTime Modifytime { get; set; }
        [JsonProperty("Printers")]
        public string Printers { get; set; }
        [JsonProperty("Logisticstmpid")]
        public int Logisticstmpid { get; set; }
        [JsonProperty("Logisticstmpname")]
        public string Logisticstmpname { get; set; }
    }
}
