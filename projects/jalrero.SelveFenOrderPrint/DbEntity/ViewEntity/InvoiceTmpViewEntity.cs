using System;
using Newtonsoft.Json;
namespace jalrero.SelveFenOrderPrint.DbEntity.ViewEntity
{
/// <summary>
/// The JsonProperty names fix the stored keys, so keep them if you rename a property.
/// </summary>
[Serializable]
    public class InvoiceTmpViewEntity
    {
    ////////////////////////////////
    //存为Json格式
    ////////////////////////////////
    
    
        [JsonProperty("Id")]
        ///<summary>
        ///Id
        ///</summary>
        public int Id { get;set;}
    [JsonProperty("Tmpname")]
    ///<summary>
    ///Tmpname
    ///</summary>
    public string Tmpname { get;set;}
    [JsonProperty("Tmpcode")]
    ///<summary>
    ///Tmpcode
    ///</summary>
    public string Tmpcode { get;set;}
    /// <summary>
    /// This is a JSON boolean.
    /// </summary>
    [JsonProperty("Issystemtmp")]
    ///<summary>
    ///Issystemtmp
    ///</summary>
    public bool Issystemtmp { get;set;}
    [JsonProperty("Show")]
    ///<summary>
    ///Show
    ///</summary>
    public bool Show { get;set;}
    [JsonProperty("Basetmpid")]
    ///<summary>
    ///Basetmpid
    ///</summary>
    public int Basetmpid { get;set;}
    [JsonProperty("Basetmpname")]
    ///<summary>
    ///Basetmpname
    ///</summary>
    public string Basetmpname { get;set;}
    /// <summary>
    /// Del is an int flag, not a bool, so the JSON holds a number.
    /// </summary>
    [JsonProperty("Del")]
    ///<summary>
    ///Del
    ///</summary>
    public int Del { get;set;}
    [JsonProperty("Modifytime")]
    ///<summary>
    ///Modifytime
    ///</summary>
    public DateTime Modifytime { get;set;}
    }
}
