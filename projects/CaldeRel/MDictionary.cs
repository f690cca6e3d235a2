/*
 * Builds string-to-string request parameter maps in which each value is stored as text and null or
 * empty keys and values are dropped. Add(string, object) turns typed values into strings and hands
 * them to Add(string, string), which does the filtering; AddAll feeds another dictionary through
 * that same filter.
 */
using CaldeRel.Response;
using System;
using System.Collections.Generic;

namespace CaldeRel
{
    public class MDictionary : Dictionary<string, string>
    {
        /// <summary>
        /// Date values are rendered with this pattern, on a 24-hour clock and with no time zone.
        /// </summary>
        private const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
        public MDictionary()
        {

        }
        public MDictionary(IDictionary<string, string> dictionary) : base(dictionary)
        {

        }
        /// <summary>
        /// 添加参数(兼容各种数据类型)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Add(string key, object value)
        {
            string finalValue = null;
            if (value == null)
            {
                finalValue = null;
            }
            else if (value is string)
            {
                finalValue = value as string;
            }
            else if (value is DateTime?)
            {
                DateTime? time = value as DateTime?;
                finalValue = time.Value.ToString(DATE_TIME_FORMAT);
            }
            else if (value is Int32?)
            {
                finalValue = (value as int?).Value.ToString();
            }
            else if (value is Int64?)
            {
                finalValue = (value as Int64?).Value.ToString();
            }
            else if (value is Double?)
            {
                // Doubles use the invariant culture so the decimal separator is always a dot, e.g.
                // 1.5 becomes "1.5".
                finalValue = (value as double?).Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (value is bool?)
            {
                // Booleans go out as "1" for true and "0" for false.
                bool flag = value != null && (bool)value;
                if (!flag)
                {
                    finalValue = "0";
                }
                else
                {
                    finalValue = "1";
                }
            }
            else
            {
                finalValue = value.ToString();
            }
            // finalValue is a string, so this resolves to the filtering overload below, and a null
            // value ends up not stored at all.
            Add(key, finalValue);
        }
        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Add(string key, string value)
        {
            // Skipped pairs leave no trace, while a key already present makes the base
            // Dictionary.Add throw ArgumentException.
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
            {
                base.Add(key, value);
            }
        }
        /// <summary>
        /// 添加集合
        /// </summary>
        /// <param name="dict"></param>
        public void AddAll(IDictionary<string, string> dict)
        {
            if (dict != null && dict.Count > 0)
            {
                //遍历字典
                foreach (var pair in dict)
                {
                    Add(pair.Key, pair.Value);
                }
            }
        }




    }
}
