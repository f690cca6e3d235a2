/*
 * Builds the signed parameter set for a batch encryption call, whose payload is the DataList items
 * serialized to one JSON string under the data_list key. GetParameters reads that JSON twice: once
 * for the dictionary that is signed and once for the dictionary returned with the sign. DataList
 * must therefore stay the same between the two reads. Signing sorts the non-empty pairs by key,
 * joins each key with its value, wraps the result in the app secret on both sides and takes the
 * uppercase hex MD5.
 */
using Newtonsoft.Json;
using OBLALIA.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OBLALIA.Request
{

    #region 批量加密请求类
    /// <summary>
    /// 批量加密接口请求类
    /// </summary>
    public class PddOpenKmsEncryptBatchRequest : IPDDRequest<PddOpenKmsEncryptBatchResposne>
    {

        /// <summary>
        /// Holds the JSON text. The getter overwrites it whenever DataList is set, so a string
        /// given to the Data_List setter is used only while DataList is null.
        /// </summary>
        private string _data_list = "";

        /// <summary>
        /// 集合（列表数据）
        /// </summary>
        public IList<EecryptData> DataList { get; set; }

        public string Data_List
        {
            // The getter is private, so only this class reads the JSON. An empty list yields "[]",
            // which is kept; a null DataList with nothing set yields "", which PDDDictionary
            // drops, so data_list is then neither signed nor sent.
            private get
            {
                if (DataList != null)
                {
                    // Json.NET writes each item under its JsonProperty names, giving an array such
                    // as [{"data":...,"search":false,"type":...}].
                    _data_list = JsonConvert.SerializeObject(DataList);
                }
                return _data_list;
            }
            set
            {
                _data_list = value;
            }
        }

        /// <summary>
        /// 接口名称
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "pdd.open.kms.encrypt.batch";
        }

        /// <summary>
        /// 请求方式
        /// </summary>
        /// <returns></returns>
        public string GetMethod()
        {
            return "POST";
        }
        /// <summary>
        /// 组装请求参数
        /// </summary>
        /// <param name="appkey">应用key</param>
        /// <param name="appsecret">应用Secret</param>
        /// <param name="token">token</param>
        /// <returns></returns>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime dt_now = DateTime.Now;
            string RequestNewUrl = AppInfo.RequestNewUrl;

            string str = "";

            // Unix seconds, e.g. 1970-01-01 00:01:40 UTC gives "100".
            string str_timeStamp = ConvertDateTimeInt(dt_now);
            IDictionary<string, string> param_business = GetBusinessParams(str_timeStamp, token, appkey);
            // Secret, sorted key-value text, secret: secret S with the pairs b=2 and a=1 would
            // give "Sa1b2S".
            str = appsecret + GetStr(param_business) + appsecret;
            string Sign = GetMD5(str);//加密后的密文

            //组装业务参数
            IDictionary<string, string> param = GetRequestParams(str_timeStamp, token, appkey);
            // The sign is added after hashing, so it is not part of its own input.
            param.Add("sign", Sign);

            return param;
        }

        /// <summary>
        /// 构造请求业务参数
        /// </summary>
        /// <param name="timeStamp">时间戳</param>
        /// <param name="token">token</param>
        /// <param name="appkey">应用key</param>
        /// <returns></returns>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // Reading Data_List here serializes DataList anew. An empty token or appkey is dropped
            // by PDDDictionary.
            return new PDDDictionary
            {
                { "access_token", token},
                { "type", GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey},
                { "timestamp", timeStamp},
                {"data_list",Data_List},
              
            };
        }
        /// <summary>
        /// 构造请求参数
        /// </summary>
        /// <param name="timeStamp">时间戳</param>
        /// <param name="token">token</param>
        /// <param name="appkey">应用key</param>
        /// <returns></returns>
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            // DataList is serialized again here, so the sent JSON equals the signed JSON only if
            // DataList did not change in between.
            return new PDDDictionary
            {
               { "access_token", token},
                { "type", GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey},
                { "timestamp", timeStamp},
                {"data_list",Data_List},
            };
        }

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="ConvertString">原文</param>
        /// <returns></returns>
        public string GetMD5(string ConvertString)
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();

            // The UTF-8 bytes are hashed, so non-ASCII text in data_list gives the same hash on
            // every host.
            byte[] data = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString));
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            for (int i = 0; i < data.Length; i++)
            {
                // x2 writes each byte as two lowercase hex digits, so 16 bytes give 32 characters
                // and byte 10 becomes "0a".
                sb.Append(data[i].ToString("x2"));
            }

            // Uppercasing gives the same form that the BitConverter approach produces in the other
            // request classes.
            return sb.ToString().ToUpper();
        }


        /// <summary>
        /// 参数转换成字符
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            // The passed dictionary is sorted in place, and the loop then reads it in ascending
            // key order.
            parameters = SortDictionary_Asc(parameters);
            foreach (KeyValuePair<string, string> kv in parameters)
            {
                string name = kv.Key;
                string value = kv.Value;
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    query.Append(name + value);

                }
            }

            return query.ToString();
        }
        /// <summary>
        /// 升序
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // The pairs are copied before dic is cleared, then ordered by key with the
            // culture-sensitive String.CompareTo.
            IDictionary<string, string> sortedDictionary = new Dictionary<string, string>(dic);
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(sortedDictionary);
            list.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                return s1.Key.CompareTo(s2.Key);
            }
            );
            // The sorted pairs are re-added to the same instance, which is also what gets
            // returned.
            dic.Clear();
            foreach (KeyValuePair<string, string> kvp in list)
            {
                dic.Add(kvp.Key, kvp.Value);
            }
            return dic;
        }

        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <returns></returns>
        private string GetTimeStamp()
        {
            // Seconds since 1970 UTC, with Convert.ToInt64 rounding the fraction to the nearest
            // second.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }
        /// <summary>
        /// 获取时间戳。时间戳要求为距离 1970年0时0分0秒 的秒数，要求必须是北京时间
        /// </summary>
        /// <returns></returns>
        private string ConvertDateTimeInt(DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // ToUniversalTime removes the host offset from the local DateTime.Now; Convert.ToInt64
            // rounds, so 99.6 seconds gives "100".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
    #endregion
}
