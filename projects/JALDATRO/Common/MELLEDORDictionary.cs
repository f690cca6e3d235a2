/*
 * Collects request parameters as strings, dropping any entry whose key or value is null or empty.
 * Typed values go through Add(string, Object), which formats them into strings and then hands them
 * to the string overload, where the filtering happens. AddAll and AddToFilterDefault also end in
 * that overload, so each insertion path follows the same rule.
 */
using System;
using System.Collections.Generic;

namespace JALDATRO.Common
{
    /// <summary>
    /// 工具字典类
    /// </summary>
    public class MELLEDORDictionary : Dictionary<string, string>
    {
        private const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
        public MELLEDORDictionary() : base() { }
        public MELLEDORDictionary(IDictionary<string, string> dictionary) : base(dictionary) { }
        /// <summary>
        /// 可以接受各种类型参数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Add(string key, Object value)
        {
            // Formats by runtime type: a DateTime uses DATE_TIME_FORMAT, a double uses the
            // invariant culture so 1.5 stays "1.5", and a bool becomes "true" or "false". A null
            // value leaves valueStr null, so the string overload skips the entry.
            string valueStr;
            if (value == null)
            {
                valueStr = null;
            }

            else if (value is string)
                valueStr = (string)value;
            else if (value is DateTime?)
                valueStr = ((DateTime?)value).Value.ToString(DATE_TIME_FORMAT);
            else if (value is int?)
                valueStr = ((int?)value).Value.ToString();
            else if (value is long?)
                valueStr = ((long?)value).Value.ToString();
            else if (value is double?)
                valueStr = ((double?)value).Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            else if (value is Boolean?)
                valueStr = ((Boolean?)value).Value.ToString().ToLower();
            else
                valueStr = value.ToString();
            Add(key, valueStr);
        }

        /// <summary>
        /// 方便添加字符串型参数
        /// </summary>
        public new void Add(string key, string value)
        {
            // Empty keys or values are silently dropped, but a duplicate key still reaches
            // Dictionary.Add and throws ArgumentException.
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
            {
                base.Add(key, value);
            }
        }


        /// <summary>
        /// 批量添加字符串类型参数
        /// </summary>
        /// <param name="dict"></param>
        public void AddAll(IDictionary<string, string> dict)
        {
            if (dict != null && dict.Count > 0)
            {
                foreach (var keyValue in dict)
                {
                    this.Add(keyValue.Key, keyValue.Value);
                }
            }
        }



        /// <summary>
        /// 如果不为NULL，并且不是默认值则加入参数集合
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddToFilterDefault(string key, Object value)
        {
            if (string.IsNullOrEmpty(key))
                return;
            if (value == null)
                return;
            // Boxed value types are compared against their zero value, so 0, false or
            // DateTime.MinValue are skipped here, even though Add alone would keep 0 as "0".
            // Reference types are compared against null, which a non-null string does not equal;
            // an empty string passes this check and is then dropped by Add.
            if (value.Equals(DefaultForType(value.GetType())))
                return;
            Add(key, (Object)value);
        }

        /// <summary>
        /// 获取某类型的默认值
        /// </summary>
        /// <param name="targetType"></param>
        /// <returns></returns>
        static object DefaultForType(Type targetType)
        {
            return targetType.IsValueType ? Activator.CreateInstance(targetType) : null;
        }
    }
}
