/*
 * Builds the signed parameters for pdd.fds.waybill.cancel, sending one business value,
 * pdd_fds_waybill_cancel_request, next to the token, app key, type, data type and timestamp.
 * GetParameters stamps one second and fills the business dictionary, which is sorted by key. The
 * non-empty pairs of that dictionary are concatenated and MD5-hashed with the app secret on both
 * sides. The hash is then added as "sign" to a second dictionary built with the same entries.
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
    /// FdsWaybillCancelRequest Data Structure.
    /// </summary>


    public class FdsWaybillCancelRequest : IPDDRequest<FdsWaybillCancelResponse>
    {
        /// <summary>
        /// The value is sent and signed as one string under a key of the same name; the code does
        /// not inspect or build its contents.
        /// </summary>
        public string pdd_fds_waybill_cancel_request { get; set; }

        #region IPDDRequest Members

        public string GetApiName()
        {
            return "pdd.fds.waybill.cancel";
        }

        public string GetMethod()
        {
            return "POST";
        }
        /// <summary>
        /// The result holds the request fields plus sign; appsecret is only mixed into the hash.
        /// </summary>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime time = DateTime.Now;
            string isRequstNewUrl = AppInfo.RequestNewUrl;
            string paramesBuild = "";
            // The same timestamp goes into both dictionaries so the signature covers the value
            // actually sent.
            string timeStamp = ConvertDateTimeInt(time); ;
            IDictionary<string, string> businessParams = GetBusinessParams(timeStamp, token, appkey);
            // For instance, client_id=k1 and pdd_fds_waybill_cancel_request=abc with secret s give
            // sclient_idk1pdd_fds_waybill_cancel_requestabcs.
            paramesBuild = appsecret + GetStr(businessParams) + appsecret;
            string signsTemp = GetMD5(paramesBuild);
            // It is rebuilt because the business dictionary was cleared and refilled when it was
            // sorted.
            IDictionary<string, string> requestParams = GetRequestParams(timeStamp, token, appkey);
            // Sign is added after hashing and so is excluded from its own input.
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
                {"pdd_fds_waybill_cancel_request",pdd_fds_waybill_cancel_request},
            };
            return dic;
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            // The keys must match GetBusinessParams exactly for the sign to verify.
            IDictionary<string, string> dic = new PDDDictionary
            {
                {"access_token",token},
                {"type",GetApiName()},
                {"data_type","JSON"},
                {"client_id",appkey},
                {"timestamp",timeStamp},
                {"pdd_fds_waybill_cancel_request",pdd_fds_waybill_cancel_request},
            };
            return dic;

        }

        /// <summary>
        /// Hashes UTF-8 bytes. The result is uppercase hex without dashes.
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
            // The caller's dictionary is reordered in place here.
            parameters = SortDictionary_Asc(parameters);
            foreach (KeyValuePair<string, string> item in parameters)
            {
                string Key = item.Key;
                string strValue = item.Value;
                // If the cancel value is null or empty, that key is left out of the signed text.
                if (!String.IsNullOrEmpty(Key) && !String.IsNullOrEmpty(strValue))
                {

                    keyValuePairs.Append(Key + strValue);
                }
            }
            return keyValuePairs.ToString();
        }

        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // The entries are saved to a list before clearing and sorted with culture-sensitive
            // CompareTo; the joined order follows the dictionary's enumeration after re-adding.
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

        /// <summary>
        /// Unix seconds from the given time converted to UTC against the UTC epoch, rounded to whole seconds.
        /// </summary>
        private string ConvertDateTimeInt(System.DateTime time)
        {
            DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // DateTime.Now is local, and ToUniversalTime shifts it by the machine's offset before
            // the epoch is subtracted.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
        #endregion
    }
}
