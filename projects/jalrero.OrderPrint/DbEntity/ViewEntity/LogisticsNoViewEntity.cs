/*
 * JSON-serializable record that links a logistics template, by id and name, to printers and its
 * current logistics number, with an int Autoadd setting and a modification time. JSON keys equal
 * the property names, and Required.Default lets any key be missing on read.
 */
using System;
using Newtonsoft.Json;

namespace jalrero.OrderPrint.DbEntity.ViewEntity
{
    [Serializable()]
    public class LogisticsNoViewEntity
    {
        [JsonProperty("Id", Required = Required.Default)]
        public int Id
        {
            get;
            set;
        }

        [JsonProperty("Modifytime", Required = Required.Default)]
        public DateTime Modifytime
        {
            get;
            set;
        }

        [JsonProperty("Printers", Required = Required.Default)]
        public string Printers
        {
            get;
            set;
        }

        [JsonProperty("Logisticstmpid", Required = Required.Default)]
        public int Logisticstmpid
        {
            get;
            set;
        }

        [JsonProperty("Logisticstmpname", Required = Required.Default)]
        public string Logisticstmpname
        {
            get;
            set;
        }

        /// <summary>
        /// The number is kept as a string, so leading zeros survive, but any arithmetic on it needs
        /// a parse first.
        /// </summary>
        [JsonProperty("Curlogisticsno", Required = Required.Default)]
        public string Curlogisticsno
        {
            get;
            set;
        }

        [JsonProperty("Autoadd", Required = Required.Default)]
        public int Autoadd
        {
            get;
            set;
        }
    }
}
