/*
 * Asks for a shop's credit amount by shop name. It sends a password computed at call time from a
 * fixed key plus the fractional minutes elapsed since local midnight.
 */
namespace KdSDK.request
{
    using KD.Api.Request;
    using KdSDK.response;
    using System;
    using System.Collections.Generic;
    using KD.Api;

    public class MemberCreditAmountGetRequest : IKdRequest<MemberCreditAmountGetResponse>
    {
        public string ShopName { get; set; }
        public string Sszgpassword { get; set; }
        public string GetApiName()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters()
        {
            KdDictionary ps = new KdDictionary();
            ps.Add("shopName", this.ShopName);
            // The value sent here always comes from the private method below, recomputed on each
            // call.
            ps.Add("sszgpassword", GetSszgpassword());

            return ps;
        }

        /// <summary>
        /// For example, at 12:00:30 the elapsed time is 720.5 minutes, giving the key followed by
        /// "720.5".
        /// </summary>
        private string GetSszgpassword()
        {
            String pswkey = "YOUR_PASSWORD_KEY";
            string strbegin = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime dtbegine = System.DateTime.Parse(strbegin);
            TimeSpan dtDiff = DateTime.Now.Subtract(dtbegine);
            double iDiff = dtDiff.TotalMinutes;
            return pswkey + iDiff.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
