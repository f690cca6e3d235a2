/*
 * Builds the signed parameter set for pdd.mall.info.get, which takes no fields beyond the common
 * ones. GetParameters converts the local time to Unix seconds, then fills access token, API name,
 * JSON data type, client id and timestamp. That set is sorted by key, concatenated, wrapped in the
 * app secret and MD5-hashed. A second, identical set receives the hash as "sign" and is returned
 * as is.
 */
using OBLALIA.Response;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Text;

namespace OBLALIA.Request
{   
    #region 查询商家备案基础信息
    public class MallInfoGetRequest : IPDDRequest<MallInfoGetResponse>
    {
        
        public string GetApiName()
        {
            return "pdd.mall.info.get";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime systime = DateTime.Now;
            string url = AppInfo.RequestNewUrl;
            string sign = "";
            //验签
            //计算业务参数
            string timestamp = ConvertDateTimeInt(systime);
            // This instance is reordered in place by GetStr and used only to compute the sign.
            IDictionary<string, string> jbusinessParams = GetBusinessParams(timestamp, token, appkey);
            // E.g. secret S and pairs client_idK, typeT produce "Sclient_idKtypeTS".
            sign = appsecret + GetStr(jbusinessParams) + appsecret;
            string sign2 = GetMD5(sign);
            // Same entries as the signed set; the two must stay identical so the sign matches what
            // is sent.
            IDictionary<string, string> aparameters1 = GetRequestParams(timestamp, token, appkey);
            // Appended after hashing, so the sign is not part of its own input.
            aparameters1.Add("sign", sign2);
            return aparameters1;
        }

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            IDictionary<string, string> parameters1 = new PDDDictionary
            {
                { "access_token",token},
                { "type", GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey },
				{ "timestamp", timeStamp }
            };
            return parameters1;
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            IDictionary<string, string> parameters1 = new PDDDictionary
            {
                { "access_token",token},
                { "type", GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey },
				{ "timestamp", timeStamp }
            };
            return parameters1;
        }
        public string GetMD5(string ConvertString)
        {
            var md5 = new MD5CryptoServiceProvider();
            //32位加密
            string str_md5_out = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString)));
            // Removing the dashes leaves 32 uppercase hex characters for the 16-byte hash.
            str_md5_out = str_md5_out.Replace("-", "");
            return str_md5_out;
        }
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            // The same dictionary comes back, now rebuilt in ascending key order.
            parameters = SortDictionary_Asc(parameters);
            foreach (var item in parameters)
            {
                string key = item.Key;
                string value = item.Value;
                // Entries with null or empty key or value add nothing; an empty token drops
                // "access_token" from the signed string.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    // No separators, so "data_type" and "JSON" become "data_typeJSON".
                    query.Append(key + value);
                }
            }
            return query.ToString();
        }
        /// <summary>
        /// Sorts by copying to a list, clearing the dictionary and re-adding in key order, so the
        /// caller's instance is changed.
        /// </summary>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            List<KeyValuePair<string, string>> listdic = new List<KeyValuePair<string, string>>(dic);
            listdic.Sort((KeyValuePair<string, string> s1, KeyValuePair<string, string> s2) =>
            {
                // Keys compare with culture rules, not ordinally.
                return s1.Key.CompareTo(s2.Key);
            });
            dic.Clear();
            foreach (var item in listdic)
            {
                dic.Add(item.Key, item.Value);
            }
            return dic;
        }
        private string GetTimeStamp()
        {
            // The epoch's Kind is ignored in subtraction, so this gives whole Unix seconds from
            // UtcNow.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }
        private string ConvertDateTimeInt(System.DateTime time)
        {
            // The epoch and the given time are both taken as UTC, so the difference is Unix
            // seconds.
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            // Fractional seconds round to the nearest whole value, ties to even, rather than being
            // cut off.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
    #endregion
}
