/*
 * Describes an invoice template as plain properties. Each property is pinned by JsonProperty to a
 * JSON key equal to its own name, so Newtonsoft.Json output keeps these exact keys.
 */
using System;
using Newtonsoft.Json;

namespace jalrero.DDDDOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 发票模板实体，因为需要序列化成json后存储表中字段，所以属性都标记JsonPropertyAttribute
    /// </summary>
    [Serializable]
    public class InvoiceTmpViewEntity
    {
        /// <summary>
        /// Because the key is fixed, renaming a property leaves its JSON key unchanged, so stored
        /// JSON still maps back to it.
        /// </summary>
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
