/*
 * Serializable DTO tying a printer string to a logistics template id and name, with fixed JSON
 * property names so serialized keys stay the same even if the C# property names are renamed.
 */
using System;
using Newtonsoft.Json;


namespace jalrero.DDDDOrderPrint.DbEntity.ViewEntity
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

        /// <summary>
        /// 物流公司名称
        /// </summary>
        [JsonProperty("Logisticstmpname")]
        public string Logisticstmpname { get; set; }
        
    }
}
