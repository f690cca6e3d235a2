/*
 * Describes an invoice template for JSON transfer and binary serialization: id, name, code, a
 * system-template flag, visibility, the base template by id and name, a delete marker and a
 * modification time. Each JsonProperty fixes the JSON key to the property's own name.
 * Required.Default lets a key be absent on read, which leaves the property at its default value.
 */
using System;
using Newtonsoft.Json;

namespace jalrero.OrderPrint.DbEntity.ViewEntity
{
    [Serializable()]
    public class InvoiceTmpViewEntity
    {
        [JsonProperty("Id", Required = Required.Default)]
        public int Id
        {
            get;
            set;
        }

        [JsonProperty("Tmpname", Required = Required.Default)]
        public string Tmpname
        {
            get;
            set;
        }

        [JsonProperty("Tmpcode", Required = Required.Default)]
        public string Tmpcode
        {
            get;
            set;
        }

        [JsonProperty("Issystemtmp", Required = Required.Default)]
        public bool Issystemtmp
        {
            get;
            set;
        }

        [JsonProperty("Show", Required = Required.Default)]
        public bool Show
        {
            get;
            set;
        }

        [JsonProperty("Basetmpid", Required = Required.Default)]
        public int Basetmpid
        {
            get;
            set;
        }

        [JsonProperty("Basetmpname", Required = Required.Default)]
        public string Basetmpname
        {
            get;
            set;
        }

        /// <summary>
        /// Del is an int rather than a bool; this type puts no limit on its values.
        /// </summary>
        [JsonProperty("Del", Required = Required.Default)]
        public int Del
        {
            get;
            set;
        }

        /// <summary>
        /// If the "Modifytime" key is absent, this property deserializes as DateTime.MinValue.
        /// </summary>
        [JsonProperty("Modifytime", Required = Required.Default)]
        public DateTime Modifytime
        {
            get;
            set;
        }
    }
}
