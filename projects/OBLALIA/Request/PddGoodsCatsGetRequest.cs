/*
 * Builds the signed parameters for the standard goods-category query, whose only own field is
 * ParentCatId. GetParameters takes one Unix-second timestamp. GetBusinessParams and
 * GetRequestParams each return a new dictionary with the same six entries. GetStr turns the first
 * one into the signing string by sorting it with SortDictionary_Asc and joining non-empty keys and
 * values. GetMD5 hashes that string wrapped in the app secret, and the hash is added as sign to
 * the second dictionary, which is returned.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace OBLALIA.Request
{
    /// <summary>
    /// 获取商品标准类目
    /// </summary>
    public class PddGoodsCatsGetRequest : IPDDRequest<Response.PddGoodsCatsGetResponse>
    {
        /// <summary>
        /// 父类目ID, 一级父类目ID为0
        /// </summary>
        public long ParentCatId { get; set; }


        /// <summary>
        /// Sent as type and included in the signature.
        /// </summary>
        public string GetApiName()
        {
            return "pdd.goods.cats.get";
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
            DateTime data = DateTime.Now;
            string appUrl = AppInfo.RequestNewUrl;
            string apiString = "";
            // Used for both dictionaries, so the signed and sent timestamps agree.
            string timestamp = ConvertDateTimeInt(data);
            //按key的Ascill码从小到大排序（字典排序）组合成一个字符串
            IDictionary<string, string> dic = GetBusinessParams(timestamp, token, appkey);
            // With secret S, the string is S + access_token… + client_id… + data_typeJSON +
            // parent_cat_id… + timestamp… + type… + S, which is the sorted key order.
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
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {

            // ParentCatId is a long and is always added, so an unset value is passed as 0.
            return new PDDDictionary { { "access_token", token }, { "type", GetApiName() }, { "data_type", "JSON" }, { "client_id", appkey }, { "timestamp", timeStamp }, { "parent_cat_id", ParentCatId } };
        }

        /// <summary>
        /// 获取请求公共类参数
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <param name="token"></param>
        /// <param name="appkey"></param>
        /// <returns></returns>
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            // Same six entries as GetBusinessParams, so a change to one must be made to the other.
            return new PDDDictionary { { "access_token", token }, { "type", GetApiName() }, { "data_type", "JSON" }, { "client_id", appkey }, { "timestamp", timeStamp }, { "parent_cat_id", ParentCatId } };
        }

        /// <summary>
        /// MD5签名
        /// </summary>
        /// <param name="ConvertString">转换的字符串</param>
        /// <returns></returns>
        public string GetMD5(string ConvertString)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // UTF-8 bytes are hashed. The result is 32 uppercase hex characters.
            string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
            t2 = t2.Replace("-", "");
            return t2;
        }

        /// <summary>
        /// 按Key的ASCII码由小到大顺序排序
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder sb = new System.Text.StringBuilder();

            //排序
            parameters = SortDictionary_Asc(parameters);

            foreach (KeyValuePair<string, string> kv in parameters)
            {
                string key = kv.Key;
                string value = kv.Value;
                // Null or empty keys or values are dropped, and every other pair is appended as
                // key then value.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    sb.Append(key + value);
                }
            }
            return sb.ToString();
        }

        #region MyRegion

        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // Sorts a copy, then clears and refills the given dictionary, so the argument itself
            // ends up in key order.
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
        private string GetTimeStamp()
        {
            //获取时间戳 秒
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // Kind is ignored in the subtraction, so the result equals the Unix seconds of UtcNow,
            // rounded.
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        private string ConvertDateTimeInt(DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch. This gives Unix seconds
            // for a local DateTime, whatever UTC offset applied at that time.
            DateTime time2 = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // A value 3600 seconds past the UTC epoch gives "3600", whatever the DateTime's Kind.
            return Convert.ToInt64((time.ToUniversalTime() - time2).TotalSeconds).ToString();
        }

        #endregion
    }
}
