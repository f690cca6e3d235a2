/*
 * Builds the signed parameter set for the goods list call. GetParameters turns the current time
 * into Unix seconds and builds the business pairs. It joins them, sorted by key, as key+value text
 * wrapped in the app secret, and takes the uppercase MD5 of that as sign. A second, identical pair
 * set is then built and returned with sign added. The two builders must therefore list the same
 * fields, or the signature will not match what is sent.
 */
using OBLALIA.Response;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace OBLALIA.Request
{
    /// <summary>
    /// 请求类
    /// </summary>
    public class GetGoodsRequest : IPDDRequest<GetGoodsResponse>
    {
        public string IsOnsale { get; set; }
        public string outerID { get; set; }
        public string goodsName { get; set; }
        public string page { get; set; }
        public string pageSize { get; set; }
        public string type { get; set; }

        public string GetApiName()
        {
            return "pdd.goods.list.get";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            // Local time is used here, but ConvertDateTimeInt converts it to UTC, so the machine's
            // time zone does not change the timestamp.
            DateTime clientTime = System.DateTime.Now;
            string requestUrl = AppInfo.RequestNewUrl;

            string secretStrs = "";
            string timeStamp = ConvertDateTimeInt(clientTime);
            IDictionary<string, string> headParameters = GetBusinessParams(timeStamp, token, appkey);
            // For secret S and sorted pairs access_token=t and page=1, the signed text is
            // Saccess_tokentpage1S.
            secretStrs = appsecret + GetStr(headParameters) + appsecret;
            string client_secret = GetMD5(secretStrs);
            var dic = GetRequestParams(timeStamp, token, appkey);
            // Sign is added only to the returned set, after hashing, so it is never part of its
            // own input.
            dic.Add("sign", client_secret);
            return dic;
        }

        /// <summary>
        /// Property values are passed in as they are. GetStr skips any pair whose value is null or
        /// empty when signing.
        /// </summary>
        private IDictionary<string, string> GetBusinessParams(String timeStamp, string token, string appkey)
        {
            return new PDDDictionary
            {
               { "access_token", token },
                {"type", GetApiName() },
                {"data_type", "JSON" },
                {"client_id", appkey },
                {"timestamp", timeStamp },
                {"is_onsale", IsOnsale },
                {"outer_id", outerID },
                {"goods_name", goodsName },
                {"page", page },
                {"page_size", pageSize }
            };
        }

        private IDictionary<string, string> GetRequestParams(String timeStamp, string token, string appkey)
        {
            return new PDDDictionary
            {
               { "access_token", token },
                {"type", GetApiName() },
                {"data_type", "JSON" },
                {"client_id", appkey },
                {"timestamp", timeStamp },
                {"is_onsale", IsOnsale },
                {"outer_id", outerID },
                {"goods_name", goodsName },
                {"page", page },
                {"page_size", pageSize }
            };
        }

        /// <summary> 
        /// 获取大写的MD5签名结果 
        /// </summary> 
        /// <param name="ConvertString"></param> 
        /// <returns></returns> 
        public string GetMD5(string ConvertString)
        {
            // Returns uppercase hex without dashes. Bytes are UTF-8.
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            string t2 = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString)));
            t2 = t2.Replace("-", "");
            return t2;
        }
        /// <summary>
        /// Sorts the pairs by key and appends each key directly followed by its value, with no
        /// separator. A pair whose key or value is null or empty adds nothing. Example: goods_name
        /// empty, page 2 and client_id k give client_idkpage2.
        /// </summary>
        private string GetStr(IDictionary<string, string> parameters)
        {
            //第一步：获取待拼接的字符串

            StringBuilder signSource = new StringBuilder();
            //使用SortDictionary_Asc对传入的字典D按键名的字典升序排序
            parameters = SortDictionary_Asc(parameters);
            foreach (KeyValuePair<string, string> temp in parameters)
            {
                string key = temp.Key;
                string value = temp.Value;
                //这里判断key和value都不为null/empty
                if ((!(String.IsNullOrEmpty(key))) && (!(String.IsNullOrEmpty(value))))
                {
                    signSource.Append(key + value);
                }
            }
            return signSource.ToString();
        }

        /// <summary>
        /// 字典按键升序排序。
        /// </summary>
        /// <param key="dic">The dic.</param>
        /// <returns>System.Collections.Generic.IDictionary&lt;System.String，System.String&gt;.</returns>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // The pairs are copied out before Clear, because clearing first would lose them. The
            // same dictionary instance is then refilled and returned, so the caller's object is
            // changed in place.
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(dic);
            // string.CompareTo is culture-sensitive, not ordinal.
            list.Sort((s1, s2) => { return s1.Key.CompareTo(s2.Key); });
            dic.Clear();
            foreach (KeyValuePair<string, string> item in list)
            {
                dic.Add(item.Key, item.Value);
            }
            return dic;
        }


        private string GetTimeStamp()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

        private string ConvertDateTimeInt(System.DateTime time)
        {
            // UTC epoch. The time converted to UTC minus it gives Unix seconds.
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 rounds the seconds to the nearest whole number instead of
            // truncating, so 12.6 seconds becomes 13.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
