/*
 * Builds the signed parameters for the query of registered promotion positions, paged by the
 * string properties page and pageSize. GetParameters takes one Unix-second timestamp and collects
 * the common fields plus page and page_size through GetBusinessParams. GetStr then sorts those
 * entries via SortDictionary_Asc and joins each non-empty key and value. The app secret wraps that
 * string on both sides and GetMD5 hashes it. GetRequestParams builds the same entries again, the
 * hash is added as sign, and that dictionary is returned. Page values are passed through as given,
 * with no default or range check.
 */
using System; using System.Net; using System.Net.Security; using System.IO; using System.Web;using System.Xml;using System.Text;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
namespace OBLALIA.Request
{
    /// <summary>
    /// 获取已备案的推广位
    /// </summary>
    public class PddDdkOauthGoodsPidQueryRequest : IPDDRequest<Response.PddDdkOauthGoodsPidQueryResponse>
	{
		/// <summary>
		/// 第几页(分页数)
		/// </summary>
		public  String page { get; set; }
 
		/// <summary>
		/// 一页大小
		/// </summary>
		public  String pageSize { get; set; }
	
        /// <summary>
        /// Sent as the type entry, and therefore signed as well.
        /// </summary>
        public string GetApiName()
        {
            return "pdd.ddk.oauth.goods.pid.query";
        }

        public string GetMethod()
        {
            return "POST";
        }

        /// <summary>
        /// 获取URL参数
        /// </summary>
        /// <param name="appkey">appkey</param>
        /// <param name="appsecret">secret</param>
        /// <param name="token">account.accesstoken</param>
        /// <returns></returns>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            //读取时间戳
            System.DateTime data = System.DateTime.Now;
            string appUrl = OBLALIA.Request.AppInfo.RequestNewUrl;
            string apiString = "";
            // Computed once, so the timestamp in the sign and the one sent are identical.
            string timestamp = ConvertDateTimeInt(data);
            //按key的Ascill码从小到大排序（字典排序）组合成一个字符串
            IDictionary<string, string> dic = GetBusinessParams(timestamp, token, appkey);
            // The secret sits on both ends of the sorted key-value concatenation; with page "1",
            // that pair reads "page1" inside the string.
            apiString = appsecret + GetStr(dic) + appsecret;
            //获取签名
            string sign = GetMD5(apiString);
            IDictionary<string, string> dicp = GetRequestParams(timestamp, token, appkey);
            dicp.Add("sign", sign);
            return dicp;
        }

        /// <summary>
        /// 获取请求签名类参数
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <param name="token"></param>
        /// <param name="appkey"></param>
        /// <returns></returns>
        private IDictionary<string, string> GetBusinessParams(String timeStamp, String token, String appkey)
        {
            // These entries form the MD5 input. page and pageSize are passed as given, and GetStr
            // leaves them out of the signing string when they are null or empty.
            IDictionary<string, String> dicOrder = new PDDDictionary()
            {
                {"access_token", token},
                {"type",GetApiName()},
                {"data_type","JSON"},
                {"client_id",appkey},
                {"timestamp" , timeStamp},
				{"page" , page},
				{"page_size" , pageSize},
			};
            return dicOrder;
        }

        /// <summary>
        /// 获取请求公共类参数
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <param name="token"></param>
        /// <param name="appkey"></param>
        /// <returns></returns>
        private IDictionary<string, string> GetRequestParams(String timeStamp, String token, String appkey)
        {
            // Must list the same entries as GetBusinessParams, because this dictionary is the one
            // returned, while the sign only covers those entries.
            IDictionary<string, String> dicOrder = new PDDDictionary() {
                {"access_token", token},
                {"type",GetApiName() },
                {"data_type","JSON"},
                {"client_id",appkey},
                {"timestamp" , timeStamp},
				{"page" , page},
				{"page_size" , pageSize},
			};
            return dicOrder;
        }

        /// <summary>
        /// MD5签名
        /// </summary>
        /// <param name="ConvertString">转换的字符串</param>
        /// <returns></returns>
        public string GetMD5(string ConvertString)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // UTF-8 bytes are hashed. The output is 32 uppercase hex characters.
            string t2 = System.BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
            t2 = t2.Replace("-", "");
            return t2;
        }

        /// <summary>
        /// 按Key的ASCII码由小到大顺序排序
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private String GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder sb = new System.Text.StringBuilder();

            //排序
            parameters = SortDictionary_Asc(parameters);

            foreach (KeyValuePair<string, string> kv in parameters)
            {
                String key = kv.Key;
                String value = kv.Value;
                // Pairs join as key then value without separators; for example, page_size "50"
                // adds "page_size50".
                if (!String.IsNullOrEmpty(key) && !String.IsNullOrEmpty(value))
                {
                    sb.Append(key + value);
                }
            }
            return sb.ToString();
        }

        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // Sorts a copy of the pairs by key, then clears and refills the passed dictionary, so
            // sorting changes the caller's dictionary.
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(dic);

            list.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
             {
                 return s1.Key.CompareTo(s2.Key);
             });

            dic.Clear();

            foreach (KeyValuePair<string, string> pair in list)
            {
                dic.Add(pair.Key, pair.Value);
            }
            return dic;
        }

        /// <summary>
        /// 获取时间戳 秒
        /// </summary>
        /// <returns></returns>
        private String GetTimeStamp()
        {
            //获取时间戳 秒
            TimeSpan ts = System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        private string ConvertDateTimeInt(System.DateTime time)
        {
            // UTC epoch. This gives Unix seconds for a local DateTime at its own
            // offset.
            System.DateTime time2 = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            // A UTC time one day past the epoch yields "86400", and fractional seconds are rounded
            // to the nearest whole number.
            return System.Convert.ToInt64((time.ToUniversalTime() - time2).TotalSeconds).ToString();
        }
    }
}
