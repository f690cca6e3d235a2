/*
 * Builds the signed parameter set for the "dq.order.get.unbind" call, which sends only the common
 * fields and no business fields. GetParameters turns the local time into Unix seconds and has
 * GetBusinessParams collect the fields. GetStr sorts them by key and joins each non-empty key and
 * value, and GetMD5 hashes that text, with the app secret on both ends, into a 32-character
 * uppercase hex signature. GetRequestParams then builds a fresh dictionary with the same entries,
 * and only that copy receives "sign".
 */
using System;
using System.Collections.Generic;
using System.Text;
using OBLALIA.Response;
using OBLALIA.Util;
using Newtonsoft.Json;

namespace OBLALIA.Request
{
   public class DqOrderGetUnbindRequest:IPDDRequest<DqOrderGetUnbindResponse>
    {
        public string GetApiName()
        {
            return "dq.order.get.unbind";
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
            // The same timestamp string goes into both dictionaries, so the signed set and the
            // sent set carry identical values.
            string timestamp = ConvertDateTimeInt(dtime);

            IDictionary<string, string> publicparams = GetBusinessParams(timestamp, token, appkey);
            // 排序
            string_before = appsecret + GetStr(publicparams) + appsecret;
            string sign = GetMD5(string_before);

            // A second dictionary is built because GetStr cleared and refilled the first one while
            // sorting it, so signing and sending use separate objects.
            IDictionary<string, string> requestparams = GetRequestParams(timestamp, token, appkey);
            // "sign" is added only after hashing, so it never takes part in its own signature.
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
            return dict;
        }

        public string GetMD5(string ConvertString)
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] t = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString));
            StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < t.Length; i++)
            {
                // "X2" writes each of the 16 hash bytes as two uppercase hex digits, giving 32
                // characters; for example, byte 0x0a becomes "0A".
                sb.Append(t[i].ToString("X2"));
            }

            return sb.ToString();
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
                // Entries with a null or empty key or value are skipped and add nothing to the
                // signature; for example, {client_id:"k", access_token:"t"} yields
                // "access_tokentclient_idk".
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
                // string.CompareTo orders keys by the current culture's rules rather than
                // ordinally.
                return s1.Key.CompareTo(s2.Key);
            });
            // The dictionary passed in is cleared and refilled, so the caller's object is
            // reordered in place. The sorted order only reaches GetStr if the dictionary
            // enumerates entries in the order they were added back.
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
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

        private string ConvertDateTimeInt(DateTime time)
        {
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 rounds the fractional seconds to the nearest whole number, with ties
            // going to even; for example, 1970-01-01 00:00:10.4 UTC gives "10".
            return Convert.ToInt64((time.ToUniversalTime()-startTime).TotalSeconds).ToString();
        }
    }
}
