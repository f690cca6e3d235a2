/*
 * Carries an Id, a Modifytime, a Printers string, Logisticstmpid and Logisticstmpname, plus a
 * Curlogisticsno string and an int Autoadd, read and written by Json.NET.
 */
using System;
using Newtonsoft.Json;

namespace jalrero.KSOrderPrint.DbEntity.ViewEntity
{
        [Serializable]
        public class LogisticsNoViewEntity
        {
            /// <summary>
            /// Each JsonProperty pins the JSON key to the text shown, so renaming a property does
            /// not change the key it reads or writes.
            /// </summary>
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

            [JsonProperty("Curlogisticsno")]
            public string Curlogisticsno { get; set; }
            
            [JsonProperty("Autoadd")]
            public int Autoadd { get; set; }
        }
}
