/*
 * Data holder with no logic, marked Serializable for .NET runtime serialisation; JsonProperty
 * attributes fix the Newtonsoft.Json member names, so the properties can be renamed without
 * changing the JSON.
 */
using System;

namespace jalrero.PelvaRix.DbEntity.ViewEntity
{
    /// <summary>
    /// 打印机对应快递单模版
    /// </summary>
    [Serializable]
    public class PrinterToShipTemplateViewEntity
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

    }
}
