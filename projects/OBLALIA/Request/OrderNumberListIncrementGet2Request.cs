/*
 * Builds the signed parameter set for the incremental order-number list call. GetParameters takes
 * the current time once as Unix seconds and has GetBusinessParams collect the call's fields.
 * GetStr turns those fields into a signing string: it sorts them through SortDictionary_Asc and
 * joins each non-empty key and value. The app secret is placed on both ends of that string and
 * GetMD5 hashes the result. GetRequestParams builds a second dictionary with the same entries,
 * which receives the hash as sign and is returned. Page and PageSize are clamped inside both
 * builders, and the clamped values are written back to the properties.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.CommonUtil;

namespace OBLALIA.Request
{
    /// <summary>
    /// 订单列表查询（增量接口）
    /// </summary>
    public class OrderNumberListIncrementGet2Request : IPDDRequest<Response.OrderNumberListIncrementGet2Response>
    {
        /// <summary>
        /// 页数
        /// </summary>
        public int Page { get; set; }
        /// <summary>
        /// 每页个数
        /// </summary>
        public int PageSize { get; set; }
        /// <summary>
        /// 订单更新起始时间
        /// </summary>
        public DateTime Start_Updated_At { get; set; }
        /// <summary>
        /// 订单更新结束时间
        /// </summary>
        public DateTime End_Updated_At { get; set; }

        /// <summary>
        /// 订单状态: -1：全部，0-未成团，1-待发货，2-已发货待签收，3-已签收
        /// </summary>
        public int OrderStatus { get; set; }
        /// <summary>
        /// 是否拼中奖单
        /// </summary>
        public int Is_Lucky_Flag { get; set; }
        /// <summary>
        /// 商家后台是否查询售后类型订单： 0-否，1-是
        /// </summary>
        public int Refund_Status { get; set; }
        /// <summary>
        /// The type entry in the request is filled from GetApiName, not from this property.
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// This name goes into both dictionaries under the type key, so it is covered by the
        /// signature as well as sent.
        /// </summary>
        public string GetApiName()
        {
            return "pdd.order.number.list.increment.get";
        }

        /// <summary>
        /// 订单确认开始时间。该起始时间为 1970 年 1 月 1 日 00:00:00 之后的时间，如果将这两个字段都设置了时间或者其中一个不为空，则订单确认时间的跨度不能超过24小时，如果两个都没有设置，则此参数设置的时间必须小于24小时。
        /// </summary>
        public DateTime Start_Confirm_At { get; set; }
        /// <summary>
        /// 订单确认结束时间。该结束时间为 1970 年 1 月 1 日 00:00:00 之后的时间，订单确认起始时间和结束时间必须同时选择且相差不能超过24小时
        /// </summary>
        public DateTime End_Confirm_At { get; set; }

        /// <summary>
        /// Only the verb is returned here; nothing in this class sends the request itself.
        /// </summary>
        public string GetMethod()
        {
            return "POST";
        }

        /// <summary>
        /// 获取URL参数
        /// </summary>
        /// <param name="appkey">appkey</param>
        /// <param name="appsecret">secret</param>
        /// <param name="token">account.accesstoken</param>
        /// <returns></returns>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            //读取时间戳
            DateTime data = DateTime.Now;
            string appUrl = AppInfo.RequestNewUrl;
            string apiString = "";
            // One timestamp string feeds both dictionaries, so the signed timestamp and the sent
            // timestamp are equal.
            string timestamp = ConvertDateTimeInt(data);
            //按key的Ascill码从小到大排序（字典排序）组合成一个字符串
            IDictionary<string, string> dic = GetBusinessParams(timestamp, token, appkey);
            // Traced: with secret S and sorted pairs a=1 and b=2, the string is "Sa1b2S"; pairs
            // whose value is null or empty drop out inside GetStr.
            apiString = appsecret + GetStr(dic) + appsecret;

            //获取签名
            string sign = GetMD5(apiString);
            // The sent dictionary is built anew rather than reusing the signed one, and sign is
            // added only after hashing, so it is never part of its own input.
            IDictionary<string, string> dicp = GetRequestParams(timestamp, token, appkey);
            dicp.Add("sign", sign);

            return dicp;
        }

        /// <summary>
        /// 获取请求签名类参数
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <param name="token"></param>
        /// <param name="appkey"></param>
        /// <returns></returns>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // Every entry added here is part of the MD5 input, so any change must be mirrored in
            // GetRequestParams, or the sent parameters and the signed ones will differ.
            PDDDictionary pDDDictionary = new PDDDictionary();
            pDDDictionary.Add("access_token", token);
            pDDDictionary.Add("type", GetApiName());
            pDDDictionary.Add("data_type", "JSON");
            pDDDictionary.Add("client_id", appkey);
            pDDDictionary.Add("timestamp", timeStamp);
            // The int fields are added unconditionally, so an unset OrderStatus, Is_Lucky_Flag or
            // Refund_Status is passed as 0.
            pDDDictionary.Add("order_status", OrderStatus);
            // A Page below 1, such as 0 or -3, becomes 1. The property itself is changed, so the
            // caller sees 1 afterwards.
            if (Page < 1)
            {
                Page = 1;
            }
            // PageSize is kept in 1..100: 0, -5 or 250 all become 100, while 20 stays 20.
            if (PageSize > 100 || PageSize <= 0)
            {
                PageSize = 100;
            }
            pDDDictionary.Add("page", Page);
            pDDDictionary.Add("page_size", PageSize);
            pDDDictionary.Add("is_lucky_flag", Is_Lucky_Flag);
            pDDDictionary.Add("refund_status", Refund_Status);
            // A date is included only when it is set. default(DateTime) formats as 0001-01-01 and
            // is skipped, as is any value not later than what DataConvert.ToDateTime returns for
            // the given 1970 string.
            if (Start_Updated_At.ToString("yyyy-MM-dd") != "0001-01-01" && Start_Updated_At > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                // The value goes out as Unix seconds; for example, a UTC time one day after the
                // epoch gives "86400".
                pDDDictionary.Add("start_updated_at", ConvertDateTimeInt(Start_Updated_At));
            }
            if (End_Updated_At.ToString("yyyy-MM-dd") != "0001-01-01" && End_Updated_At > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                pDDDictionary.Add("end_updated_at", ConvertDateTimeInt(End_Updated_At));
            }
            if (Start_Confirm_At.ToString("yyyy-MM-dd") != "0001-01-01" && Start_Confirm_At > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                pDDDictionary.Add("start_confirm_at", ConvertDateTimeInt(Start_Confirm_At));
            }
            if (End_Confirm_At.ToString("yyyy-MM-dd") != "0001-01-01" && End_Confirm_At > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                pDDDictionary.Add("end_confirm_at", ConvertDateTimeInt(End_Confirm_At));
            }
            return pDDDictionary;
        }

        /// <summary>
        /// 获取请求公共类参数
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <param name="token"></param>
        /// <param name="appkey"></param>
        /// <returns></returns>
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            // Repeats GetBusinessParams entry for entry. By now Page and PageSize are already
            // clamped, so both dictionaries carry the same page values.
            PDDDictionary pDDDictionary = new PDDDictionary();
            pDDDictionary.Add("access_token", token);
            pDDDictionary.Add("type", GetApiName());
            pDDDictionary.Add("data_type", "JSON");
            pDDDictionary.Add("client_id", appkey);
            pDDDictionary.Add("timestamp", timeStamp);
            pDDDictionary.Add("order_status", OrderStatus);
            if (Page < 1)
            {
                Page = 1;
            }
            if (PageSize > 100 || PageSize <= 0)
            {
                PageSize = 100;
            }
            pDDDictionary.Add("page", Page);
            pDDDictionary.Add("page_size", PageSize);
            pDDDictionary.Add("is_lucky_flag", Is_Lucky_Flag);
            pDDDictionary.Add("refund_status", Refund_Status);

            if (Start_Updated_At.ToString("yyyy-MM-dd") != "0001-01-01" && Start_Updated_At > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                pDDDictionary.Add("start_updated_at", ConvertDateTimeInt(Start_Updated_At));
            }
            if (End_Updated_At.ToString("yyyy-MM-dd") != "0001-01-01" && End_Updated_At > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                pDDDictionary.Add("end_updated_at", ConvertDateTimeInt(End_Updated_At));
            }
            if (Start_Confirm_At.ToString("yyyy-MM-dd") != "0001-01-01" && Start_Confirm_At > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                pDDDictionary.Add("start_confirm_at", ConvertDateTimeInt(Start_Confirm_At));
            }
            if (End_Confirm_At.ToString("yyyy-MM-dd") != "0001-01-01" && End_Confirm_At > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                pDDDictionary.Add("end_confirm_at", ConvertDateTimeInt(End_Confirm_At));
            }

            return pDDDictionary;
        }

        /// <summary>
        /// MD5签名
        /// </summary>
        /// <param name="ConvertString">转换的字符串</param>
        /// <returns></returns>
        public string GetMD5(string ConvertString)
        {
            // The input is the secret-wrapped string from GetParameters, and the hash becomes that
            // method's sign entry.
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // UTF-8 bytes are hashed. The output is 32 uppercase hex characters with no dashes.
            string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
            t2 = t2.Replace("-", "");
            return t2;
        }

        /// <summary>
        /// 按Key的ASCII码由小到大顺序排序
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder sb = new System.Text.StringBuilder();

            //排序
            parameters = SortDictionary_Asc(parameters);

            foreach (KeyValuePair<string, string> kv in parameters)
            {
                string key = kv.Key;
                string value = kv.Value;
                // Each kept pair is appended as key then value with no separator, so access_token
                // with value abc adds "access_tokenabc".
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    sb.Append(key + value);
                }
            }
            return sb.ToString();
        }
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // The pairs are copied to a list and sorted by key with String.CompareTo. The same
            // dictionary is then cleared, refilled in that order and returned, so the caller's
            // dictionary is reordered in place.
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(dic);

            list.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                return s1.Key.CompareTo(s2.Key);
            });

            dic.Clear();

            foreach (KeyValuePair<string, string> pair in list)
            {
                dic.Add(pair.Key, pair.Value);
            }
            return dic;
        }

        /// <summary>
        /// 获取时间戳 秒
        /// </summary>
        /// <returns></returns>
        private string GetTimeStamp()
        {
            //获取时间戳 秒
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // Subtraction ignores DateTime.Kind, so the unspecified-kind epoch acts as UTC against
            // UtcNow; Convert.ToInt64 rounds to the nearest second.
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        private string ConvertDateTimeInt(DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            DateTime time2 = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 rounds the double to the nearest whole second, and values exactly
            // halfway go to the even number; 86400.6 seconds becomes "86401".
            return Convert.ToInt64((time.ToUniversalTime() - time2).TotalSeconds).ToString();
        }
    }
}
