/*
 * Packs an order-push payload. The Data string is sent as "data" unchanged, together with a
 * password made of a fixed key and the minutes since local midnight, fraction included.
 */
namespace KD.Api.Request
{
    using System;
    using System.Collections.Generic;

    public class PushOrderInfoRequest : IKdRequest<KD.Api.Response.PushOrderInfoResponse>
    {
        public string Data { get; set; }

        public string GetApiName()
        {
            // This is the only request in this document that reports GET; every other one returns
            // POST.
            return "GET";
        }

        public IDictionary<string, string> GetParameters()
        {
            KdDictionary ps = new KdDictionary();
            ps.Add("data", this.Data);
            ps.Add("sszgpassword", GetSszgpassword());
            return ps;
        }

        private string GetSszgpassword()
        {
            String pswkey  = "YOUR_PASSWORD_KEY";
            string strbegin = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime dtbegine = System.DateTime.Parse(strbegin);
            TimeSpan dtDiff = DateTime.Now.Subtract(dtbegine);
            double iDiff = dtDiff.TotalMinutes;
            // For example, 90.5 minutes after midnight yields the key followed by "90.5".
            return pswkey + iDiff.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
