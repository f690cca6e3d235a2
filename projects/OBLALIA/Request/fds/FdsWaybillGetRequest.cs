/*
 * Carries one pre-built request string for pdd.fds.waybill.get and turns it into signed POST
 * parameters. GetParameters builds the set of access token, type, data type, client id, timestamp
 * and the request string. It signs that set by sorting the keys, joining the non-empty name-value
 * pairs between two copies of the app secret, and taking the MD5 in uppercase hex. It then returns
 * a second, identical set with sign added.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;

namespace OBLALIA.Request.fds
{
    /// <summary>
    /// 获取电子面单
    /// </summary>
    public class FdsWaybillGetRequest : IPDDRequest<Response.fds.FdsWaybillGetResponse>
    {
        /// <summary>
        /// Sent and signed as a single opaque value; it is not parsed here. When it is null or
        /// empty it adds nothing to the signed string.
        /// </summary>
        public string param_fds_waybill_get_request { get; set; }

        public string GetApiName()
        {
            return "pdd.fds.waybill.get";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            // The timestamp comes from local time converted to UTC and measured from the epoch, so it
            // matches Unix seconds, e.g. a result of 1700000000 is ten digits.
            DateTime dtd = DateTime.Now;
            string requrlstring = AppInfo.RequestNewUrl;
            string strpar = "";
            string timeStamp = ConvertDateTimeInt(dtd);
            IDictionary<string, string> bussinesspar = GetBusinessParams(timeStamp, token, appkey);
            strpar = appsecret + GetStr(bussinesspar) + appsecret;
            string Authorization = GetMD5(strpar);
            IDictionary<string, string> AllRequestPar = GetRequestParams(timeStamp, token, appkey);
            // sign is added after hashing, to the set that was not sorted, so it is not part of
            // its own input.
            AllRequestPar.Add("sign", Authorization);
            return AllRequestPar;
        }

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            return new PDDDictionary()
            {
                { "access_token", token },
                { "type", GetApiName() },
                { "data_type", "JSON" },
                { "client_id", appkey },
                { "timestamp", timeStamp },
                { "param_fds_waybill_get_request", this.param_fds_waybill_get_request}
            };
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            return new PDDDictionary()
            {
                { "access_token", token },
                { "type", GetApiName() },
                { "data_type", "JSON" },
                { "client_id", appkey },
                { "timestamp", timeStamp },
                { "param_fds_waybill_get_request", this.param_fds_waybill_get_request}
            };
        }

        // 2.MD5加密
        public string GetMD5(string ConvertString)
        {
            MD5 md = System.Security.Cryptography.MD5.Create();
            byte[] s = md.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString));
            var sb = new System.Text.StringBuilder();
            for (var i = 0; i < s.Length; i++)
            {
                // The hash is written with lowercase "x2" and upper-cased at the end, so the
                // result is 32 uppercase hex digits, the same form the server receives from the
                // other requests.
                sb.Append(s[i].ToString("x2"));
            }
            return sb.ToString().ToUpper();
        }

        // 3.sign排序处理
        private string GetStr(IDictionary<string, string> parameters)
        {
            // Example: with secret S and pairs client_id=K and timestamp=T (others empty), the
            // string that is hashed is "Sclient_idKtimestampTS".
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
            // string.CompareTo sorts by the current culture. The same dictionary is cleared and
            // refilled, so the caller's set comes back reordered.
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
            // Convert.ToInt64 rounds to the nearest second, so 1700000000.7 becomes "1700000001".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
