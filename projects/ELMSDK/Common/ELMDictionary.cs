/*
 * A string-to-string dictionary whose Add overloads turn values into text and leave out entries
 * with an empty key or value. Add(string, object) formats a value by its runtime type, then hands
 * the text to Add(string, string), which filters and stores it. AddAll sends each pair of another
 * dictionary through the same filter.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;

namespace ELMSDK.Common
{
    /// <summary>
    /// ELM字典
    /// </summary>
    public class ELMDictionary : Dictionary<string, string>
    {
        public ELMDictionary() : base()
        {

        }

        /// <summary>
        /// Copies entries straight through the base constructor, so entries with empty values are
        /// kept here, although Add would drop them.
        /// </summary>
        public ELMDictionary(IDictionary<string, string> dictionary) : base(dictionary)
        {

        }

        #region 添加值
        /// <summary>
        /// 添加kv关联关系
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public new void Add(string key, Object value)
        {
            string setVal = null;

            // A null value leaves setVal null, and Add(string, string) then drops it, so null
            // never becomes a stored entry.
            if (value == null)
            {
                setVal = null;
            }
            else if (value is string)
            {
                setVal = (string)value;
            }
            else if (value is DateTime?)
            {
                DateTime? date_value = (value as DateTime?);
                // A date becomes milliseconds since 1970-01-01, so 1970-01-01 00:00:01 gives
                // "1000"; a null date falls back to the current UTC time.
                setVal = GetTimeStamp(date_value);
            }
            else if (value is int?)
            {
                setVal = (value as int?).Value.ToString();
            }
            else if (value is long?)
            {
                setVal = (value as long?).Value.ToString();
            }
            else if (value is double?)
            {
                // The invariant culture always writes a dot as the decimal separator, so 1.5
                // becomes "1.5" under any current culture.
                setVal = (value as double?).Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (value is bool?)
            {
                // bool prints "True" or "False", and lowering that gives "true" or "false".
                setVal = (value as bool?).Value.ToString().ToLower();
            }
            else
            {
                setVal = value.ToString();
            }

            this.Add(key, setVal);
        }

        /// <summary>
        /// 添加kv关联关系
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public new void Add(string key, string value)
        {
            // Null or empty keys and values are skipped silently, while a duplicate key still
            // throws from base.Add. This method hides the base Add rather than overriding it, so
            // calls through a Dictionary- or IDictionary-typed reference bypass the filter.
            if (!String.IsNullOrEmpty(key) && !String.IsNullOrEmpty(value))
            {
                base.Add(key, value);
            }
        }
        /// <summary>
        /// 添加所有的kv
        /// </summary>
        /// <param name="dict"></param>
        public void AddAll(IDictionary<string, string> dict)
        {
            if (dict != null && dict.Count > 0)
            {
                IEnumerator<KeyValuePair<string, string>> ie = dict.GetEnumerator();
                while (ie.MoveNext())
                {
                    KeyValuePair<string, string> pair = ie.Current;
                    this.Add(pair.Key, pair.Value);
                }
            }
        }
        #endregion

        const String DATE_TIME_FORMAT = "TimeStamp";

        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <param name="Now"></param>
        /// <returns></returns>
        private static String GetTimeStamp(DateTime? Now)
        {
            DateTime dt = DateTime.UtcNow;
            if (Now != null && Now.HasValue)
            {
                dt = Now.Value;
            }
            // The date is used as given, with no UTC conversion, unlike ELMUtil.GetTimeStamp.
            // Convert.ToInt64 rounds the millisecond count to the nearest whole number.
            return Convert.ToInt64((dt - new DateTime(1970, 1, 1)).TotalMilliseconds).ToString();
        }
    }
}
