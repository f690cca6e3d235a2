/*
 * Builds the signed parameter dictionary for pdd.waybill.update, which sends back a waybill print
 * update carried as one string in Param_waybill_cloud_print_update_request. GetParameters takes
 * the time in Unix seconds, puts the common keys and that string into a dictionary, and has GetStr
 * sort and join the pairs. The app secret is added at both ends and GetMD5 gives the upper-case
 * hex hash, which goes under sign in a second dictionary holding the same entries.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using System.Text;
using OBLALIA.Response;
using RenrafenCommonUtil;
using OBLALIA.Response.dzmd;
using System.Security.Cryptography;

namespace OBLALIA.Request.dzmd
{
    /// <summary>
    /// 更新打印状态API
    /// </summary>
    public class PddWaybillUpdateRequest : IPDDRequest<PddWaybillUpdateResponse>
    {
        /// <summary>
        /// 回传面单参数
        /// </summary>
        public string Param_waybill_cloud_print_update_request { get; set; }


        /// <summary>
        /// API接口名称
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            // Sent as the type entry, so it is part of the signed text.
            return "pdd.waybill.update";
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
        /// 获取请求参数字典
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            // DateTime.Now is local; ConvertDateTimeInt converts it to UTC, so the timestamp does
            // not depend on the host's time zone.
            DateTime now = DateTime.Now;
            string newUrl = AppInfo.RequestNewUrl;
            string sBefore = "";
            string timestamp = ConvertDateTimeInt(now);
            // This copy exists only for signing; GetStr reorders it in place.
            IDictionary<string, string> parameters = GetBusinessParams(timestamp, token, appkey);

            // The update string is appended verbatim, so every character of it, whitespace
            // included, is covered by the hash.
            sBefore = appsecret + GetStr(parameters) + appsecret;//获取加签后的字符串.
            string sbFormToken = GetMD5(sBefore);//MD5加密.

            // Made after hashing, so the sign entry is not hashed; it carries the same timestamp
            // as the signed dictionary.
            IDictionary<string, string> RequestParams = GetRequestParams(timestamp, token, appkey);
            RequestParams.Add("sign", sbFormToken);
            return RequestParams;
        }

        /// <summary>
        /// 业务参数 名键对
        /// </summary>
        /// <returns></returns>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // If the update string is null or empty, GetStr leaves it out and only the common keys
            // are signed.
            return new PDDDictionary
            {
                { "access_token", token},
                { "type", this.GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey},
                { "timestamp", timeStamp},

                { "param_waybill_cloud_print_update_request", this.Param_waybill_cloud_print_update_request },
            };
        }

        /// <summary>
        /// 请求参数 名键对 带JSON
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            // Must repeat GetBusinessParams exactly; an entry only here would reach the request
            // without being signed.
            return new PDDDictionary
            {
                { "access_token", token},
                { "type", this.GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey},
                { "timestamp", timeStamp},

                { "param_waybill_cloud_print_update_request", this.Param_waybill_cloud_print_update_request },
            };
        }

        ///<summary>
        /// MD5签名
        /// </summary>
        /// <param name="ConvertString"></param>
        /// <returns></returns>
        public String GetMD5(String ConvertString)
        {
            MD5 md5 = MD5.Create();//实例化一个md5对像
                                   // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
            byte[] encryptdata = md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString));
            //将字符串连接到一起  
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < encryptdata.Length; i++)
            {
                // x2 gives two lower-case hex digits per byte with zero padding, e.g. 0x0A as
                // "0a".
                stringBuilder.Append(encryptdata[i].ToString("x2"));
            }
            // ToUpper changes only the letters a–f, so "0aff…" becomes "0AFF…", 32 characters
            // long.
            return stringBuilder.ToString().ToUpper();
        }

        /// <summary>
        /// 拼接Str
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private String GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder batchResult = new StringBuilder();
            // SortDictionary_Asc clears and refills the dictionary passed in, so the caller's
            // object is reordered too.
            parameters = this.SortDictionary_Asc(parameters);
            foreach (KeyValuePair<string, string> kvp in parameters)
            {
                String key = kvp.Key;
                String value = kvp.Value;
                // Null or empty values are dropped together with their key, so an unset update
                // string contributes nothing.
                if (!(String.IsNullOrEmpty(key)) && !(String.IsNullOrEmpty(value)))
                {
                    // Key and value are joined with no separator, e.g. data_type and JSON give
                    // "data_typeJSON".
                    batchResult.Append(String.Format("{0}{1}", key, value));
                }
            }
            return batchResult.ToString();
        }

        /// <summary>
        /// 排序List集合 升序
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // The list copy lets the dictionary be emptied and refilled in key order without risk
            // of duplicate keys.
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(dic);
            //List转回字典
            list.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
                        {
                            // String CompareTo follows the current culture rather than ordinal
                            // order.
                            return s1.Key.CompareTo(s2.Key);
                        });
            dic.Clear();
            foreach (KeyValuePair<string, string> kp in list)
            {
                // GetStr enumerates the pairs in this re-added order.
                dic.Add(kp.Key, kp.Value);
            }
            return dic;
        }


        /// <summary>
        /// 获取秒级时间戳
        /// </summary>
        /// <returns></returns>
        private string GetTimeStamp()
        {
            // Convert.ToInt64 rounds to the nearest second, ties to even, instead of truncating.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

        /// <summary>
        /// 返回秒级时间戳
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        private string ConvertDateTimeInt(System.DateTime time)
        {
            // The given time is converted to UTC and measured from the UTC epoch, so the
            // current daylight saving offset is applied to it alone.
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // TotalSeconds is rounded, not cut: 1000.6 gives "1001" and 1000.5 gives "1000".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();//相差秒数
        }
    }
}
