/*
 * Builds request signatures and Unix-style timestamps. SignRequest joins the secret, optionally
 * the app key, and the non-empty parameter name/value pairs in ordinal key order, then passes that
 * string to MD5Crypt.Encrypt. TimeStampCurrent turns a parseable time string into whole seconds
 * since 1970-01-01 UTC, and returns an empty string when the input is empty or cannot be parsed.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Renrafen.SmsAdapter.WebAdapter
{
    /// <summary>
    /// 验签服务类为使用验签的用户提供请求url拼装，签名及返回结果的验签功能
    /// </summary>
    public class CommonService
    {
        #region 拼装签名

        /// <summary>
        /// 签名格式：sign=MD5Crypt.Encrypt(secret+[appKey](参数按名称排序后拼装的字符串)+[secret]);
        /// 名称或值为空的参数不参与拼装
        /// </summary>
        /// <param name="parameters">url中的所有参数</param>
        /// <param name="appKey">应用KEY</param>
        /// <param name="secret">应用秘钥</param>
        /// <param name="qhs">是否拼接appKey及末尾的secret</param>
        /// <returns>返回生成的验签</returns>
        public static string SignRequest(IDictionary<string, string> parameters, string appKey, string secret, bool qhs)
        {
            // Ordinal order compares character codes, so uppercase keys sort before lowercase
            // ones. For example, {b:2, a:1} with secret S, appKey K and qhs true builds the string
            // SKa1b2S.
            IDictionary<String, String> sortedParams = new SortedDictionary<string, string>(parameters, StringComparer.Ordinal);
            IEnumerator<KeyValuePair<string, string>> dem = sortedParams.GetEnumerator();
            StringBuilder query = new StringBuilder(secret);
            if (qhs) query.Append(appKey);
            if (dem != null)
            {
                while (dem.MoveNext())
                {
                    string name, value;
                    KeyValuePair<string, string> item = dem.Current;
                    name = item.Key;
                    value = dem.Current.Value;
                    // A pair with a null or empty name or value is dropped entirely, so neither
                    // its name nor its value enters the signed string.
                    if (!String.IsNullOrEmpty(name) && !String.IsNullOrEmpty(value))
                    {
                        query.Append(name).Append(value);
                    }
                }

            }
            if (qhs) query.Append(secret);
            return MD5Crypt.Encrypt(query.ToString());
        }

        #endregion

       #region 时间

        /// <summary>
        /// 将时间转换为时间戳
        /// </summary>
        /// <param name="time">可由DateTime.Parse解析的时间字符串</param>
        public static string TimeStampCurrent(string time)
        {
            string timeStamp = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(time))
                {
                    // The unspecified-kind epoch is treated as UTC and shifted into local time, so
                    // subtracting it from a locally parsed time gives elapsed time from the UTC
                    // epoch.
                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
                    timeStamp = DateTime.Parse(time).Subtract(startTime).Ticks.ToString();
                    // One tick is 100 ns, so cutting the last seven digits truncates to whole
                    // seconds: 12.5 s is 125000000 ticks, which becomes "12".
                    timeStamp = timeStamp.Substring(0, timeStamp.Length - 7);
                }
            }
            catch (Exception)
            { }
            return timeStamp;
        }
        
        #endregion
    }
}
