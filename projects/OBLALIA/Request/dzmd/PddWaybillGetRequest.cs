/*
 * Builds the signed form parameters for a waybill request whose only business field is the string
 * held in Param_waybill_cloud_print_apply_new_request. GetParameters takes one timestamp and
 * builds the signed fields in GetBusinessParams. GetStr joins them in key order, the app secret is
 * added on both sides, and GetMD5 hashes the result to uppercase hex. GetRequestParams builds the
 * same fields for sending, and sign is appended last.
 */
using Newtonsoft.Json;
using OBLALIA.Request.dzmd;
using OBLALIA.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace OBLALIA.Request.dzmd
{
    public class PddWaybillGetRequest : IPDDRequest<OBLALIA.Response.dzmd.PddWaybillGetResponse>
    {
        /// <summary>
        /// Sent exactly as given, with no serialization here; a null or empty value is left out of
        /// the hashed string.
        /// </summary>
        public string Param_waybill_cloud_print_apply_new_request { set; get; }

        public string GetApiName()
        {
            return "pdd.waybill.get";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {

            // Local time is converted to UTC in ConvertDateTimeInt, so the result is
            // Unix seconds independent of the machine's zone.
            var dt = DateTime.Now;

            string requestUrl = AppInfo.RequestNewUrl;
            string appScreat = appsecret;
            string signString = "";
            // The same timestamp string feeds both builders, so the sent timestamp matches the
            // hashed one.
            string time = ConvertDateTimeInt(dt);
            var busParam = GetBusinessParams(time, token, appkey);
            // With secret S, the string is S, then access_token, client_id, data_type,
            // param_waybill_cloud_print_apply_new_request, timestamp and type, each followed by
            // its value, then S again.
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
            // Added after hashing, so sign never takes part in its own signature.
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
            paramters.Add("param_waybill_cloud_print_apply_new_request", Param_waybill_cloud_print_apply_new_request);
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
            paramters.Add("param_waybill_cloud_print_apply_new_request", Param_waybill_cloud_print_apply_new_request);

            return paramters;
        }
        /// <summary>
        /// 生成签名
        /// </summary>
        public string GetMD5(string ConvertString)
        {
            // Lowercase hex per byte, then uppercased: 0xFF gives "ff" and then "FF", and the
            // whole digest gives 32 characters.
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
                // Empty or null keys and values are skipped, so an unset request string adds
                // nothing to the hash.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    sb.Append(key + value);
                }
            }
            return sb.ToString();
        }
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // Culture-sensitive key sort. The caller's dictionary is cleared and refilled, and the
            // order holds for GetStr only if that dictionary enumerates in insertion order.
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
            // Fractional seconds are rounded to the nearest whole second by Convert.ToInt64, so
            // 1700.4 gives "1700".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
