/*
 * Builds the signed parameter set for the logistics-company lookup call. GetParameters takes the
 * current time as Unix seconds and builds the parameter dictionary. It signs that dictionary by
 * sorting and concatenating its pairs between two copies of the app secret and hashing them with
 * MD5. It then builds an identical dictionary and adds the hash as "sign". The two dictionaries
 * must hold the same pairs, because the signed one is reordered in place and discarded while the
 * second one is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OBLALIA.Request
{
    /// <summary>
    /// 获取物流公司
    /// </summary>
    public class CompaniesGetRequest : IPDDRequest<OBLALIA.Response.CompaniesGetResponse>
    {
        #region IRequest Members

        /// <summary>
        /// 接口名称
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "pdd.logistics.companies.get";
        }

        /// <summary>
        /// 请求方式
        /// </summary>
        /// <returns></returns>
        public string GetMethod()
        {
            return "POST";
        }
        /// <summary>
        /// 组装请求参数
        /// </summary>
        /// <param name="appkey">应用key</param>
        /// <param name="appsecret">应用Secret</param>
        /// <param name="token">token</param>
        /// <returns></returns>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime dt_now = DateTime.Now;
            string RequestNewUrl = AppInfo.RequestNewUrl;

            string str = "";

            // The time is taken once and passed to both builders, so the signed and the sent
            // timestamp are the same second.
            string str_timeStamp = ConvertDateTimeInt(dt_now);
            IDictionary<string, string> param_business = GetBusinessParams(str_timeStamp, token, appkey);
            // Secret, then sorted keys and values, then the secret again; were only client_id=k
            // and type=t present with secret S, this gives "Sclient_idktypetS".
            str = appsecret + GetStr(param_business) + appsecret;
            string Sign = GetMD5(str);//加密后的密文

            //组装业务参数
            IDictionary<string, string> param = GetRequestParams(str_timeStamp, token, appkey);
            // Added after signing, so the sign is not part of the hashed text. The call goes
            // through IDictionary and so uses Dictionary's own Add, not the filtering one; the
            // hash is never empty anyway.
            param.Add("sign", Sign);

            return param;
        }

        /// <summary>
        /// 构造请求业务参数
        /// </summary>
        /// <param name="timeStamp">时间戳</param>
        /// <param name="token">token</param>
        /// <param name="appkey">应用key</param>
        /// <returns></returns>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // A null or empty token or appkey is dropped by PDDDictionary.Add, which removes it
            // from both the signature and the sent parameters.
            return new PDDDictionary
            {
                { "access_token", token},
                { "type", GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey},
                { "timestamp", timeStamp},
            };
        }
        /// <summary>
        /// 构造请求参数
        /// </summary>
        /// <param name="timeStamp">时间戳</param>
        /// <param name="token">token</param>
        /// <param name="appkey">应用key</param>
        /// <returns></returns>
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            // Must list the same keys and values as GetBusinessParams; a pair present in only one
            // of them makes the sign disagree with what is sent.
            return new PDDDictionary
            {
             { "access_token", token},
                { "type", GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey},
                { "timestamp", timeStamp},

            };
        }

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="ConvertString">原文</param>
        /// <returns></returns>
        public string GetMD5(string ConvertString)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // UTF-8 bytes are hashed; the hex output is uppercase with the dashes removed.
            return System.BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString))).Replace("-", "");
        }


        /// <summary>
        /// 参数转换成字符
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            // Sorting replaces the contents of the passed dictionary in place and returns the same
            // instance.
            parameters = SortDictionary_Asc(parameters);
            foreach (KeyValuePair<string, string> kv in parameters)
            {
                string name = kv.Key;
                string value = kv.Value;
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    // Key and value are joined with no separator, and pairs with an empty value
                    // are skipped, just as PDDDictionary would have dropped them on insert.
                    query.Append(name + value);

                }
            }

            return query.ToString();
        }
        /// <summary>
        /// 升序
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // The pairs are copied out first because dic is cleared below. Keys are then ordered
            // with String.CompareTo, which compares by culture rather than ordinally.
            IDictionary<string, string> sortedDictionary = new Dictionary<string, string>(dic);
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(sortedDictionary);
            list.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                return s1.Key.CompareTo(s2.Key);
            }
            );
            // Clearing dic and re-adding the pairs in sorted order is what lets the foreach in
            // GetStr walk the keys in ascending order.
            dic.Clear();
            foreach (KeyValuePair<string, string> kvp in list)
            {
                dic.Add(kvp.Key, kvp.Value);
            }
            return dic;
        }

        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <returns></returns>
        private string GetTimeStamp()
        {
            // UtcNow minus the epoch gives the seconds since 1970 UTC; Convert.ToInt64 rounds the
            // fraction to the nearest second instead of truncating it.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }
        /// <summary>
        /// 获取时间戳。时间戳要求为距离 1970年0时0分0秒 的秒数，要求必须是北京时间
        /// </summary>
        /// <returns></returns>
        private string ConvertDateTimeInt(DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // DateTime.Now is local, so ToUniversalTime shifts it by the machine's offset and the
            // result does not depend on the host's time zone; 99.6 seconds past the epoch rounds
            // to "100".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }



        #endregion

    }
}
