/*
 * Prepares the signed parameters for pdd.pmc.user.permit, whose only business field is topics,
 * next to the access token, app key, type, data type and timestamp. GetParameters fixes one
 * timestamp and builds the business dictionary. That dictionary is sorted by key, its non-empty
 * keys and values are joined, and the result is MD5-hashed between two copies of the app secret. A
 * second dictionary with the same entries is returned with the hash added under "sign". Both
 * builders have to stay identical for the signature to match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using OBLALIA;
using OBLALIA.Response;

namespace OBLALIA.Request
{
    /// <summary>
    /// PmcUserPermitRequest Data Structure.
    /// </summary>
    public class PddPmcUserPermitRequest : IPDDRequest<PddPmcUserPermitResponse>
    {

        /// <summary>
        /// <para>订阅主题：1.staff_login: 用户登陆事件   2.staff_logout: 用户退出登录事件    3.open_app:应用打开事件    4.close_app:应用关闭事件    5.pdd_db_fat_meta:拼多多Facebook Advanced Tracing数据埋点</para>
        /// </summary>
        public string Topics { get; set; }

        #region IPDDRequest Members

        public string GetApiName()
        {
            return "pdd.pmc.user.permit";
        }

        public string GetMethod()
        {
            return "POST";
        }
        /// <summary>
        /// The signature is computed over the same values that are returned; appsecret is consumed
        /// by the hash and is not sent.
        /// </summary>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime time = DateTime.Now;
            string isRequstNewUrl = AppInfo.RequestNewUrl;
            string paramesBuild = "";
            // A single timestamp is used for both dictionaries; two separate clock reads could
            // differ by a second and break the sign.
            string timeStamp = ConvertDateTimeInt(time); ;
            IDictionary<string, string> businessParams = GetBusinessParams(timeStamp, token, appkey);
            // With access_token=t and topics=open_app as the only values and secret s, the hashed
            // string is saccess_tokenttopicsopen_apps.
            paramesBuild = appsecret + GetStr(businessParams) + appsecret;
            string signsTemp = GetMD5(paramesBuild);
            // It is built afresh because the business dictionary was emptied and refilled during
            // sorting.
            IDictionary<string, string> requestParams = GetRequestParams(timeStamp, token, appkey);
            // Sign is appended only after hashing, so it never feeds into itself.
            requestParams.Add("sign", signsTemp);
            return requestParams;
        }

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // The order written here is irrelevant to signing, since GetStr sorts by key.
            IDictionary<string, string> dic = new PDDDictionary
            {
                {"access_token",token},
                {"type",GetApiName()},
                {"data_type","JSON"},
                {"client_id",appkey},
                {"timestamp",timeStamp},
                {"topics",Topics},
            };
            return dic;
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            // This list must mirror GetBusinessParams, or the sent fields and the signed fields
            // diverge.
            IDictionary<string, string> dic = new PDDDictionary
            {
                {"access_token",token},
                {"type",GetApiName()},
                {"data_type","JSON"},
                {"client_id",appkey},
                {"timestamp",timeStamp},
                {"topics",Topics},
            };
            return dic;

        }

        /// <summary>
        /// Hashes UTF-8 bytes, so non-ASCII values hash the same on every machine. BitConverter
        /// gives "AB-CD-…" in uppercase, and the dashes are removed to give 32 hex characters.
        /// </summary>
        public string GetMD5(string ConvertString)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
            t2 = t2.Replace("-", "");
            return t2;
        }

        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder keyValuePairs = new StringBuilder();
            // This call also reorders the caller's dictionary, because the same object is cleared
            // and refilled.
            parameters = SortDictionary_Asc(parameters);
            foreach (KeyValuePair<string, string> item in parameters)
            {
                string Key = item.Key;
                string strValue = item.Value;
                // If Topics is null or empty, "topics" is missing from the signed string but still
                // sits in the request dictionary.
                if (!String.IsNullOrEmpty(Key) && !String.IsNullOrEmpty(strValue))
                {

                    keyValuePairs.Append(Key + strValue);
                }
            }
            return keyValuePairs.ToString();
        }

        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // The entries are copied to a list before the dictionary is cleared. The sort uses
            // culture-sensitive CompareTo, and the concatenated order depends on the dictionary
            // yielding entries in the order they were added back.
            List<KeyValuePair<string, string>> entryList = new List<KeyValuePair<string, string>>(dic);
            entryList.Sort(delegate(KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                return s1.Key.CompareTo(s2.Key);
            });
            dic.Clear();
            foreach (KeyValuePair<string, string> item in entryList)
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

        /// <summary>
        /// The time in UTC minus the UTC epoch gives Unix seconds, rounded to whole seconds.
        /// </summary>
        private string ConvertDateTimeInt(System.DateTime time)
        {
            DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // DateTime.Now is local time, so ToUniversalTime is what makes the count match the UTC
            // epoch.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
        #endregion
    }
}
