/*
 * Carries an authorization code for the pdd.pop.auth.token.create call and produces signed
 * parameters in two forms. Both paths build a set from the timestamp, token, app key and code.
 * They sign it by sorting the keys, joining the non-empty name-value pairs between two copies of
 * the app secret, and hashing with MD5 to uppercase hex. GetParameters returns a separate,
 * identical set with sign added. GetParamJson adds sign to the signed set itself and returns it as
 * JSON on one line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using Newtonsoft.Json;


namespace OBLALIA.Request
{
    /// <summary>
    /// 每次操作前找拼多多拿 token
    /// </summary>
    public class PddPopAuthTokenCreateRequest : IPDDRequest<OBLALIA.Response.PddPopAuthTokenCreateResponse>
    {
        /// <summary>
        /// 授权码
        /// </summary>
        public string code { get; set; }

        public string GetApiName()
        {
            return "pdd.pop.auth.token.create";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime dtd = DateTime.Now;

            string requrlstring = AppInfo.RequestNewUrl;

            string strpar = "";
            //时间戳
            string timeStamp = ConvertDateTimeInt(dtd);
            //业务参数集合
            IDictionary<string, string> bussinesspar = GetBusinessParams(timeStamp, token, appkey);
            // With secret S and sorted pairs client_idK and codeC, the string that is hashed is
            // "Sclient_idKcodeC...S"; an empty token or code contributes nothing.
            strpar = appsecret + GetStr(bussinesspar) + appsecret;
            string Authorization = GetMD5(strpar);
            IDictionary<string, string> AllRequestPar = GetRequestParams(timeStamp, token, appkey);
            AllRequestPar.Add("sign", Authorization);
            return AllRequestPar;
        }

        /// <summary>
        /// Here sign is added to the dictionary that GetStr has already sorted, so it comes after
        /// the sorted keys in the JSON. ToUpper leaves the hash unchanged, because GetMD5 already
        /// returns uppercase hex.
        /// </summary>
        public string GetParamJson(string appkey, string appsecret, string token)
        {
            DateTime dtd = DateTime.Now;
            //时间戳
            string timeStamp = ConvertDateTimeInt(dtd);
            //业务参数集合
            IDictionary<string, string> bussinesspar = this.GetBusinessParams(timeStamp, token, appkey);
            string strpar = appsecret + GetStr(bussinesspar) + appsecret;
            string Authorization = GetMD5(strpar);
            Authorization = Authorization.ToUpper();
            bussinesspar.Add("sign", Authorization);

            string jsonstr = "";
            // Indented output with CRLF removed keeps the indentation spaces. On a host whose
            // newline is a bare \n, nothing is removed and the JSON keeps its line breaks.
            jsonstr = JsonConvert.SerializeObject(bussinesspar, Formatting.Indented).Replace("\r\n","");
            return jsonstr;
        }

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            return new PDDDictionary()
            {
                { "access_token", token },
                { "type", GetApiName()},
                { "data_type", "JSON" },
                { "client_id", appkey },
                { "timestamp", timeStamp},
                { "code", code }
            };
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            return new PDDDictionary()
            {
                { "access_token", token },
                { "type", GetApiName()},
                { "data_type", "JSON" },
                { "client_id", appkey },
                { "timestamp", timeStamp},
                { "code", code }
            };
        }

        // 2.MD5加密
        public string GetMD5(string ConvertString)
        {
            // BitConverter.ToString gives uppercase hex pairs joined by dashes, such as "0F-A1-…".
            // Removing the dashes leaves 32 hex characters.
            MD5CryptoServiceProvider md5CryptoServiceProvider = new MD5CryptoServiceProvider();
            // UTF-8 bytes are hashed, so non-ASCII values hash the same on every host.
            string md5str = BitConverter.ToString(md5CryptoServiceProvider.ComputeHash(Encoding.UTF8.GetBytes(ConvertString)));
            md5str = md5str.Replace("-", "");
            return md5str;
        }

        // 3.sign排序处理
        private string GetStr(IDictionary<string, string> parameters)
        {
            // Skipping empty values means a missing token or code changes the signed string, even
            // though the key still appears in the dictionary.
            StringBuilder query = new StringBuilder();
            //按着key值的ASCII码排序
            parameters = SortDictionary_Asc(parameters);

            IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string name = dem.Current.Key;
                string value = dem.Current.Value;
                // 忽略参数名或参数值为空的参数
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    query.Append(name);
                    query.Append(value);
                }
            }

            return query.ToString();
        }

        //4-1.参数名按ASCII码排序并重新分配
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // Sorts by string.CompareTo, then clears and refills the same dictionary, which
            // depends on that dictionary enumerating in insertion order.
            List<KeyValuePair<string, string>> dicList = new List<KeyValuePair<string, string>>(dic);
            dicList.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                return s1.Key.CompareTo(s2.Key);
            });

            dic.Clear();

            foreach (KeyValuePair<string, string> keyValue in dicList)
            {
                dic.Add(keyValue.Key, keyValue.Value);
            }

            return dic;
        }

        // 5.获取时间戳 - UTC秒
        private string GetTimeStamp()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

        // 6.获取时间戳 - 10位秒
        private string ConvertDateTimeInt(DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 rounds to the nearest second, so 1700000000.5 gives "1700000000"
            // (ties round to even).
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
