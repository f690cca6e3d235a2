/*
 * Builds the signed request for looking up the relation of a product by its id. It offers two
 * outputs: GetParameters returns a dictionary, and GetParamJson returns the same signed fields as
 * a JSON string. Both sign in the same way. The secret is placed on both sides of the sorted,
 * non-empty key and value pairs run together, and the result is MD5-hashed into uppercase hex.
 * GetParameters sends a freshly built copy because signing re-sorts its input. GetParamJson
 * serializes the re-sorted signed dictionary itself, with sign added last.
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
    public class pddGoodsGetRelationRequest : IPDDRequest<pddGoodsGetRelationResponse>
    {

        /// <summary>
        /// 拼多多商品ID
        /// </summary>
        public string pdd_goods_id { get; set; }

        public string GetApiName()
        {
            return "pdd.goods.get.relation";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            // Local time is used, and ConvertDateTimeInt converts it to UTC before measuring, so
            // the result is seconds since 1970 UTC.
            DateTime nowTime = System.DateTime.Now;
            string serverUrl = AppInfo.RequestNewUrl;
            string sign = "";
            string timeStamp = ConvertDateTimeInt(nowTime);
            // Both builders must produce the same entries, or the signed text will not match what
            // is sent.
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
            PDDDictionary parameters = new PDDDictionary();
            parameters.Add("access_token", token);
            parameters.Add("type", GetApiName());
            parameters.Add("data_type", "JSON");
            parameters.Add("client_id", appkey);
            parameters.Add("timestamp", timeStamp);

            // pdd_goods_id is added only when it is non-empty. Without an id the key is missing
            // entirely, rather than being sent empty.
            if (!string.IsNullOrEmpty(this.pdd_goods_id))
            {
                parameters.Add("pdd_goods_id", this.pdd_goods_id);
            }
            return parameters;
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            PDDDictionary parameters = new PDDDictionary();
            parameters.Add("access_token", token);
            parameters.Add("type", GetApiName());
            parameters.Add("data_type", "JSON");
            parameters.Add("client_id", appkey);
            parameters.Add("timestamp", timeStamp);

            // This is the same condition as in GetBusinessParams, so the id appears in the sent
            // copy exactly when it was signed.
            if (!string.IsNullOrEmpty(this.pdd_goods_id))
            {
                parameters.Add("pdd_goods_id", this.pdd_goods_id);
            }
            return parameters;
        }

        /// <summary>
        /// Returns the signed fields as JSON. It uses its own timestamp, so two calls made in
        /// different seconds give different timestamps and signs.
        /// </summary>
        public string GetParamJson(string appkey, string appsecret, string token)
        {
            DateTime nowTime = System.DateTime.Now;
            string timeStamp = ConvertDateTimeInt(nowTime);
            IDictionary<string, string> businessParams = GetBusinessParams(timeStamp, token, appkey);
            string sign = appsecret + GetStr(businessParams) + appsecret;
            string sign3 = GetMD5(sign);
            sign3 = sign3.ToUpper();
            // businessParams has just been re-sorted by GetStr, so the JSON lists the keys in
            // sorted order followed by sign.
            businessParams.Add("sign", sign3);
            string paramJson = "";
            // Indented formatting puts each entry on its own line. Replacing "\r\n" joins those
            // lines where they end in CRLF and leaves the indentation spaces in place.
            paramJson = JsonConvert.SerializeObject(businessParams, Newtonsoft.Json.Formatting.Indented).Replace("\r\n", "");
            return paramJson;
        }

        /// <summary>
        /// 获取MD5
        /// </summary>
        public string GetMD5(string ConvertString)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // UTF-8 bytes are hashed, so non-ASCII values hash the same on every host.
            string t = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
            // Removing the dashes from BitConverter's output leaves 32 uppercase hex characters.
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
                // A pair with a null or empty key or value is skipped, so it cannot change the
                // signature.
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
            // Keys are compared with culture-sensitive CompareTo, not ordinal comparison.
            var comparison = new Comparison<KeyValuePair<string, string>>((s1, s2) => s1.Key.CompareTo(s2.Key));
            var list = new List<KeyValuePair<string, string>>(dic);
            list.Sort(comparison);
            // The dictionary is emptied and refilled in sorted order. Both GetStr and GetParamJson
            // rely on that order.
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
            // Convert.ToInt64 rounds to the nearest second with ties to even, so 7.5 becomes 8 and
            // 6.5 becomes 6.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }


    }
}
