/*
 * Serializable view of an invoice template row, with each JSON key pinned to its property name.
 */
using System;
using Newtonsoft.Json;

namespace jalrero.AmazonOrderPrint.DbEntity.ViewEntity
{
    [Serializable]
    public class InvoiceTmpViewEntity
    {
        /// <summary>
        /// Because JsonProperty fixes every key, renaming a C# property keeps the JSON field name,
        /// while changing the attribute string changes the JSON format.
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
