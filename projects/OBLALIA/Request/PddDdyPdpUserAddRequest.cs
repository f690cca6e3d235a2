/*
 * Builds signed POST parameters for adding a user, carrying HistoryDays and RdsId. One clock
 * reading becomes a Unix-seconds timestamp shared by two dictionaries with identical content. The
 * first is sorted by key, flattened by GetStr into key-value text, wrapped in the app secret and
 * hashed with MD5. The second receives that uppercase hex hash under "sign" and is returned. The
 * sort alters the first dictionary in place, so the two are built separately.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using Newtonsoft.Json;
using OBLALIA.Response;
using System.Web;
using OBLALIA.Util;

namespace OBLALIA.Request
{
    /// <summary>
    /// 添加用户
    /// <para>接口名称</para>
    /// pdd.ddy.pdp.user.add
    /// </summary>
    public class PddDdyPdpUserAddRequest : IPDDRequest<PddDdyPdpUserAddResponse>
    {
        /// <summary>
        /// 客户可查订单时间跨度（天），最多90天
        /// </summary>
        public int HistoryDays { get; set; }

        /// <summary>
        /// 请使用商品ID编码明文
        /// </summary>
        public string RdsId { get; set; }

        /// <summary>
        /// Also sent and signed as the "type" value.
        /// </summary>
        public string GetApiName()
        {
            return "pdd.ddy.pdp.user.add";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            // One reading feeds both dictionaries, so the sent timestamp matches the signed one.
            DateTime localtime = System.DateTime.Now;
            string appurl = AppInfo.RequestNewUrl;

            string stringa = string.Empty;//自己加密方式
            // Local time converted to UTC, minus the UTC epoch, gives Unix seconds, e.g. 90 seconds after
            // that epoch yields "90".
            string timeStamp = ConvertDateTimeInt(localtime);
            var dicBusiness = GetBusinessParams(timeStamp, token, appkey);
            // Secret, joined pairs, secret: if only rds_id=r and timestamp=90 had values and the
            // secret were "S", the input would be "Srds_idrtimestamp90S".
            stringa = appsecret + GetStr(dicBusiness) + appsecret;
            string md5Str = GetMD5(stringa);
            var requestdic = GetRequestParams(timeStamp, token, appkey);
            // Appended after the hash is taken, so the sign never hashes itself.
            requestdic.Add("sign", md5Str);
            return requestdic;

        }

        /// <summary>
        /// 拼装业务参数
        /// </summary>
        /// <returns></returns>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // These entries are what get hashed; GetRequestParams must add the same keys and
            // values, or the sent values differ from the signed ones.
            PDDDictionary paramsDic = new PDDDictionary();
            paramsDic.Add("access_token", token);
            paramsDic.Add("type", this.GetApiName());
            paramsDic.Add("data_type", "JSON");
            paramsDic.Add("client_id", appkey);
            paramsDic.Add("timestamp", timeStamp);
            // HistoryDays is an int, so this call uses a PDDDictionary Add overload rather than
            // IDictionary's string one; an unset HistoryDays is 0, not absent.
            paramsDic.Add("history_days", this.HistoryDays);
            paramsDic.Add("rds_id", this.RdsId);
            return paramsDic;

        }

        /// <summary>
        /// 拼装所有
        /// </summary>
        /// <returns></returns>
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            // Kept separate from GetBusinessParams because GetStr empties and refills that
            // dictionary.
            PDDDictionary paramsDic = new PDDDictionary();

            paramsDic.Add("access_token", token);
            paramsDic.Add("type", this.GetApiName());
            paramsDic.Add("data_type", "JSON");
            paramsDic.Add("client_id", appkey);
            paramsDic.Add("timestamp", timeStamp);
            paramsDic.Add("history_days", this.HistoryDays);
            paramsDic.Add("rds_id", this.RdsId);

            return paramsDic;
        }

        /// <summary>
        /// 获取MD5码
        /// </summary>
        /// <param name="ConvertString">原始串</param>
        /// <returns></returns>
        public string GetMD5(string ConvertString)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // UTF-8 bytes are hashed, so non-ASCII values hash the same on every host.
            string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
            // The dashes from BitConverter.ToString are stripped, e.g. 3F-A0 becomes 3FA0, leaving
            // 32 uppercase hex characters.
            t2 = t2.Replace("-", "");
            return t2;
        }

        /// <summary>
        /// 抠出KEY+VALUE
        /// </summary>
        /// <param name="parameters">字段集合</param>
        /// <returns></returns>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();

            // Reorders the caller's dictionary itself, not a copy.
            parameters = this.SortDictionary_Asc(parameters);

            foreach (KeyValuePair<string, string> kv in parameters)
            {
                string key = kv.Key;
                string value = kv.Value;
                // A null or empty value drops both its key and its value from the output.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    // Pairs run together without separators, e.g. client_id=k then data_type=JSON
                    // gives client_idkdata_typeJSON.
                    query.Append(key + value);
                }
            }

            return query.ToString();
        }
        /// <summary>
        /// Compares keys with string.CompareTo, which is culture-sensitive.
        /// </summary>
        Comparison<KeyValuePair<string, string>> s_WsbDic = delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
        {
            return s1.Key.CompareTo(s2.Key);
        };

        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {

            // The list snapshot must be taken before Clear, or the entries would be lost.
            List<KeyValuePair<string, string>> deic1List = new List<KeyValuePair<string, string>>(dic);//把IDictionary<string, string>转换成List类型数据
            deic1List.Sort(s_WsbDic);//重新排序

            // Refilling the same object yields sorted enumeration only if that dictionary type
            // enumerates in insertion order.
            dic.Clear();
            foreach (KeyValuePair<string, string> keyValuePair in deic1List)
            {
                dic.Add(keyValuePair.Key, keyValuePair.Value);
            }

            return dic;
        }

        /// <summary>
        /// 得到时间戳
        /// </summary>
        /// <returns></returns>
        private string GetTimeStamp()
        {
            // Kind is ignored in subtraction, so UtcNow minus this unspecified-kind epoch is a
            // count of UTC seconds.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // Rounded to the nearest second with ties to even, so 89.5 becomes 90 and 88.5 becomes
            // 88.
            return Convert.ToInt64(ts.TotalSeconds).ToString();

        }

        /// <summary>
        /// datetime转换为unixtime
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        private string ConvertDateTimeInt(System.DateTime time)
        {
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Local or Unspecified input is moved to UTC by the machine's offset before the epoch
            // is subtracted; Utc input is used as it is, so a Utc value one minute after the epoch
            // gives "60".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
