/*
 * Requests print template addresses for waybills, each identified by carrier code and tracking
 * number in a Waybill_Apply entry.
 */
using System;
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;

namespace JALDATRO.Request
{
    /// <summary>
    /// 获取运单面单模板地址
    /// </summary>
    public class LogisticsWaybillApplyRequest : IDYXDRequest<LogisticsWaybillApplyResponse>
    {

        public List<Waybill_Apply> waybill_applies { get; set; }

        public string GetApiName()
        {
            return "/logistics/waybillApply";
        }

        public string GetMethod()
        {
            return "logistics.waybillApply";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            // The list is sent as a quoted JSON string. Json.NET output has every double quote
            // replaced by \" and is wrapped in quotes, so {"track_no":"1"} inside the array
            // becomes {\"track_no\":\"1\"}. A null list gives "null" in quotes.
            parameters.Add("waybill_applies", "\""+Newtonsoft.Json.JsonConvert.SerializeObject(this.waybill_applies).Replace("\"", "\\\"")+"\"");
                
            return parameters;
        }
    }

    public class Waybill_Apply
    {
        public string logistics_code { get; set; }

        public string track_no { get; set; }
    }
}
