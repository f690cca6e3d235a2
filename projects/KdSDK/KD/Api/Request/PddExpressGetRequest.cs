/*
 * Builds the parameters for an express lookup. The logistics number and shipper id pass through
 * unchanged. A time-dependent password is added, made of a fixed key followed by the minutes
 * elapsed since local midnight.
 */
namespace KD.Api.Request
{
    using System;
    using System.Collections.Generic;

    public class PddExpressGetRequest : IKdRequest<KD.Api.Response.KdExpressContextResponse>
    {
        public string  LogisticNo { get; set; }
        public string ShipperId { get; set; }

        public string GetApiName()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters()
        {
            KdDictionary ps = new KdDictionary();
            ps.Add("logisticNo", this.LogisticNo);
            ps.Add("shipperId", this.ShipperId);
            // The password is rebuilt on every call, so two calls a minute apart send different
            // values.
            ps.Add("sszgpassword", GetSszgpassword());
            return ps;
        }

        /// <summary>
        /// Gets the minutes since local midnight by formatting today's date, parsing it back with
        /// 00:00:00, and subtracting that from now. For example, at 06:30:15 TotalMinutes is
        /// 390.25, so the result is the key followed by "390.25".
        /// </summary>
        private string GetSszgpassword()
        {
            String pswkey  = "YOUR_PASSWORD_KEY";
            string strbegin = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime dtbegine = System.DateTime.Parse(strbegin);
            TimeSpan dtDiff = DateTime.Now.Subtract(dtbegine);
            double iDiff = dtDiff.TotalMinutes;
            // The double is formatted with the invariant culture, so the decimal separator is
            // always a dot.
            return pswkey + iDiff.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
