using System.Collections.Generic;
using System;
using System.Text;
using Renrafen.CommonUtil;

namespace OBLALIA.Request
{
    /// <summary>
    /// 退款列表查询（增量）
    /// </summary>
    public class RefundListIncrementGetRequest : IPDDRequest<Response.RefundListIncrementGetResponse>
    {
        /// <summary>
        /// 售后状态   售后状态（1- 待商家处理，2- 退货中，3- 待平台处理，4- 处理完成，5- 售后取消）注意，若不传此参数，默认查询所有售后工单。
        /// </summary>
        public int AfterSalesStatus { get; set; }

        /// <summary>
        /// 售后类型 售后类型 （0 - 全部售后类型，1 - 退货退款，2 - 仅退款，3 - 补寄，4 - 维修），注意，若不传此参数，默认查询所有类型离售后订单。
        /// </summary>
        public int AfterSalesType { get; set; }

        /// <summary>
        /// 更新起始时间
        /// </summary>
        public DateTime StartUpdatedAt { get; set; }

        /// <summary>
        /// 更新结束时间
        /// </summary>
        public DateTime EndUpdatedAt { get; set; }

        /// <summary>
        /// 页数
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// 每页个数
        /// </summary>
        public int PageSize { get; set; }

        public string GetApiName()
        {
            return "pdd.refund.list.increment.get";
        }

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
            // Not used below. The request URL is resolved elsewhere, and this read has no effect
            // on the returned parameters.
            string appUrl = AppInfo.RequestNewUrl;
            string apiString = "";
            // Unix seconds of now (see ConvertDateTimeInt), as a decimal
            // string. This value is computed once and passed to both dictionaries, so the signed
            // timestamp and the sent timestamp always match.
            string timestamp = ConvertDateTimeInt(data);
            //按key的Ascill码从小到大排序（字典排序）组合成一个字符串
            IDictionary<string, string> dic = GetBusinessParams(timestamp, token, appkey);
            // The signed string is the secret, then every sorted non-empty key and value joined
            // with no separators, then the secret again. For example, with secret S and params
            // {b:"2", a:"1"}, the result is "Sa1b2S".
            apiString = appsecret + GetStr(dic) + appsecret;

            //获取签名
            string sign = GetMD5(apiString);
            // The sent parameters are rebuilt separately from the signed ones. The two builders
            // must add the same keys and values, or the server-side signature check fails.
            IDictionary<string, string> dicp = GetRequestParams(timestamp, token, appkey);
            // "sign" is added only after signing, so it never takes part in its own hash.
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
            // PDDDictionary.Add receives ints and DateTimes-as-strings here. The dictionary takes
            // non-string values, and its string conversion decides what gets signed.
            PDDDictionary pDDDictionary = new PDDDictionary();
            pDDDictionary.Add("access_token", token);
            pDDDictionary.Add("type", GetApiName());
            pDDDictionary.Add("data_type", "JSON");
            pDDDictionary.Add("client_id", appkey);
            pDDDictionary.Add("timestamp", timeStamp);
            pDDDictionary.Add("after_sales_status", AfterSalesStatus);
            pDDDictionary.Add("after_sales_type", AfterSalesType);
            // A default DateTime (0001-01-01) or any time at or before the local epoch is treated
            // as unset, and the key is left out. A negative Unix time is never sent.
            if (StartUpdatedAt.ToString("yyyy-MM-dd") != "0001-01-01" && StartUpdatedAt > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                pDDDictionary.Add("start_updated_at", ConvertDateTimeInt(StartUpdatedAt));
            }
            if (EndUpdatedAt.ToString("yyyy-MM-dd") != "0001-01-01" && EndUpdatedAt > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                pDDDictionary.Add("end_updated_at", ConvertDateTimeInt(EndUpdatedAt));
            }
            // Page and PageSize are sent as given. A zero value goes out unchanged, with no
            // clamping (unlike the order request).
            pDDDictionary.Add("page", Page);
            pDDDictionary.Add("page_size", PageSize);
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
            // This must stay key-for-key identical to GetBusinessParams, including the conditional
            // date keys.
            PDDDictionary pDDDictionary = new PDDDictionary();
            pDDDictionary.Add("access_token", token);
            pDDDictionary.Add("type", GetApiName());
            pDDDictionary.Add("data_type", "JSON");
            pDDDictionary.Add("client_id", appkey);
            pDDDictionary.Add("timestamp", timeStamp);
            pDDDictionary.Add("after_sales_status", AfterSalesStatus);
            pDDDictionary.Add("after_sales_type", AfterSalesType);
            if (StartUpdatedAt.ToString("yyyy-MM-dd") != "0001-01-01" && StartUpdatedAt > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                pDDDictionary.Add("start_updated_at", ConvertDateTimeInt(StartUpdatedAt));
            }
            if (EndUpdatedAt.ToString("yyyy-MM-dd") != "0001-01-01" && EndUpdatedAt > DataConvert.ToDateTime("1970-01-01 08:00:00"))
            {
                pDDDictionary.Add("end_updated_at", ConvertDateTimeInt(EndUpdatedAt));
            }
            pDDDictionary.Add("page", Page);
            pDDDictionary.Add("page_size", PageSize);

            return pDDDictionary;
        }

        /// <summary>
        /// MD5签名
        /// </summary>
        /// <param name="ConvertString">转换的字符串</param>
        /// <returns></returns>
        public string GetMD5(string ConvertString)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // UTF-8 bytes are hashed, so non-ASCII values such as Chinese text hash the same on
            // every machine. The output is uppercase hex with no dashes, 32 characters long.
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

            // Keys or values that are null or empty are skipped. They add nothing to the signature
            // string, but they still appear in the sent dictionary.
            foreach (KeyValuePair<string, string> kv in parameters)
            {
                string key = kv.Key;
                string value = kv.Value;
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    sb.Append(key + value);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// The dictionary is sorted in place. It is cleared and refilled, so the caller's instance
        /// is changed and returned. The order only holds if the dictionary type keeps insertion
        /// order.
        /// </summary>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(dic);

            list.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                // string.CompareTo uses culture-sensitive comparison, not ordinal comparison. For
                // ASCII keys made of lowercase letters and underscores, this ordering is relied on
                // to match the byte order the server expects.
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
            // Unused. This is a true UTC Unix time, as ConvertDateTimeInt gives.
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        private string ConvertDateTimeInt(DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            DateTime time2 = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return Convert.ToInt64((time.ToUniversalTime() - time2).TotalSeconds).ToString();
        }


    }
}
