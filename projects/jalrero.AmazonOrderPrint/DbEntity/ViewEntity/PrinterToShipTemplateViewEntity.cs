/*
 * JSON-serializable link between a logistics template, given by id and name, and a single Printers
 * string, with each key pinned to its property name by JsonProperty.
 */
using System;
using Newtonsoft.Json;

namespace jalrero.AmazonOrderPrint.DbEntity.ViewEntity
{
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
