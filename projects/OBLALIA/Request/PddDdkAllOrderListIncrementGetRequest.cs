/*
 * Builds the signed parameter set for fetching orders whose update time falls in a window, one
 * page at a time. GetParameters builds one dictionary to sign and a second, identical one to send.
 * Signing sorts the keys, joins the non-empty key and value pairs, wraps them in the secret on
 * both sides and MD5-hashes the result. The window bounds and the paging values are passed through
 * as the caller's strings, with no defaults or checks. The sign is appended to the sent copy only
 * after hashing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using Newtonsoft.Json;
using OBLALIA.Response;
using System.Linq;

namespace OBLALIA.Request
{
    public class PddDdkAllOrderListIncrementGetRequest : IPDDRequest<PddDdkAllOrderListIncrementGetResponse>
    {
        /// <summary>
        /// 订单更新开始时间，时间戳
        /// </summary>
        public string StartUpdateTime { get; set; }

        /// <summary>
        /// 订单更新结束时间，时间戳
        /// </summary>
        public string EndUpdateTime { get; set; }


        /// <summary>
        /// page and pageSize are strings and are not clamped. If either is null or empty, the key
        /// is still sent but is left out of the signed text.
        /// </summary>
        public string page { get; set; }


        public string pageSize { get; set; }

        public string GetApiName()
        {
            return "pdd.ddk.all.order.list.increment.get";
        }

        public string GetMethod()
        {
            return "POST";
        }

        /// <summary>
        /// Signing changes the order of the dictionary it is given, which is why the sent fields
        /// come from GetRequestParams and not from businessParams.
        /// </summary>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime nowTime = System.DateTime.Now;
            string serverUrl = AppInfo.RequestNewUrl;
            string sign = "";
            string timeStamp = ConvertDateTimeInt(nowTime);
            IDictionary<string, string> businessParams = GetBusinessParams(timeStamp, token, appkey);
            sign = appsecret + GetStr(businessParams) + appsecret;
            string sign3 = GetMD5(sign);
            IDictionary<string, string> parameters = GetRequestParams(timeStamp, token, appkey);
            parameters.Add("sign", sign3);
            return parameters;
        }

        /// <summary>
        /// 获取公共参数
        /// </summary>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // start_update_time and end_update_time are used exactly as the caller sets them, with
            // no conversion. The request timestamp here is separate from them.
            return new PDDDictionary { { "access_token", token }, { "type", GetApiName() }, { "data_type", "JSON" }, { "client_id", appkey }, { "timestamp", timeStamp }, { "start_update_time", StartUpdateTime }, { "end_update_time", EndUpdateTime }, { "page", this.page }, { "page_size", this.pageSize } };
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            // The entries must mirror GetBusinessParams exactly, or the signature will cover
            // different values from those sent.
            return new PDDDictionary { { "access_token", token }, { "type", GetApiName() }, { "data_type", "JSON" }, { "client_id", appkey }, { "timestamp", timeStamp }, { "start_update_time", StartUpdateTime }, { "end_update_time", EndUpdateTime }, { "page", this.page }, { "page_size", this.pageSize }  };
        }


        /// <summary>
        /// 获取MD5
        /// </summary>
        public string GetMD5(string ConvertString)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // UTF-8 bytes are hashed, so non-ASCII values hash the same on every host.
            string t = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
            // Dropping the dashes from "AB-01-…" leaves 32 uppercase hex characters.
            t = t.Replace("-", "");
            return t;
        }

        /// <summary>
        /// 获取拼接后的字符串
        /// </summary>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder strRequest = new StringBuilder();


            //构造签名函数
            parameters = SortDictionary_Asc(parameters);

            foreach (KeyValuePair<string, string> temp in parameters)
            {
                string key = temp.Key;
                string value = parameters[temp.Key];
                // Example: with page "1" and pageSize null, "page1" is signed, and page_size is
                // sent but does not appear in the signed text.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    strRequest.Append(key + value);
                }
            }
            return (strRequest.ToString());
        }



        /// <summary>  
        /// 升序  
        /// </summary>  
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // Keys are ordered with culture-sensitive CompareTo, not ordinal comparison.
            var comparison = new Comparison<KeyValuePair<string, string>>((s1, s2) => s1.Key.CompareTo(s2.Key));
            var list = new List<KeyValuePair<string, string>>(dic);
            list.Sort(comparison);
            // The dictionary passed in is emptied and refilled, so the caller's copy ends up in
            // sorted order.
            dic.Clear();
            foreach (var item in list)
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

        private string ConvertDateTimeInt(System.DateTime time)
        {
            // UTC epoch, so that the time converted to UTC minus epoch gives UTC epoch seconds.
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 rounds to the nearest second instead of cutting off the fraction.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
