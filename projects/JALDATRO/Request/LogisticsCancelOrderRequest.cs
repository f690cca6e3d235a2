/*
 * Cancels a waybill, identified by carrier code and tracking number, for the given user_id.
 * GetParameters copies the three properties into keys of the same names.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;

namespace JALDATRO.Request
{
    /// <summary>
    /// 取消运单
    /// </summary>
    public class LogisticsCancelOrderRequest : IDYXDRequest<LogisticsCancelOrderResponse>
    {

        public string logistics_code { get; set; }

        public string track_no { get; set; }

        public int user_id { get; set; }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("logistics_code", this.logistics_code);
            parameters.Add("track_no", this.track_no);
            // user_id is an int, so it is added even when unset, with the value 0.
            parameters.Add("user_id", this.user_id);
            return parameters;
        }

        public string GetApiName()
        {
            return "/logistics/cancelOrder";
        }

        public string GetMethod()
        {
            return "logistics.cancelOrder";
        }
    }
}
