/*
 * Serializable view row linking printers to a logistics template; each JsonProperty attribute pins
 * the JSON name to the property name, so renaming a property keeps its serialized key.
 */
using System;
using Newtonsoft.Json;

namespace jalrero.BBOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    ///  打印机物流模板连接表的视图类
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
