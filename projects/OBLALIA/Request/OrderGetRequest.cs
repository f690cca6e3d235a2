/*
 * Builds the signed parameter set for looking up one order by its order number. GetParameters
 * takes a single timestamp and builds the same fields twice, once to sign and once to send. The
 * signed text is the app secret, then every non-empty key and value pair sorted by key and run
 * together, then the secret again, hashed with MD5 into uppercase hex. A second copy is needed
 * because the sort step clears and refills the dictionary it is given. The "sign" entry goes only
 * into the sent copy, after hashing, so it never feeds into its own signature.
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
    public class OrderGetRequest : IPDDRequest<OrderGetResponse>
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderSN { get; set; }

        public string type { get; set; }

        public string GetApiName()
        {
            return "pdd.order.information.get";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime nowTime = System.DateTime.Now;
            string serverUrl = AppInfo.RequestNewUrl;
            string sign = "";
            string timeStamp = ConvertDateTimeInt(nowTime);
            // One timestamp is passed to both builders, so the signed timestamp and the sent
            // timestamp always agree.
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
            // These entries must stay identical to the ones in GetRequestParams. A field added to
            // only one side makes the signed text differ from what is sent.
            return new PDDDictionary { { "access_token", token }, { "type", GetApiName() }, { "data_type", "JSON" }, { "client_id", appkey }, { "timestamp", timeStamp }, { "order_sn", this.OrderSN }   };
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            return new PDDDictionary { { "access_token", token }, { "type", GetApiName() }, { "data_type", "JSON" }, { "client_id", appkey }, { "timestamp", timeStamp }, { "order_sn", this.OrderSN }  };
        }



        /// <summary>
        /// 获取MD5
        /// </summary>
        public string GetMD5(string ConvertString)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            string t = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
            // BitConverter writes the 16 hash bytes as uppercase pairs joined by dashes, such as
            // "AB-01-…". Removing the dashes leaves 32 uppercase hex characters.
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
                // A null or empty value is left out of the signed text. An empty OrderSN is still
                // sent, but it is not signed. For example, {access_token="x", client_id="k"} gives
                // "access_tokenxclient_idk".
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
            // string.CompareTo compares keys by the current culture, not by ordinal value.
            var comparison = new Comparison<KeyValuePair<string, string>>((s1, s2) => s1.Key.CompareTo(s2.Key));
            var list = new List<KeyValuePair<string, string>>(dic);
            list.Sort(comparison);
            // The caller's dictionary is cleared and refilled in sorted order. GetStr relies on
            // enumerating it in that insertion order.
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
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 rounds the fractional seconds to the nearest whole second, with ties
            // going to even, instead of truncating. So 12.6 s becomes 13.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
