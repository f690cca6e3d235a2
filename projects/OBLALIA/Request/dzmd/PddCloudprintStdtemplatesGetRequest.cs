/*
 * Builds the signed form parameters for fetching cloud-print standard templates for one WpCode.
 * GetParameters takes one timestamp, builds the signed fields in GetBusinessParams and joins them
 * in key order in GetStr. It then wraps the result in the app secret and hashes it to uppercase
 * hex in GetMD5. GetRequestParams builds the same fields for sending, and sign is appended last.
 */
using OBLALIA.Request.dzmd;
using OBLALIA.Response.dzmd;
using OBLALIA.Util;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System;
using System.Text;

namespace OBLALIA.Request.dzmd
{
    public class PddCloudprintStdtemplatesGetRequest : IPDDRequest<OBLALIA.Response.dzmd.PddCloudprintStdtemplatesGetResponse>
    {
        /// <summary>
        /// Sent as wp_code; a null or empty value is left out of the hashed string.
        /// </summary>
        public string WpCode { get; set; }

        public string GetApiName()
        {
            return "pdd.cloudprint.stdtemplates.get";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {

            // Local time is converted to UTC in ConvertDateTimeInt, so the result is Unix
            // seconds.
            var dt = DateTime.Now;

            string requestUrl = AppInfo.RequestNewUrl;
            string appScreat = appsecret;
            string signString = "";
            // One timestamp string is passed to both parameter builders, so the sent timestamp
            // matches the hashed one.
            string time = ConvertDateTimeInt(dt);
            var busParam = GetBusinessParams(time, token, appkey);
            // Example: with secret S, token t, app key k, timestamp 100 and WpCode w, the string
            // is
            // "Saccess_tokentclient_idkdata_typeJSONtimestamp100typepdd.cloudprint.stdtemplates.getwp_codewS".
            signString = appScreat + GetStr(busParam) + appScreat;

            //sign=md5(
            //appsecret+”access_token”+
            //{access_token 的值}+...内容省略...
            //+”type”+{type 的值}+
            //appsecret)
            //32 位小写 MD5
            //【实际的 MD5 算法是大写加密，这边文档有误】
            string hashSign = GetMD5(signString);

            IDictionary<string, string> paramters = GetRequestParams(time, token, appkey);
            // Added after hashing, so sign is never part of its own input.
            paramters.Add("sign", hashSign);

            return paramters;


        }

        /// <summary>
        /// These are the only hashed fields, and GetRequestParams must send each of them with the
        /// same value.
        /// </summary>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {

            PDDDictionary paramters = new PDDDictionary();
            paramters.Add("access_token", token);
            paramters.Add("type", GetApiName());
            paramters.Add("data_type", "JSON");
            paramters.Add("client_id", appkey);
            paramters.Add("timestamp", timeStamp);//系统时间戳                         
            paramters.Add("wp_code", WpCode);
            return paramters;
        }


        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {

            PDDDictionary paramters = new PDDDictionary();
            paramters.Add("access_token", token);
            paramters.Add("type", GetApiName());
            paramters.Add("data_type", "JSON");
            paramters.Add("client_id", appkey);
            paramters.Add("timestamp", timeStamp);//系统时间戳
            paramters.Add("wp_code", WpCode);

            return paramters;
        }
        /// <summary>
        /// 生成签名
        /// </summary>
        public string GetMD5(string ConvertString)
        {
            // Each byte is written as two lowercase hex digits and the whole string is then
            // uppercased, so 0x0A becomes "0a" and then "0A". The 16-byte digest gives 32
            // uppercase characters.
            var md5 = MD5.Create();
            var bytes = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString));
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                sb.Append(bytes[i].ToString("x2"));
            }
            return sb.ToString().ToUpper();
        }

        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder sb = new StringBuilder();
            //第一步：把字典按Key的字母顺序排序
            parameters = SortDictionary_Asc(parameters);
            IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string key = dem.Current.Key;
                string value = dem.Current.Value;
                // Pairs with a null or empty key or value are skipped, so they change nothing in
                // the hashed string.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    sb.Append(key + value);
                }
            }
            return sb.ToString();
        }

        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // Sorts with string.CompareTo, which uses the current culture, then clears and refills
            // the caller's dictionary in place. GetStr sees the sorted order only if the
            // dictionary enumerates in insertion order.
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(dic);
            list.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2) { return s1.Key.CompareTo(s2.Key); });
            dic.Clear();
            foreach (KeyValuePair<string, string> itemT in list)
                dic.Add(itemT.Key, itemT.Value);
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

        /// <summary>
        /// Unix seconds: the time converted to UTC, measured from the UTC epoch.
        /// </summary>
        private string ConvertDateTimeInt(System.DateTime time)
        {
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 rounds to the nearest whole second, so an elapsed 1700.6 seconds
            // yields "1701".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
