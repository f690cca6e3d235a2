/*
 * Builds the signed parameter set for the incremental order number list call, following the same
 * flow as the goods request. The current time becomes a Unix-second timestamp, and the business
 * pairs are sorted and joined as key+value between two copies of the app secret. Their uppercase
 * MD5 becomes sign, and a freshly built identical set is returned with sign added. Page and page
 * size are forced into range, and the four time bounds are sent only when set, so callers may
 * leave any of them at their defaults.
 */
using OBLALIA.Response;
using Renrafen.CommonUtil;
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
    public class OrderNumberListIncrementGetRequest : IPDDRequest<OrderNumberListIncrementGetResponse>
    {
        public int Page { get; set; }
        public int PageSize { get; set; }
        /// <summary>
        /// Each bound of the update and confirm windows is optional. A bound left at
        /// default(DateTime) is left out of the request; a set one is sent as Unix seconds.
        /// </summary>
        public DateTime Start_Updated_At { get; set; }
        public DateTime End_Updated_At { get; set; }
        public int OrderStatus { get; set; }
        public int Is_Lucky_Flag { get; set; }
        public int Refund_Status { get; set; }
        public string type { get; set; }
        public DateTime Start_Confirm_At { get; set; }
        public DateTime End_Confirm_At { get; set; }
        public bool Use_Has_Next { get; set; }


        public string GetApiName()
        {
            return "pdd.order.number.list.increment.get";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            // Local time, converted to UTC in ConvertDateTimeInt.
            DateTime clientTime = System.DateTime.Now;
            string requestUrl = AppInfo.RequestNewUrl;

            string secretStrs = "";
            string timeStamp = ConvertDateTimeInt(clientTime);
            IDictionary<string, string> headParameters = GetBusinessParams(timeStamp, token, appkey);
            // With secret S and sorted pairs client_id=k and page=1, the text hashed is
            // Sclient_idkpage1S. Every pair with a non-empty value takes part, so a field added to
            // one builder must also be added to the other.
            secretStrs = appsecret + GetStr(headParameters) + appsecret;
            string client_secret = GetMD5(secretStrs);
            var dic = GetRequestParams(timeStamp, token, appkey);
            dic.Add("sign", client_secret);
            return dic;
        }

        /// <summary>
        /// Pairs are added with int, bool and string values. The text those ints and bools become
        /// is decided by PDDDictionary, and that text is what gets signed.
        /// </summary>
        private IDictionary<string, string> GetBusinessParams(String timeStamp, string token, string appkey)
        {
            PDDDictionary par = new PDDDictionary();
            par.Add("access_token", token);
            par.Add("type", GetApiName());
            par.Add("data_type", "JSON");
            par.Add("client_id", appkey);
            par.Add("timestamp", timeStamp);
            par.Add("order_status", OrderStatus);
            // Writes back to the property, so after building, a Page of 0 or -3 also reads as 1 on
            // the request object.
            if (Page < 1)
            {
                Page = 1;
            }
            // Page size must be 1 to 100. Values of 0, -5 or 250 become 100, while 50 is kept.
            if (PageSize > 100 || PageSize <= 0)
            {
                PageSize = 100;
            }
            par.Add("page", Page);
            par.Add("page_size", PageSize);
            par.Add("is_lucky_flag", Is_Lucky_Flag);
            par.Add("refund_status", Refund_Status);
            // A bound counts as set only when its date is not 0001-01-01 (the DateTime default)
            // and it is later than the value DataConvert.ToDateTime gives for 1970-01-01 08:00:00.
            // Otherwise the key is omitted.
            if (Start_Updated_At.ToString("yyyy-MM-dd") != "0001-01-01" && Start_Updated_At > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                // Sent in the same Unix-second form as timestamp, after conversion from local time
                // to UTC.
                par.Add("start_updated_at", ConvertDateTimeInt(Start_Updated_At));
            }
            if (End_Updated_At.ToString("yyyy-MM-dd") != "0001-01-01" && End_Updated_At > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                par.Add("end_updated_at", ConvertDateTimeInt(End_Updated_At));
            }
            if (Start_Confirm_At.ToString("yyyy-MM-dd") != "0001-01-01" && Start_Confirm_At > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                par.Add("start_confirm_at", ConvertDateTimeInt(Start_Confirm_At));
            }
            if (End_Confirm_At.ToString("yyyy-MM-dd") != "0001-01-01" && End_Confirm_At > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                par.Add("end_confirm_at", ConvertDateTimeInt(End_Confirm_At));
            }
            // Always sent, even when false.
            par.Add("use_has_next", Use_Has_Next);
            return par;
        }

        /// <summary>
        /// Repeats GetBusinessParams step for step. The paging clamps have already run there, so
        /// here they leave the values unchanged and the two sets come out equal.
        /// </summary>
        private IDictionary<string, string> GetRequestParams(String timeStamp, string token, string appkey)
        {
            PDDDictionary par = new PDDDictionary();
            par.Add("access_token", token);
            par.Add("type", GetApiName());
            par.Add("data_type", "JSON");
            par.Add("client_id", appkey);
            par.Add("timestamp", timeStamp);
            par.Add("order_status", OrderStatus);
            if (Page < 1)
            {
                Page = 1;
            }
            if (PageSize > 100 || PageSize <= 0)
            {
                PageSize = 100;
            }
            par.Add("page", Page);
            par.Add("page_size", PageSize);
            par.Add("is_lucky_flag", Is_Lucky_Flag);
            par.Add("refund_status", Refund_Status);
            if (Start_Updated_At.ToString("yyyy-MM-dd") != "0001-01-01" && Start_Updated_At > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                par.Add("start_updated_at", ConvertDateTimeInt(Start_Updated_At));
            }
            if (End_Updated_At.ToString("yyyy-MM-dd") != "0001-01-01" && End_Updated_At > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                par.Add("end_updated_at", ConvertDateTimeInt(End_Updated_At));
            }
            if (Start_Confirm_At.ToString("yyyy-MM-dd") != "0001-01-01" && Start_Confirm_At > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                par.Add("start_confirm_at", ConvertDateTimeInt(Start_Confirm_At));
            }
            if (End_Confirm_At.ToString("yyyy-MM-dd") != "0001-01-01" && End_Confirm_At > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                par.Add("end_confirm_at", ConvertDateTimeInt(End_Confirm_At));
            }
            par.Add("use_has_next", Use_Has_Next);
            return par;
        }

        /// <summary> 
        /// 获取大写的MD5签名结果 
        /// </summary> 
        /// <param name="ConvertString"></param> 
        /// <returns></returns> 
        public string GetMD5(string ConvertString)
        {
            // BitConverter gives uppercase hex with dashes, such as "0A-1B", which is returned as
            // "0A1B". Input bytes are UTF-8, so non-ASCII text hashes the same on every machine.
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            string t2 = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString)));
            t2 = t2.Replace("-", "");
            return t2;
        }
        /// <summary>
        /// Joins the sorted pairs as each key immediately followed by its value, with no separator.
        /// Any pair whose key or value is null or empty is left out, so an empty value counts as
        /// absent in the signature.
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
            // The list copy keeps the pairs while the dictionary is cleared and refilled in key
            // order. The caller's instance is modified and returned.
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(dic);
            // Uses culture-sensitive string comparison, not ordinal.
            list.Sort((s1, s2) => { return s1.Key.CompareTo(s2.Key); });
            dic.Clear();
            foreach (KeyValuePair<string, string> item in list)
            {
                dic.Add(item.Key, item.Value);
            }
            return dic;
        }


        /// <summary>
        /// Gives Unix seconds from the current UTC time. The epoch here has no Kind, which
        /// subtraction ignores, so it counts seconds the same way ConvertDateTimeInt does.
        /// </summary>
        private string GetTimeStamp()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

        private string ConvertDateTimeInt(System.DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 rounds the seconds to the nearest whole number rather than
            // truncating. ToUniversalTime treats a value with unspecified Kind as local time.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
