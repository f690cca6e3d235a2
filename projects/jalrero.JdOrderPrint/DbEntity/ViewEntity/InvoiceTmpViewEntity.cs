/*
 * Describes an invoice template for JSON exchange. Each JsonProperty name pins the JSON key, so
 * renaming a C# property leaves the key unchanged.
 */
using System;
using Newtonsoft.Json;

namespace jalrero.JdOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 发货单模板对象
    /// </summary>
    [Serializable]
    public class InvoiceTmpViewEntity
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
        /// <summary>
        /// Del is an int, not a bool, so a JSON number is expected for it.
        /// </summary>
        [JsonProperty("Del")]
        public int Del { get; set; }
        /// <summary>
        /// Json.NET must be able to parse the incoming date text into this DateTime, or
        /// deserialization fails.
        /// </summary>
        [JsonProperty("Modifytime")]
        public DateTime Modifytime { get; set; }
    }
}
