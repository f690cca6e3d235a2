/*
 * Builds the signed parameter set for a paged list of orders filtered by status. GetParameters
 * signs one copy of the fields and sends a freshly built second copy, because signing re-sorts and
 * refills the dictionary it is given. The signed text is the secret, then the sorted non-empty key
 * and value pairs run together, then the secret again, hashed with MD5. Both builders clamp Page
 * and PageSize by writing back to the properties. Because GetBusinessParams runs first, the second
 * builder already sees values in range, so the sent page values equal the signed ones. The sign
 * entry is added to the sent copy only after hashing.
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
    public class OrderListGetRequest : IPDDRequest<OrderListGetResponse>
    {
        /// <summary>
        /// 要返回的页数
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// 每页订单量
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 订单状态  1:已下单，2:已成团，3:确认收货，4:审核成功，5:审核失败（不可提现），8:非多多进宝商品（无佣金订单），
        /// </summary>
        public int OrderStatus { get; set; }


        public string type { get; set; }

        public string GetApiName()
        {
            return "pdd.order.number.list.get";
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
            // order_status, page and page_size are added as ints. Their text in the signature is
            // whatever PDDDictionary's Add stores for an int.
            parameters.Add("order_status", this.OrderStatus);
            // A Page below 1, including the default 0, is sent as 1.
            if (this.Page < 1)
            {
                this.Page = 1;
            }

            // For example, a PageSize of 0 or -5 becomes 100, 250 becomes 100, and 40 stays 40.
            // The clamp changes the property itself, so callers see the adjusted value afterwards.
            if (this.PageSize > 100 || this.PageSize <= 0)
            {
                this.PageSize = 100;
            }
            parameters.Add("page", this.Page);
            parameters.Add("page_size", this.PageSize);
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
            // The fields must match GetBusinessParams one for one, or the signature will not fit
            // the request.
            parameters.Add("order_status", this.OrderStatus);

            // This repeats the clamp from GetBusinessParams. If this method were ever called
            // alone, the sent values would still fall within range.
            if (this.Page < 1)
            {
                this.Page = 1;
            }

            if (this.PageSize > 100 || this.PageSize <= 0)
            {
                this.PageSize = 100;
            }
            parameters.Add("page", this.Page);
            parameters.Add("page_size", this.PageSize);
            return parameters;
        }


        /// <summary>
        /// 获取MD5
        /// </summary>
        public string GetMD5(string ConvertString)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // UTF-8 bytes are hashed, so non-ASCII values hash the same on every host.
            string t = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
            // Removing BitConverter's dashes leaves 32 uppercase hex characters, two for each of
            // the 16 MD5 bytes.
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
                // A pair is skipped when its key or value is null or empty, so an entry like that
                // is sent but not signed.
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
            // CompareTo uses culture-sensitive comparison, so the key order follows the current
            // culture's rules rather than raw character codes.
            var comparison = new Comparison<KeyValuePair<string, string>>((s1, s2) => s1.Key.CompareTo(s2.Key));
            var list = new List<KeyValuePair<string, string>>(dic);
            list.Sort(comparison);
            // The sort is done in place: the dictionary is cleared and the sorted pairs are added
            // back. GetStr relies on enumerating them in that order.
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
            // Fractional seconds are rounded to the nearest second, not truncated. For example,
            // 99.5 s becomes 100 and 98.5 s becomes 98, because ties go to even.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
