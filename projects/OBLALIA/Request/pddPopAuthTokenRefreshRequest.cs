/*
 * Builds the parameters for pdd.pop.auth.token.refresh, which exchanges a refresh_token.
 * GetParameters returns a dictionary, and GetParamJson returns the same fields as a JSON string.
 * Both sort the business fields, concatenate the non-empty key/value pairs, wrap the result in the
 * app secret and MD5 it into "sign". Each call reads the clock itself, so two calls can carry
 * different timestamps and therefore different signs.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System;
using System.Text;
using OBLALIA;
using System.Security.Cryptography;
using System.Linq;
using OBLALIA.Response;

namespace OBLALIA.Request
{
    public class pddPopAuthTokenRefreshRequest : IPDDRequest<PddPopAuthTokenRefreshResponse>
    {
        public string refresh_token { get; set; }

        public string GetApiName()
        {
            return "pdd.pop.auth.token.refresh";
        }

        public string GetMethod()
        {
            return "POST";
        }

        /// <summary>
        /// Signs one dictionary and returns a freshly built twin, because GetStr sorts the signed
        /// one in place. The shared timeStamp keeps both describing the same request.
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
            IDictionary<string, string> requestParams = GetRequestParams(timeStamp, token, appkey);
            requestParams.Add("sign", sign);
            return requestParams;
        }

        /// <summary>
        /// Unlike GetParameters, this method adds the sign to the very dictionary that was signed,
        /// after that dictionary has been sorted.
        /// </summary>
        public string GetParamJson(string appkey, string appsecret, string token)
        {
            DateTime now = DateTime.Now;
            string timeStamp = ConvertDateTimeInt(now);
            IDictionary<string, string> businessParams = GetBusinessParams(timeStamp, token, appkey);
            string srcString = appsecret + GetStr(businessParams) + appsecret;
            string sign = GetMD5(srcString);
            sign = sign.ToUpper();
            businessParams.Add("sign", sign);
            string result = "";
            // Formatting.Indented puts each field on its own line. Stripping "\r\n" joins them
            // into one line but keeps the indentation spaces.
            result = JsonConvert.SerializeObject(businessParams, Formatting.Indented).Replace("\r\n", "");
            return result;
        }

        /// <summary>
        /// access_token carries the token argument. If that argument is null or empty, GetStr
        /// leaves it out of the signed string.
        /// </summary>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            PDDDictionary pDDDictionary = new PDDDictionary();
            pDDDictionary.Add("access_token", token);
            pDDDictionary.Add("type", GetApiName());
            pDDDictionary.Add("data_type", "JSON");
            pDDDictionary.Add("client_id", appkey);
            pDDDictionary.Add("timestamp", timeStamp);
            pDDDictionary.Add("refresh_token", refresh_token);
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
            pDDDictionary.Add("refresh_token", refresh_token);
            return pDDDictionary;
        }

        /// <summary>
        /// The output is 32 uppercase hex characters: BitConverter.ToString writes uppercase pairs
        /// separated by hyphens, which are then removed.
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
        /// Example: client_id "k", refresh_token "r" and timestamp "100" give
        /// "client_idkrefresh_tokenrtimestamp100". A pair with a null or empty key or value adds
        /// nothing.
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
        /// Sorts by key with culture-aware string.CompareTo, then clears and refills the caller's
        /// dictionary instance and returns it.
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
            // The local time is converted to UTC before the subtraction, and Convert.ToInt64
            // rounds to the nearest second.
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return Convert.ToInt64((time.ToUniversalTime() - dateTime).TotalSeconds).ToString();
        }
    }
}
