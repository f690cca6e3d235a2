/*
 * Builds the signed parameters for "pdd.order.list.get", a paged order query with status, refund
 * and lucky-flag codes, optional update-time and confirm-time windows, and a use_has_next flag.
 * GetParameters stamps the call with Unix seconds and lets GetBusinessParams collect the fields.
 * GetStr sorts them and joins each non-empty key and value, and GetMD5 hashes that text, wrapped
 * in the app secret, into uppercase hex. GetRequestParams repeats the collection into a fresh
 * dictionary that receives "sign". Both builders clamp Page and PageSize on the request object
 * itself, so the second build sees already-corrected values and the two sets match.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OBLALIA.Response;
using OBLALIA.Util;
using Newtonsoft.Json;
using Renrafen.CommonUtil;

namespace OBLALIA.Request
{
    public class PddOrderListGetRequest : IPDDRequest<PddOrderListGetResponse>
    {
        /// <summary>
        /// Any value below 1 is raised to 1 when parameters are built.
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// Values outside 1 to 100 are replaced with 100; for example, 0 or 150 become 100, while
        /// 50 stays.
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// If left at default(DateTime), this bound and the other three time bounds are not sent at
        /// all.
        /// </summary>
        public DateTime Start_Updated_At { get; set; }

        public DateTime End_Updated_At { get; set; }

        public int OrderStatus { get; set; }

        public int Is_Lucky_Flag { get; set; }

        public int Refund_Status { get; set; }

        public string type { get; set; }

        public DateTime Start_Confirm_At { get; set; }

        public DateTime End_Confirm_At { get; set; }

        /// <summary>
        /// Sent on every call, whether true or false.
        /// </summary>
        public bool Use_Has_Next { get; set; }

        public string GetApiName()
        {
            return "pdd.order.list.get";
        }

        public String GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(String appkey, String appsecret, String token)
        {
            // Local clock, converted to UTC in ConvertDateTimeInt, yields Unix seconds.
            DateTime dtime = DateTime.Now;
            string requestUrl = AppInfo.RequestNewUrl;
            string string_before = "";
            // The same timestamp string is used by both dictionaries, so the signed values match
            // the sent ones.
            string timestamp = ConvertDateTimeInt(dtime);

            IDictionary<string, string> publicparams = GetBusinessParams(timestamp, token, appkey);
            // 排序
            string_before = appsecret + GetStr(publicparams) + appsecret;
            string sign = GetMD5(string_before);

            IDictionary<string, string> requestparams = GetRequestParams(timestamp, token, appkey);
            // "sign" is added only to the second dictionary, after hashing, so it never signs
            // itself.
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

            #region 订单参数
            // order_status, is_lucky_flag and refund_status are added on every call, even when
            // left at 0.
            dict.Add("order_status", OrderStatus);
            // The correction writes back to the property, so the caller sees the adjusted Page and
            // PageSize after GetParameters returns.
            if (Page < 1) Page = 1;
            if (PageSize > 100 || PageSize <= 0) PageSize = 100;
            dict.Add("page", Page);
            dict.Add("page_size", PageSize);
            dict.Add("is_lucky_flag", Is_Lucky_Flag);
            dict.Add("refund_status", Refund_Status);
            // A bound is sent only if its date is not 0001-01-01, the default DateTime, and it is
            // later than the time DataConvert.ToDateTime gives for that string. It is then sent as
            // Unix seconds; for example, a time equal to 1970-01-01 00:01:40 UTC gives "100".
            if (Start_Updated_At.ToString("yyyy-MM-dd") != "0001-01-01" && Start_Updated_At > DataConvert.ToDateTime("1970-01-01 08:00:00")) dict.Add("start_updated_at", ConvertDateTimeInt(Start_Updated_At));
            if (End_Updated_At.ToString("yyyy-MM-dd") != "0001-01-01" && End_Updated_At > DataConvert.ToDateTime("1970-01-01 08:00:00")) dict.Add("end_updated_at", ConvertDateTimeInt(End_Updated_At));
            if (Start_Confirm_At.ToString("yyyy-MM-dd") != "0001-01-01" && Start_Confirm_At > DataConvert.ToDateTime("1970-01-01 08:00:00")) dict.Add("start_confirm_at", ConvertDateTimeInt(Start_Confirm_At));
            if (End_Confirm_At.ToString("yyyy-MM-dd") != "0001-01-01" && End_Confirm_At > DataConvert.ToDateTime("1970-01-01 08:00:00")) dict.Add("end_confirm_at", ConvertDateTimeInt(End_Confirm_At));
            dict.Add("use_has_next", Use_Has_Next);
            #endregion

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

            #region 订单参数
            dict.Add("order_status", OrderStatus);
            // Same clamping as in GetBusinessParams; running it a second time changes nothing
            // further.
            if(Page<1) Page = 1;
            if (PageSize > 100 || PageSize <= 0) PageSize = 100;
            dict.Add("page", Page);
            dict.Add("page_size", PageSize);
            dict.Add("is_lucky_flag", Is_Lucky_Flag);
            dict.Add("refund_status", Refund_Status);
            // The same date rule as in GetBusinessParams, so each time bound is either in both
            // dictionaries or in neither.
            if (Start_Updated_At.ToString("yyyy-MM-dd") != "0001-01-01" && Start_Updated_At > DataConvert.ToDateTime("1970-01-01 08:00:00")) dict.Add("start_updated_at", ConvertDateTimeInt(Start_Updated_At));
            if (End_Updated_At.ToString("yyyy-MM-dd") != "0001-01-01" && End_Updated_At > DataConvert.ToDateTime("1970-01-01 08:00:00")) dict.Add("end_updated_at", ConvertDateTimeInt(End_Updated_At));
            if (Start_Confirm_At.ToString("yyyy-MM-dd") != "0001-01-01" && Start_Confirm_At > DataConvert.ToDateTime("1970-01-01 08:00:00")) dict.Add("start_confirm_at", ConvertDateTimeInt(Start_Confirm_At));
            if (End_Confirm_At.ToString("yyyy-MM-dd") != "0001-01-01" && End_Confirm_At > DataConvert.ToDateTime("1970-01-01 08:00:00")) dict.Add("end_confirm_at", ConvertDateTimeInt(End_Confirm_At));
            dict.Add("use_has_next", Use_Has_Next);
            #endregion
            return dict;
            
        }

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <returns></returns>
        public string GetMD5(string ConvertString)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // UTF-8 bytes are hashed.
            string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
            // Removing the dashes from BitConverter's "0A-1B-..." output leaves 32 uppercase hex
            // characters.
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
                // Pairs with a null or empty key or value are skipped; for example, {page:"1",
                // client_id:"k"} yields "client_idkpage1".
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
            myList.Sort(delegate(KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                // string.CompareTo sorts keys by current-culture rules, not ordinally.
                return s1.Key.CompareTo(s2.Key);
            });
            // The caller's dictionary is cleared and refilled, so sorting reorders that same
            // object in place.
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
            // Gives Unix seconds directly from the UTC clock; subtraction ignores the epoch's
            // unspecified kind.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }
        private string ConvertDateTimeInt(DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Local or unspecified times are treated as local by ToUniversalTime, and fractional
            // seconds are rounded by Convert.ToInt64.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }

    }
}
