/*
 * Creates the signed parameters for pdd.fds.role.get, which has no business fields of its own:
 * only access_token, type, data_type, client_id and timestamp. GetParameters reads the clock once,
 * sorts the business dictionary by key and concatenates its non-empty key and value pairs. It puts
 * the app secret before and after that text and MD5-hashes the result. The hash goes under "sign"
 * in a second, identically filled dictionary, which is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using OBLALIA;
using OBLALIA.Response.fds;

namespace OBLALIA.Request.fds
{


    /// <summary>
    /// The class has no settable fields, so the sent parameters depend only on the GetParameters
    /// arguments and the current time.
    /// </summary>
    public class FdsRoleGetRequest : IPDDRequest<FdsRoleGetResponse>
    {


        #region IPDDRequest Members

        public string GetApiName()
        {
            return "pdd.fds.role.get";
        }

        public string GetMethod()
        {
            return "POST";
        }
        /// <summary>
        /// appsecret is used for the hash alone; the result carries the five common fields and
        /// sign.
        /// </summary>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime time = DateTime.Now;
            string isRequstNewUrl = AppInfo.RequestNewUrl;
            string paramesBuild = "";
            // Both dictionaries get this one timestamp, keeping the signed and sent values equal.
            string timeStamp = ConvertDateTimeInt(time); ;
            IDictionary<string, string> businessParams = GetBusinessParams(timeStamp, token, appkey);
            // For example, access_token=t, client_id=k1, data_type=JSON, timestamp=1700000000,
            // type=pdd.fds.role.get and secret s join as
            // saccess_tokentclient_idk1data_typeJSONtimestamp1700000000typepdd.fds.role.gets.
            paramesBuild = appsecret + GetStr(businessParams) + appsecret;
            string signsTemp = GetMD5(paramesBuild);
            // A new dictionary is needed because sorting rewrote the business dictionary in place.
            IDictionary<string, string> requestParams = GetRequestParams(timeStamp, token, appkey);
            requestParams.Add("sign", signsTemp);
            return requestParams;
        }

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            IDictionary<string, string> dic = new PDDDictionary
            {
                {"access_token",token},
                {"type",GetApiName()},
                {"data_type","JSON"},
                {"client_id",appkey},
                {"timestamp",timeStamp},
            };
            return dic;
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            // This list must stay identical to GetBusinessParams.
            IDictionary<string, string> dic = new PDDDictionary
            {
                {"access_token",token},
                {"type",GetApiName()},
                {"data_type","JSON"},
                {"client_id",appkey},
                {"timestamp",timeStamp},
            };
            return dic;

        }

        /// <summary>
        /// Hashes UTF-8 bytes. The result is 32 uppercase hex characters.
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
            parameters = SortDictionary_Asc(parameters);
            foreach (KeyValuePair<string, string> item in parameters)
            {
                string Key = item.Key;
                string strValue = item.Value;
                // An empty token or app key drops that pair out of the signed string.
                if (!String.IsNullOrEmpty(Key) && !String.IsNullOrEmpty(strValue))
                {

                    keyValuePairs.Append(Key + strValue);
                }
            }
            return keyValuePairs.ToString();
        }

        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // The entries are copied before Clear and sorted with culture-sensitive CompareTo; the
            // sorted order holds if the dictionary enumerates in the order of re-adding.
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

        private string ConvertDateTimeInt(System.DateTime time)
        {
            DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The local time is converted to UTC and measured from the UTC epoch in seconds, with
            // Convert.ToInt64 rounding to the nearest second, e.g. 1700000000.5 becomes
            // "1700000000" because ties go to even.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
        #endregion
    }
}
