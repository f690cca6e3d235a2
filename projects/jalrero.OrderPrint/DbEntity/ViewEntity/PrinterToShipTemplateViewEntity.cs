/*
 * JSON-serializable link between printers and a logistics template, holding Id, Modifytime,
 * Printers and the template id and name. JSON keys equal the property names, and Required.Default
 * lets missing keys keep their defaults. Its members match the first five of
 * LogisticsNoViewEntity, so JSON from that type reads into this one, and Json.NET by default
 * ignores the extra Curlogisticsno and Autoadd keys.
 */
using System;
using Newtonsoft.Json;

namespace jalrero.OrderPrint.DbEntity.ViewEntity
{
    [Serializable()]
    public class PrinterToShipTemplateViewEntity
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

    }
}
