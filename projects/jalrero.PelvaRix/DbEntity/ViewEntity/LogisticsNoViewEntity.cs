/*
 * Data holder with no logic. Each JsonProperty pins the JSON name to the current spelling, so
 * renaming a property leaves the JSON unchanged. It repeats PrinterToShipTemplateViewEntity's five
 * properties and adds Curlogisticsno and Autoadd.
 */
using System;

namespace jalrero.PelvaRix.DbEntity.ViewEntity
{
    [Serializable]
    public class LogisticsNoViewEntity
    {
        [Newtonsoft.Json.JsonProperty("Id")]
        public int Id { get; set; }


        [Newtonsoft.Json.JsonProperty("Modifytime")]
        public DateTime Modifytime { get; set; }


        [Newtonsoft.Json.JsonProperty("Printers")]
        public string Printers { get; set; }


        [Newtonsoft.Json.JsonProperty("Logisticstmpid")]
        public int Logisticstmpid { get; set; }


        [Newtonsoft.Json.JsonProperty("Logisticstmpname")]
        public string Logisticstmpname { get; set; }



        [Newtonsoft.Json.JsonProperty("Curlogisticsno")]
        public string Curlogisticsno { get; set; }


        [Newtonsoft.Json.JsonProperty("Autoadd")]
        public int Autoadd { get; set; }

    }
}
