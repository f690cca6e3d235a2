/*
 * Builds the signed parameter set for "pdd.cloud.security.event.tracking.batch.order", sending
 * EventType and OrderEvents as strings alongside the common fields. GetParameters converts the
 * local time to Unix seconds and GetBusinessParams collects the fields. GetStr sorts them by key
 * and concatenates each non-empty key and value, and GetMD5 hashes that text, wrapped in the app
 * secret on both sides, into an uppercase hex signature. GetRequestParams rebuilds the same fields
 * in a new dictionary, which gets "sign" and is returned. Both properties are read once per build,
 * so changing them between the two builds would send values that differ from the signed ones.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OBLALIA.Response;
using OBLALIA.Util;
using Newtonsoft.Json;

namespace OBLALIA.Request
{
    public class PddCloudSecurityEventTrackingBatchOrderRequest:IPDDRequest<PddCloudSecurityEventTrackingBatchOrderResponse>
    {
        /// <summary>
        /// EventType
        /// </summary>
        public string EventType { get; set; }

        /// <summary>
        /// OrderEvents
        /// </summary>
        public string OrderEvents { get; set; }



        public string GetApiName()
        {
            return "pdd.cloud.security.event.tracking.batch.order";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            // Local clock, converted to UTC in ConvertDateTimeInt, yields Unix seconds.
            DateTime dtime = DateTime.Now;
            string requestUrl = AppInfo.RequestNewUrl;
            string string_before = "";
            // One timestamp is computed and shared by both builds, so the signed and sent sets
            // agree.
            string timestamp = ConvertDateTimeInt(dtime);

            IDictionary<string, string> publicparams = GetBusinessParams(timestamp, token, appkey);
            // 排序
            string_before = appsecret + GetStr(publicparams) + appsecret;
            // The secret brackets the sorted text on both ends; for example, secret "s" with text
            // "a1b2" hashes "sa1b2s".
            string sign = GetMD5(string_before);

            IDictionary<string, string> requestparams = GetRequestParams(timestamp, token, appkey);
            // The signature is added after hashing, so it is not part of the text it signs.
            requestparams.Add("sign", sign);

            return requestparams;
        }

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            PDDDictionary dict = new PDDDictionary();
            dict.Add("access_token", token);
            dict.Add("type", GetApiName());
            dict.Add("data_type", "JSON");
            dict.Add("client_id", appkey);
            dict.Add("timestamp", timeStamp);
            // A null or empty EventType or OrderEvents is skipped by GetStr and so takes no part
            // in the signature.
            dict.Add("eventType", EventType);
            dict.Add("orderEvents", OrderEvents);
            return dict;
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            PDDDictionary dict = new PDDDictionary();
            dict.Add("access_token", token);
            dict.Add("type", GetApiName());
            dict.Add("data_type", "JSON");
            dict.Add("client_id", appkey);
            dict.Add("timestamp", timeStamp);
            // These entries repeat GetBusinessParams exactly; if either list gains or loses a
            // field, the other must change too, or the sent fields will differ from the signed
            // ones.
            dict.Add("eventType", EventType);
            dict.Add("orderEvents", OrderEvents);
            return dict;
        }

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <returns></returns>
        public string GetMD5(string ConvertString)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // UTF-8 bytes are hashed, so non-ASCII values hash the same on every host.
            string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
            // BitConverter.ToString yields uppercase byte pairs joined by dashes, such as "0A-1B".
            // Removing the dashes leaves the same 32-character uppercase form the other request
            // classes produce.
            t2 = t2.Replace("-", "");
            return t2;
        }
        /// <summary>
        /// 将key和value直连
        /// </summary>
        /// <param name="parameters">需要连接的字典数组</param>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder sb = new StringBuilder();
            parameters = SortDictionary_Asc(parameters);
            foreach (KeyValuePair<String, String> kv in parameters)
            {
                string key = kv.Key;
                string value = kv.Value;
                // Pairs with a null or empty key or value are left out, so an unset property adds
                // nothing to the signed text.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    sb.Append(key + value);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 将Dictionary字典按键升序
        /// </summary>
        /// <param name="dic">Dictionary字典类型</param>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            List<KeyValuePair<string, string>> myList = new List<KeyValuePair<string, string>>(dic);
            myList.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                // Keys are compared with string.CompareTo, which follows the current culture
                // rather than ordinal order.
                return s1.Key.CompareTo(s2.Key);
            });
            // The caller's dictionary is emptied and refilled in sorted order, so the object
            // handed in comes back reordered.
            dic.Clear();
            foreach (KeyValuePair<string, string> val in myList)
            {
                dic.Add(val.Key, val.Value);
            }
            return dic;
        }

        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <returns></returns>
        private string GetTimeStamp()
        {
            // Gives the same Unix-seconds value straight from the UTC clock; the epoch here has
            // unspecified kind, and DateTime subtraction ignores kind.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }
        private string ConvertDateTimeInt(DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Fractional seconds are rounded to the nearest whole second by Convert.ToInt64.
            return Convert.ToInt64((time.ToUniversalTime()-startTime).TotalSeconds).ToString();
        }
    }
}
