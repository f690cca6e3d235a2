/*
 * Builds the signed parameter set for pdd.ddk.oauth.cms.prom.url.generate from the promotion-link
 * options set on the instance. GetParameters converts the local time to Unix seconds. Two builders
 * each produce the common parameters plus these options. The first set is sorted, concatenated and
 * wrapped in the app secret, and its MD5 hash becomes the sign. The hash is added as "sign" to the
 * second, otherwise identical set, which is returned.
 */
using OBLALIA.Response;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Text;

namespace OBLALIA.Request.ddjb
{
    public class PddDdkOauthCmsPromUrlGenerateRequest: IPDDRequest<PddDdkOauthCmsPromUrlGenerateResponse>
    {
        public string GenerateShortUrl { get; set; }
        /// <summary>
        /// Passed through as one string under p_id_list; any list format is up to the caller.
        /// </summary>
        public string PidList { get; set; }
        public string GenerateMobile { get; set; }
        public string MultiGroup { get; set; }
        public string CustomParameters { get; set; }
        /// <summary>
        /// This and the next two flags default to false and, being bools, are always passed to the
        /// builders.
        /// </summary>
        public bool GenerateWeappWebview { get; set; }
        public bool WeAppWebViewShortUrl { get; set; }
        public bool WeAppWebWiewUrl { get; set; }
        /// <summary>
        /// Defaults to 0 when not set, and that 0 is still passed along as channel_type.
        /// </summary>
        public int ChannelType { get; set; }
        public string GetApiName()
        {
            return "pdd.ddk.oauth.cms.prom.url.generate";
        }

        public string GetMethod()
        {
            return "POST";
        }
       public  IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime systime = DateTime.Now;
            string url = AppInfo.RequestNewUrl;
            string sign = "";
            //计算业务参数
            string timestamp = ConvertDateTimeInt(systime);
            // GetStr sorts this dictionary in place, so it serves only as the signing input.
            IDictionary<string, string> jbusinessParams = GetBusinessParams(timestamp, token, appkey);
            // E.g. secret S with only a=1 and b=2 present hashes "Sa1b2S".
            sign = appsecret + GetStr(jbusinessParams) + appsecret;
            string sign2 = GetMD5(sign);
            // Built anew with the same entries; the two builders must agree on every key and value
            // for the sign to cover what is sent.
            IDictionary<string, string> aparameters1 = GetRequestParams(timestamp, token, appkey);
            // Added after the hash, so "sign" is never hashed.
            aparameters1.Add("sign", sign2);
            return aparameters1;
        }

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token,string appkey)
        {
            // Null string options are left out of the signed string by GetStr's empty check; bool
            // and int options are never null.
            IDictionary<string, string> parameters1 = new PDDDictionary
            {
                { "access_token",token},
                { "type", GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey },
				{ "timestamp", timeStamp },
                {"generate_short_url",GenerateShortUrl },
                {"p_id_list",PidList },
                {"generate_mobile",GenerateMobile },
                {"multi_group",MultiGroup },
                {"custom_parameters",CustomParameters },
                {"generate_weapp_webview",GenerateWeappWebview },
                {"we_app_web_view_short_url",WeAppWebViewShortUrl },
                {"we_app_web_wiew_url",WeAppWebWiewUrl },
                {"channel_type",ChannelType }
            };
            return parameters1;
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            // Must stay entry-for-entry equal to GetBusinessParams.
            IDictionary<string, string> parameters1 = new PDDDictionary
            {
                { "access_token",token},
                { "type", GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey },
				{ "timestamp", timeStamp },
                {"generate_short_url",GenerateShortUrl },
                {"p_id_list",PidList },
                {"generate_mobile",GenerateMobile },
                {"multi_group",MultiGroup },
                {"custom_parameters",CustomParameters },
                {"generate_weapp_webview",GenerateWeappWebview },
                {"we_app_web_view_short_url",WeAppWebViewShortUrl },
                {"we_app_web_wiew_url",WeAppWebWiewUrl },
                {"channel_type",ChannelType }
            };
            return parameters1;
        }
        public string GetMD5(string ConvertString)
        {
            var md5 = new MD5CryptoServiceProvider();
            //32位加密
            string str_md5_out = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString)));
            // Dropping the dashes leaves the 32-character uppercase sign.
            str_md5_out = str_md5_out.Replace("-", "");
            return str_md5_out;
        }
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            // The argument is cleared and refilled in key order, so the caller's dictionary is
            // sorted afterwards.
            parameters = SortDictionary_Asc(parameters);
            foreach (var item in parameters)
            {
                string key = item.Key;
                string value = item.Value;
                // Null or empty keys and values are skipped, e.g. an unset CustomParameters adds
                // nothing.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    // Key and value are joined without a separator.
                    query.Append(key + value);
                }
            }
            return query.ToString();
        }
        /// <summary>
        /// Copies to a list, sorts by key, clears and re-adds into the same instance, and returns
        /// it.
        /// </summary>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            List<KeyValuePair<string, string>> listdic = new List<KeyValuePair<string, string>>(dic);
            listdic.Sort((KeyValuePair<string, string> s1, KeyValuePair<string, string> s2) =>
            {
                // Culture-aware comparison, not ordinal.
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
            // The Unspecified epoch still gives Unix seconds, because subtraction ignores Kind.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }
        private string ConvertDateTimeInt(System.DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Rounds to the nearest second, ties to even.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
