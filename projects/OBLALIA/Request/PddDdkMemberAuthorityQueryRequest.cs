/*
 * Builds the signed POST parameters for pdd.ddk.oauth.member.authority.query, sending a promotion
 * position id (pid) and a custom_parameters string. GetParameters takes the current time as Unix
 * seconds and fills two identical dictionaries, one used only for signing and one to send. It adds
 * the uppercase MD5 of the secret, the sorted key and value text and the secret again as "sign" to
 * the sent dictionary.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using OBLALIA.Response;
using RenrafenCommonUtil;
using CommonUtil;

namespace OBLALIA.Request
{
    /// <summary>
    /// 获取多多进宝权限状态接口(pdd.ddk.oauth.member.authority.query)
    /// </summary>
    public class PddDdkMemberAuthorityQueryRequest : IPDDRequest<PddDdkMemberAuthorityQueryResponse>
    {
        /// <summary>
        /// 商品推广位id
        /// </summary>
        public string pid { get; set; }
        /// <summary>
        /// 自定义参数，为链接打标，限长512字节，格式：{"uid":"xxx","sid":"xxx"}，其中uid为用户唯一标识，sid为pdd店铺唯一标识
        /// </summary>
        public string custom_parameters { get; set; }

        public string GetApiName()
        {
            return "pdd.ddk.oauth.member.authority.query";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime now = DateTime.Now;
            string isNewURL = AppInfo.RequestNewUrl;
            string sign = "";
            string timestamp = ConvertDateTimeInt(now);
            // Separate dictionaries are needed: GetStr sorts the signing copy in place, while the
            // sent copy later receives "sign", which is not part of the signed text.
            IDictionary<string, string> signdic = GetBusinessParams(timestamp, token, appkey);
            // Keys sort as access_token, client_id, custom_parameters, data_type, pid, timestamp,
            // type, each followed by its value; a pair with a null or empty value adds nothing to
            // the text.
            sign = appsecret + GetStr(signdic) + appsecret;
            string signmd5 = GetMD5(sign);
            IDictionary<string, string> dic = GetRequestParams(timestamp, token, appkey);
            dic.Add("sign", signmd5);
            return dic;
        }
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // The key list here and in GetRequestParams must stay the same, or the signature would
            // not describe the parameters sent.
            return new PDDDictionary()
            {
                {"access_token", token},{"type", GetApiName()},
                {"data_type",  "JSON"},
                {"client_id", appkey},
                {"timestamp", timeStamp},
                {"pid", pid},
                {"custom_parameters", custom_parameters}
            };
        }
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            return new PDDDictionary()
            {
                {"access_token", token},{"type", GetApiName()},
                {"data_type",  "JSON"},
                {"client_id", appkey},
                {"timestamp", timeStamp},
                {"pid", pid},
                {"custom_parameters", custom_parameters}
            };
        }

        public string GetMD5(string ConvertString)
        {
            var md5 = new MD5CryptoServiceProvider();
            // Hashes the UTF-8 bytes; BitConverter joins uppercase byte pairs with dashes, which
            // are stripped to leave 32 hex digits.
            string t2 = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString)));
            t2 = t2.Replace("-", "");
            return t2;
        }
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            // SortDictionary_Asc reorders the dictionary it is given rather than a copy, and
            // returns that same object.
            parameters = SortDictionary_Asc(parameters);

            foreach (var item in parameters)
            {
                string key = item.Key;
                string value = item.Value;
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    query.Append(key + value);
                }
            }
            return query.ToString();
        }
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // The list copy is what gets sorted, since the dictionary itself is cleared and then
            // refilled from it in ascending key order.
            List<KeyValuePair<string, string>> myList = new List<KeyValuePair<string, string>>(dic);
            myList.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                return s1.Key.CompareTo(s2.Key);
            }
            );

            dic.Clear();

            foreach (KeyValuePair<string, string> map in myList)
            {
                dic.Add(map.Key, map.Value);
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
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Counts seconds from the Unix epoch after converting to UTC, rounding to the nearest
            // second; e.g. 1970-01-01 00:00:59.6 UTC gives "60".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
