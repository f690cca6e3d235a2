/*
 * Plain record of printers, a logistics template id and name, and a modify time, marked
 * serializable, with each JSON name matching its property name.
 */
using System;
using Newtonsoft.Json;
namespace jalrero.SelveFenOrderPrint.DbEntity.ViewEntity
{
    [Serializable]
    public class PrinterToShipTemplateViewEntity
    {
        ////////////////////////////////
        //存为Json格式
        ////////////////////////////////


        [JsonProperty("Id")]
        ///<summary>
        ///Id
        ///</summary>
        public int Id { get; set; }
        /// <summary>
        /// The JsonProperty names are fixed strings, so renaming a property leaves its JSON key
        /// unchanged unless the attribute text is changed too.
        /// </summary>
        [JsonProperty("Modifytime")]
        ///<summary>
        ///Modifytime
        ///</summary>
        public DateTime Modifytime { get; set; }
        [JsonProperty("Printers")]
        ///<summary>
        ///Printers
        ///</summary>
        public string Printers { get; set; }
        [JsonProperty("Logisticstmpid")]
        ///<summary>
        ///Logisticstmpid
        ///</summary>
        public int Logisticstmpid { get; set; }

        [JsonProperty("Logisticstmpname")]
        ///<summary>
        ///Logisticstmpname
        ///</summary>
        public string Logisticstmpname { get; set; }

    }
}
