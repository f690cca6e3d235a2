/*
 * Sends a member code for a registration lookup, together with a rolling password built from a
 * fixed key and the minutes since local midnight. The reply is read as a list of registration
 * entries.
 */
namespace KdSDK.request
{
    using KD.Api;
    using KD.Api.Request;
    using KdSDK.response;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Registration lookup; here the password field is named renrafenPassword.
    /// </summary>
    public class KdnRegisterInfoGetRequest : IKdRequest<KdnRegisterInfoGetResponse>
    {
        public string MemberCode { get; set; }

        public string GetApiName()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters()
        {
            KdDictionary ps = new KdDictionary();
            ps.Add("memberCode", this.MemberCode);
            ps.Add("renrafenPassword", GetSszgpassword());
            return ps;
        }

        /// <summary>
        /// At 23:59:30 local time the suffix is "1439.5". Just after midnight it restarts near
        /// zero, so the value depends on the local clock at the moment of the call.
        /// </summary>
        private string GetSszgpassword()
        {
            String pswkey  = "YOUR_PASSWORD_KEY";
            string strbegin = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime dtbegine = System.DateTime.Parse(strbegin);
            TimeSpan dtDiff = DateTime.Now.Subtract(dtbegine);
            double iDiff = dtDiff.TotalMinutes;
            return pswkey + iDiff.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
