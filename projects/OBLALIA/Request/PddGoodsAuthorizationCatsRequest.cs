/*
 * Builds the signed POST parameters for pdd.goods.authorization.cats, which takes one parent
 * category id. GetParameters stamps the current time in Unix seconds and builds a business
 * dictionary. It sorts that dictionary, joins its non-empty key/value pairs, surrounds the result
 * with the app secret and takes the MD5 hex as "sign". An identical request dictionary is then
 * built with the same timestamp and the sign appended, and that dictionary is returned to the
 * caller.
 */
using Newtonsoft.Json;
using OBLALIA.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace OBLALIA.Request
{
    public class PddGoodsAuthorizationCatsRequest : IPDDRequest<PddGoodsAuthorizationCatsResponse>
    {
        public long ParentCatId { get; set; }

        public string GetApiName()
        {
            return "pdd.goods.authorization.cats";
        }
        public string GetMethod()
        {
            return "POST";
        }
        /// <summary>
        /// token becomes access_token in both dictionaries. When it is null or empty, GetStr skips
        /// it, so the sign is computed without it.
        /// </summary>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime now = DateTime.Now;
            _ = AppInfo.RequestNewUrl;
            string signSource = "";
            string timeStamp = ConvertDateTimeInt(now);
            IDictionary<string, string> businessParams = GetBusinessParams(timeStamp, token, appkey);
            signSource = appsecret + GetStr(businessParams) + appsecret;
            string sign = GetMD5(signSource);
            // The sent fields are rebuilt rather than reused because SortDictionary_Asc rewrote
            // the business dictionary in place. Both builders must stay in step: a field added to
            // one and not the other makes the sign cover different data than is sent.
            IDictionary<string, string> requestParams = GetRequestParams(timeStamp, token, appkey);
            requestParams.Add("sign", sign);
            return requestParams;
        }
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            PDDDictionary pDDDictionary = new PDDDictionary();
            pDDDictionary.Add("access_token", token);
            pDDDictionary.Add("type", GetApiName());
            pDDDictionary.Add("data_type", "JSON");
            pDDDictionary.Add("client_id", appkey);
            pDDDictionary.Add("timestamp", timeStamp);
            pDDDictionary.Add("parent_cat_id", ParentCatId);
            return pDDDictionary;
        }
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            PDDDictionary pDDDictionary = new PDDDictionary();
            pDDDictionary.Add("access_token", token);
            pDDDictionary.Add("type", GetApiName());
            pDDDictionary.Add("data_type", "JSON");
            pDDDictionary.Add("client_id", appkey);
            pDDDictionary.Add("timestamp", timeStamp);
            pDDDictionary.Add("parent_cat_id", ParentCatId);
            return pDDDictionary;
        }

        /// <summary>
        /// BitConverter.ToString yields uppercase hex pairs joined by hyphens, e.g. "0A-1B-...".
        /// Removing the hyphens leaves 32 uppercase hex characters.
        /// </summary>
        public string GetMD5(string ConvertString)
        {
            MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();
            // UTF-8 bytes are hashed, so non-ASCII values hash the same on every host.
            string md5Hex = BitConverter.ToString(md5Provider.ComputeHash(Encoding.UTF8.GetBytes(ConvertString)));
            md5Hex = md5Hex.Replace("-", "");
            return md5Hex;
        }

        /// <summary>
        /// Keys and values are appended with no separator, e.g. access_token "t" and client_id "k"
        /// give "access_tokentclient_idk". Pairs with a null or empty key or value are skipped.
        /// </summary>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder stringBuilder = new StringBuilder();
            parameters = SortDictionary_Asc(parameters);
            using (IEnumerator<KeyValuePair<string, string>> enumerator = parameters.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, string> pair = enumerator.Current;
                    string key = pair.Key;
                    string value = enumerator.Current.Value;
                    if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                    {
                        stringBuilder.Append(key + value);
                    }
                }
            }
            return stringBuilder.ToString();
        }
        /// <summary>
        /// Orders keys with culture-aware string.CompareTo, then clears and refills the passed
        /// dictionary, which is both modified and returned.
        /// </summary>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            List<KeyValuePair<string, string>> results = new List<KeyValuePair<string, string>>(dic);
            results.Sort((s1, s2) => s1.Key.CompareTo(s2.Key));
            dic.Clear();
            foreach (var item in results)
            {
                dic.Add(item.Key, item.Value);
            }
            return dic;
        }

        private string GetTimeStamp()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

        /// <summary>
        /// Unix seconds: the time converted to UTC, measured from the UTC epoch.
        /// </summary>
        private string ConvertDateTimeInt(DateTime time)
        {
            // Convert.ToInt64 rounds to the nearest second rather than truncating.
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return Convert.ToInt64((time.ToUniversalTime() - dateTime).TotalSeconds).ToString();
        }
    }
}
