/*
 * View object for a logistics number record. Each JsonProperty attribute fixes the JSON key to the
 * property's own name, so Newtonsoft.Json reads and writes exactly these keys.
 */
using System;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// Marks the type for runtime serializers; the JSON key names come from the attributes on each
    /// property.
    /// </summary>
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
