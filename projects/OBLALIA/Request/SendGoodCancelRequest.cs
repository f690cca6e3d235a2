/*
 * Builds the signed parameters for "pdd.rdc.pddgenius.sendgoods.cancel", whose only business field
 * is the Param string sent under "param". GetParameters takes the local time as Unix seconds, and
 * GetBusinessParams collects the common fields plus param. GetStr sorts them by key and joins each
 * non-empty key and value, and GetMD5 hashes that text, framed by the app secret, into 32
 * uppercase hex characters. GetRequestParams builds the same set anew, and only that copy gets
 * "sign" before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OBLALIA.Response;
using OBLALIA.Util;
using Newtonsoft.Json;

namespace OBLALIA.Request
{
    public class SendGoodCancelRequest : IPDDRequest<SendGoodCancelResponse>
    {
        /// <summary>
        /// 参数封装类
        /// </summary>
        public string Param
        {
            // Sent as-is under "param"; when null or empty, GetStr leaves it out of the signature.
            get; set;
        }

        /// <summary>
        /// 接口名称
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "pdd.rdc.pddgenius.sendgoods.cancel";
        }

        /// <summary>
        /// 获取提交方法
        /// </summary>
        /// <returns></returns>
        public string GetMethod()
        {
            return "POST";
        }

        /// <summary>
        /// 签名计算
        /// </summary>
        /// <param name="appkey"></param>
        /// <param name="appsecret"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime dtime = DateTime.Now;
            string requestUrl = AppInfo.RequestNewUrl;
            string string_before = "";
            // The local time becomes Unix seconds through ToUniversalTime, and this one string is
            // shared by both dictionaries.
            string timestamp = ConvertDateTimeInt(dtime);

            IDictionary<string, string> publicparams = GetBusinessParams(timestamp, token, appkey);
            // 排序
            string_before = appsecret + GetStr(publicparams) + appsecret;
            // For example, secret "s" with sorted text "k1v1" hashes "sk1v1s".
            string sign = GetMD5(string_before);

            IDictionary<string, string> requestparams = GetRequestParams(timestamp, token, appkey);
            // "sign" is added after hashing and only to the returned copy.
            requestparams.Add("sign", sign);

            return requestparams;
        }

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            PDDDictionary dict = new PDDDictionary();
            dict.Add("access_token", token);
            dict.Add("type", GetApiName());
            dict.Add("data_type", "JSON");
            dict.Add("client_id", appkey);
            dict.Add("timestamp", timeStamp);

            #region 业务参数
            // The same key must be added here and in GetRequestParams, or the sent fields will not
            // match the signed ones.
            dict.Add("param", Param);
            #endregion
            return dict;
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            PDDDictionary dict = new PDDDictionary();
            dict.Add("access_token", token);
            dict.Add("type", GetApiName());
            dict.Add("data_type", "JSON");
            dict.Add("client_id", appkey);
            dict.Add("timestamp", timeStamp);

            #region 业务参数
            dict.Add("param", Param);
            #endregion
            return dict;
        }

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <returns></returns>
        public string GetMD5(string ConvertString)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // The text is hashed as UTF-8 bytes, so non-ASCII values in Param hash the same on
            // every machine.
            string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
            // Removing the dashes from BitConverter's paired output leaves a plain 32-character
            // uppercase hex string.
            t2 = t2.Replace("-", "");
            return t2;
        }
        /// <summary>
        /// 将key和value直连
        /// </summary>
        /// <param name="parameters">需要连接的字典数组</param>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder sb = new StringBuilder();
            parameters = SortDictionary_Asc(parameters);
            foreach (KeyValuePair<String, String> kv in parameters)
            {
                string key = kv.Key;
                string value = kv.Value;
                // Pairs with a null or empty key or value are skipped; for example, {param:"p",
                // type:"t"} yields "parampt".
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    sb.Append(key + value);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 将Dictionary字典按键升序
        /// </summary>
        /// <param name="dic">Dictionary字典类型</param>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            List<KeyValuePair<string, string>> myList = new List<KeyValuePair<string, string>>(dic);
            myList.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2) {
                // string.CompareTo compares by the current culture, not ordinally.
                return s1.Key.CompareTo(s2.Key);
            });
            // Sorting clears and refills the caller's dictionary, so that object is reordered in
            // place.
            dic.Clear();
            foreach (KeyValuePair<string, string> val in myList)
            {
                dic.Add(val.Key, val.Value);
            }
            return dic;
        }

        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <returns></returns>
        private string GetTimeStamp()
        {
            // Gives Unix seconds from the UTC clock; subtraction ignores the epoch's unspecified
            // kind.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }
        private string ConvertDateTimeInt(DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Fractional seconds are rounded to the nearest whole second by Convert.ToInt64.
            return Convert.ToInt64((time.ToUniversalTime()-startTime).TotalSeconds).ToString();
        }
    }
}
