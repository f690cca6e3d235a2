using System;
using Newtonsoft.Json;
namespace jalrero.SelveFenOrderPrint.DbEntity.ViewEntity
{
/// <summary>
/// The JsonProperty names fix the stored JSON keys, so renaming a property keeps the file readable
/// only while the attribute stays the same.
/// </summary>
[Serializable]
    public class LogisticsNoViewEntity
    {
    ////////////////////////////////
    //存为Json格式
    ////////////////////////////////
    
    
        [JsonProperty("Id")]
        ///<summary>
        ///Id
        ///</summary>
        public int Id { get;set;}
    [JsonProperty("Modifytime")]
    ///<summary>
    ///Modifytime
    ///</summary>
    public DateTime Modifytime { get;set;}
    [JsonProperty("Printers")]
    ///<summary>
    ///Printers
    ///</summary>
    public string Printers { get;set;}
    [JsonProperty("Logisticstmpid")]
    ///<summary>
    ///Logisticstmpid
    ///</summary>
    public int Logisticstmpid { get;set;}
    [JsonProperty("Logisticstmpname")]
    ///<summary>
    ///Logisticstmpname
    ///</summary>
    public string Logisticstmpname { get;set;}
    /// <summary>
    /// This is held as a string so leading zeros and letters survive.
    /// </summary>
    [JsonProperty("Curlogisticsno")]
    ///<summary>
    ///Curlogisticsno
    ///</summary>
    public string Curlogisticsno { get;set;}
    /// <summary>
    /// The int is written to JSON as a number, and its meaning is set by the caller.
    /// </summary>
    [JsonProperty("Autoadd")]
    ///<summary>
    ///Autoadd
    ///</summary>
    public int Autoadd { get;set;}
    }
}
