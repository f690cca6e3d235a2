/*
 * Serializable template view record. Each property carries a JsonProperty naming its JSON key
 * exactly as the property is spelled, so renaming a property leaves its JSON key unchanged. Del is
 * an int here, not a bool.
 */
using System;
using Newtonsoft.Json;

namespace jalrero.WMOrderPrint.DbEntity.ViewEntity
{
    //模板视图模型
    [Serializable]
    public  class InvoiceTmpViewEntity
    {
        [JsonProperty("Id")]
        public int Id { get; set; }
        [JsonProperty("Tmpname")]
        public string Tmpname { get; set; }
        [JsonProperty("Tmpcode")]
        public string Tmpcode { get; set; }
        [JsonProperty("Issystemtmp")]
        public bool Issystemtmp { get; set; }
        [JsonProperty("Show")]
        public bool Show { get; set; }
        [JsonProperty("Basetmpid")]
        public int Basetmpid { get; set; }
        [JsonProperty("Basetmpname")]
        public string Basetmpname { get; set; }
        [JsonProperty("Del")]
        public int Del { get; set; }
        [JsonProperty("Modifytime")]
        public DateTime Modifytime { get; set; }
    }
}
