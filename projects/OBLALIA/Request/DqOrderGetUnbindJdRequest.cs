/*
 * Builds the signed, AES-encrypted request for the dq.order.get.unbind call. GetParameters takes
 * the current time as Unix seconds and fills the common parameters: token, API name, JSON data
 * type, app key and timestamp. It sorts them, joins each key and value, wraps the result in the
 * app secret and hashes it with MD5. The sign then goes into a second dictionary with the same
 * entries. That dictionary is serialized to JSON and encrypted with AesKey, and only the cipher
 * text and DqId are returned to the caller.
 */
using OBLALIA.Response;
using OBLALIA.Util;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Text;

namespace OBLALIA.Request
{   
    public class DqOrderGetUnbindJdRequest : IPDDRequest<DqOrderGetUnbindResponse>
    {

        /// <summary>
        /// Returned next to the encrypted payload as dq_id, so it is readable without AesKey and is
        /// not covered by the sign.
        /// </summary>
        public string DqId { get; set; }

        /// <summary>
        /// Read only when GetParameters encrypts the serialized parameters; the same key must be
        /// used to read the payload back.
        /// </summary>
        public string AesKey { get; set; }

        public string GetApiName()
        {
            return "dq.order.get.unbind";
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
            // The dictionary the sign is computed from; GetStr reorders this instance in place.
            IDictionary<string, string> jbusinessParams = GetBusinessParams(timestamp, token, appkey);
            // The secret goes on both ends of the joined pairs, e.g. secret S and pairs a=1, b=2
            // give "Sa1b2S".
            sign = appsecret + GetStr(jbusinessParams) + appsecret;
            string sign2 = GetMD5(sign);
            // A separate dictionary with the same entries carries the sign, so what is sent
            // matches what was signed; a parameter added to one builder must also be added to the
            // other.
            IDictionary<string, string> aparameters1 = GetRequestParams(timestamp, token, appkey);
            // Added only after hashing, so the sign is never part of its own input.
            aparameters1.Add("sign", sign2);

            string temp_json1 = JsonConvert.SerializeObject(aparameters1);
            IDictionary<string, string> hparameters = new Dictionary<string, string>();
            // Every signed parameter, and the sign itself, travels only inside this cipher text.
            temp_json1 = AesEncodeUtil.Encrypt(temp_json1, AesKey);
            hparameters.Add("data", temp_json1);
            hparameters.Add("dq_id", DqId);
            return hparameters;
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
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] s = md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString));
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                // X2 writes each of the 16 hash bytes as two uppercase hex digits, giving a
                // 32-character sign; the byte 0x0A becomes "0A".
                sb.Append(s[i].ToString("X2"));
            }
            return sb.ToString();
        }

        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            // SortDictionary_Asc changes the dictionary it is given, so the caller's dictionary
            // ends up in key order too.
            parameters = SortDictionary_Asc(parameters);
            foreach (var item in parameters)
            {
                string key = item.Key;
                string value = item.Value;
                // Pairs with a null or empty value are left out of the signed string, so an empty
                // token adds neither its key nor a value.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    // Key and value are joined with no separator, e.g. data_type and JSON become
                    // "data_typeJSON".
                    query.Append(key + value);
                }
            }
            return query.ToString();
        }
        /// <summary>
        /// Copies the entries to a list, sorts them by key, then clears the same dictionary and
        /// adds them back in that order. It returns that same instance rather than a new
        /// dictionary.
        /// </summary>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            List<KeyValuePair<string, string>> listdic = new List<KeyValuePair<string, string>>(dic);
            listdic.Sort((KeyValuePair<string, string> s1, KeyValuePair<string, string> s2) =>
            {
                // string.CompareTo compares by the current culture, not ordinally, so key order
                // follows culture rules.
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
            // UtcNow and the 1970 epoch are subtracted as plain ticks, so the difference is Unix
            // time even though the epoch has no UTC kind.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }
        private string ConvertDateTimeInt(System.DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 rounds the fractional seconds to the nearest whole number, with ties
            // going to the even value, e.g. 1700000000.6 becomes 1700000001.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }

     
    }
}
