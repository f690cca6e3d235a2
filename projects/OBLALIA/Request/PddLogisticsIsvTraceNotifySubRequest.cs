/*
 * Produces the signed parameters for pdd.logistics.isv.trace.notify.sub, which carry ship_code,
 * tel and track_no along with type, data_type, client_id and timestamp. GetParameters stamps the
 * current second and builds the business dictionary. GetStr sorts it by key and concatenates the
 * non-empty pairs, and the app secret is placed before and after that string before the MD5 hash.
 * A separately built copy of the same entries receives the hash as "sign" and is returned. Any key
 * added to one builder must be added to the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using OBLALIA;
using OBLALIA.Response;

namespace OBLALIA.Request
{
    
    /// <summary>
    /// Each call to GetParameters recomputes the timestamp and signature from the current property
    /// values.
    /// </summary>
    public class PddLogisticsIsvTraceNotifySubRequest : IPDDRequest<PddLogisticsIsvTraceNotifySubResponse>
    {
        /// <summary>
        /// <para>快递服务商id, 比如圆通、申通等快递的id</para>
        /// </summary>
        public string ShipCode { get; set; }

        /// <summary>
        /// <para>收件人手机号</para>
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// <para>快递获取的 关键轨迹编号</para>
        /// </summary>
        public string TrackNo { get; set; }

        #region IPDDRequest Members

        public string GetApiName()
        {
            return "pdd.logistics.isv.trace.notify.sub";
        }

        public string GetMethod()
        {
            return "POST";
        }
        /// <summary>
        /// The returned dictionary holds the request fields plus sign; appsecret feeds only the
        /// hash and does not appear in it.
        /// </summary>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime time = DateTime.Now;
            string isRequstNewUrl = AppInfo.RequestNewUrl;
            string paramesBuild = "";
            // The timestamp is computed once so that the signed entry and the sent entry carry the
            // same value.
            string timeStamp = ConvertDateTimeInt(time); ;
            IDictionary<string, string> businessParams = GetBusinessParams(timeStamp, token, appkey);
            // For example, the pairs client_id=k1 and tel=138 with secret s join as
            // sclient_idk1tel138s before hashing.
            paramesBuild = appsecret + GetStr(businessParams) + appsecret;
            string signsTemp = GetMD5(paramesBuild);
            // The request dictionary is rebuilt rather than reused, because sorting cleared and
            // refilled the business dictionary.
            IDictionary<string, string> requestParams = GetRequestParams(timeStamp, token, appkey);
            // Adding sign after hashing keeps it outside its own input.
            requestParams.Add("sign", signsTemp);
            return requestParams;
        }

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // These entries and their order of insertion do not affect the signature; GetStr sorts
            // them by key first.
            IDictionary<string, string> dic = new PDDDictionary
            {
                {"type",GetApiName()},
                {"data_type","JSON"},
                {"client_id",appkey},
                {"timestamp",timeStamp},
                {"ship_code",ShipCode},
                {"tel",Tel},
                {"track_no",TrackNo},
            };
            return dic;
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            // This list must match GetBusinessParams key for key, or the server receives fields
            // the sign does not cover.
            IDictionary<string, string> dic = new PDDDictionary
            {
                {"type",GetApiName()},
                {"data_type","JSON"},
                {"client_id",appkey},
                {"timestamp",timeStamp},
                {"ship_code",ShipCode},
                {"tel",Tel},
                {"track_no",TrackNo},
            };
            return dic;

        }

        /// <summary>
        /// Hashes UTF-8 bytes. The result is uppercase hex with the dashes removed, 32
        /// characters long.
        /// </summary>
        public string GetMD5(string ConvertString)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
            t2 = t2.Replace("-", "");
            return t2;
        }

        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder keyValuePairs = new StringBuilder();
            // The dictionary passed in is reordered in place, not copied.
            parameters = SortDictionary_Asc(parameters);
            foreach (KeyValuePair<string, string> item in parameters)
            {
                string Key = item.Key;
                string strValue = item.Value;
                // A null or empty Tel, ShipCode or TrackNo is left out of the signed string,
                // together with its key.
                if (!String.IsNullOrEmpty(Key) && !String.IsNullOrEmpty(strValue))
                {

                    keyValuePairs.Append(Key + strValue);
                }
            }
            return keyValuePairs.ToString();
        }

        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // The entries are copied to a list before Clear so they survive it. The keys are
            // unique and sorted with culture-sensitive CompareTo, and the result relies on the
            // dictionary enumerating in the order of re-adding.
            List<KeyValuePair<string, string>> entryList = new List<KeyValuePair<string, string>>(dic);
            entryList.Sort(delegate(KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                return s1.Key.CompareTo(s2.Key);
            });
            dic.Clear();
            foreach (KeyValuePair<string, string> item in entryList)
            {
                dic.Add(item.Key, item.Value);
            }
            return dic;
        }

        private string GetTimeStamp()
        {
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        /// <summary>
        /// Unix seconds from the time converted to UTC and the UTC epoch.
        /// </summary>
        private string ConvertDateTimeInt(System.DateTime time)
        {
            DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Local DateTime.Now is shifted to UTC first; a fraction of 0.5 s or more rounds up to
            // the next second.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
        #endregion
    }
}
