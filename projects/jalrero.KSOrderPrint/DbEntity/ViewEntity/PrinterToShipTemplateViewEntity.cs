/*
 * Carries an Id, a Modifytime, a Printers string, Logisticstmpid and Logisticstmpname, each with
 * its JSON key pinned by JsonProperty to the same name so renaming a property leaves the key
 * unchanged.
 */
using System;
using Newtonsoft.Json;

namespace jalrero.KSOrderPrint.DbEntity.ViewEntity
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
