/*
 * Asks whether a shipment between a sender address and a receiver address is outside a carrier's
 * range. GetParameters adds logistics_code and type directly and Json.NET text for each address
 * object, so the two nested classes only carry the six address fields.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using Newtonsoft.Json;

namespace JALDATRO.Request
{
    /// <summary>
    /// 判断是否超范围接口
    /// </summary>
    public class LogisticsGetOutRangeRequest : IDYXDRequest<LogisticsGetOutRangeResponse>
    {

        public string logistics_code { get; set; }


        public  SenderAddress sender_address { set; get; }

        public ReceiverAddress receiver_address { set; get; }

        public int type { get; set; }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("logistics_code", this.logistics_code);
            // Json.NET writes every property, null ones included; a null sender_address or
            // receiver_address becomes the text "null".
            parameters.Add("sender_address", JsonConvert.SerializeObject(this.sender_address));
            parameters.Add("receiver_address", JsonConvert.SerializeObject(this.receiver_address));
            // type is an int and is added even when unset, with the value 0.
            parameters.Add("type", this.type);
            return parameters;
        }

        public string GetApiName()
        {
            return "/logistics/getOutRange";
        }

        public string GetMethod()
        {
            return "logistics.getOutRange";
        }
    }

    /// <summary>
    /// SenderAddress and ReceiverAddress have the same fields, so each serializes to the same JSON
    /// shape.
    /// </summary>
    public class  SenderAddress
    {
        public string country_code { get; set; }

        public string province_name { get; set; }

        public string city_name { get; set; }

        public string district_name { get; set; }

        public string street_name { get; set; }

        public string detail_address { get; set; }
    }

    public class ReceiverAddress
    {
        public string country_code { get; set; }

        public string province_name { get; set; }

        public string city_name { get; set; }

        public string district_name { get; set; }

        public string street_name { get; set; }

        public string detail_address { get; set; }
    }

}
