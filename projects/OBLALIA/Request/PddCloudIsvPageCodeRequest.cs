/*
 * Builds the signed POST parameter set for the "pdd.cloud.isv.page.code" call. GetParameters turns
 * the current time into Unix seconds and fills a business dictionary with the fixed call fields
 * plus the three caller-set properties. GetStr sorts that dictionary in place and joins each
 * non-empty key and value. The result is wrapped in the app secret on both sides and hashed with
 * MD5, and the hex digest is added as "sign" to a freshly built dictionary holding the same
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using OBLALIA.Response;
using System.Security.Cryptography;

namespace OBLALIA.Request
{
    public class PddCloudIsvPageCodeRequest : IPDDRequest<PddCloudIsvPageCodeResponse>
    {
        /// <summary>
        /// Each of these three values is copied into both dictionaries; when one is null or empty,
        /// GetStr leaves it out of the signed string.
        /// </summary>
        public string mallIdList { get; set; }
        public string httpReferer { get; set; }
        public string userId { get; set; }

        public string GetApiName()
        {
            return "pdd.cloud.isv.page.code";
        }

        public string GetMethod()
        {
            return "POST";
        }

        /// <summary>
        /// Timestamp is Unix seconds, e.g. "1700000000".
        /// </summary>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            // Local time is read here, but ConvertDateTimeInt converts it to UTC, so the host time
            // zone does not change the timestamp.
            var ri = DateTime.Now;
            string str = "";
            var min = ConvertDateTimeInt(ri);
            var mp = GetBusinessParams(min, appkey);
            // With secret S, appkey K, timestamp 1700000000 and the three properties null, this is
            // S + "client_idK" + "data_typeJSON" + "timestamp1700000000" +
            // "typepdd.cloud.isv.page.code" + "versionV1" + S.
            str = appsecret + GetStr(mp) + appsecret;
            string ms = GetMD5(str);
            var mup = GetRequestParams(min, appkey);
            // The sign is added only after hashing, so it never becomes part of the signed string.
            mup.Add("sign", ms);
            return mup;
        }

        IDictionary<string, string> GetBusinessParams(string timeStamp, string appkey)
        {
            return new PDDDictionary() {
                { "type", GetApiName() },
                { "client_id", appkey },
                { "timestamp", timeStamp },
                { "data_type", "JSON" },
                { "version", "V1" },
                { "mallIdList", mallIdList },
                { "httpReferer", httpReferer },
                { "userId", userId }

            };
        }
        /// <summary>
        /// Keep these entries identical to GetBusinessParams, because the sign covers only that
        /// dictionary's values.
        /// </summary>
        IDictionary<string, string> GetRequestParams(string timeStamp, string appkey)
        {
            return new PDDDictionary()
            {
                 { "type", GetApiName() },
                { "client_id", appkey },
                 { "timestamp", timeStamp },
                { "data_type", "JSON" },
                { "version", "V1" },
                { "mallIdList", mallIdList },
                { "httpReferer", httpReferer },
                { "userId", userId }
            };
        }
        public string GetMD5(string ConvertString)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // UTF-8 bytes are hashed, so non-ASCII values hash the same on every host.
            string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
            // BitConverter emits uppercase byte pairs joined by dashes, such as "AB-CD-...";
            // removing the dashes leaves 32 uppercase hex characters.
            t2 = t2.Replace("-", "");
            return t2;
        }
        string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            parameters = SortDictionary_Asc(parameters);
            foreach (var kv in parameters)
            {
                string key = kv.Key;
                string value = kv.Value;
                if (!String.IsNullOrEmpty(key) && !String.IsNullOrEmpty(value))
                {
                    query.Append(key + value);
                }
            }
            return query.ToString();
        }
        /// <summary>
        /// Clears and refills the same dictionary instance in ascending key order, so the caller's
        /// dictionary is changed rather than copied. Keys compare with culture-sensitive
        /// string.CompareTo, not ordinal comparison. The result is ordered only if the dictionary
        /// enumerates in insertion order.
        /// </summary>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            List<KeyValuePair<string, string>> lstKV = new List<KeyValuePair<string, string>>(dic);
            lstKV.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                return s1.Key.CompareTo(s2.Key);
            }
           );
            dic.Clear();
            foreach (KeyValuePair<string, string> kv in lstKV)
            {
                dic.Add(kv.Key, kv.Value);
            }
            return dic;
        }
        string GetTimeStamp()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }
        /// <summary>
        /// Unix seconds: the time converted to UTC, measured from the UTC epoch.
        /// </summary>
        string ConvertDateTimeInt(System.DateTime time)
        {
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 rounds fractional seconds to the nearest integer, with ties going to
            // even, so 1700000000.6 becomes "1700000001" rather than being truncated.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }


    }
}
