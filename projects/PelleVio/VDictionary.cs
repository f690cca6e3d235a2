/*
 * A string-to-string dictionary for request parameters that turns typed values into strings and
 * silently drops entries whose key or value is null or empty. The object overload formats a value
 * and then passes it to the filtering string overload, and AddAll sends each entry through that
 * same filter.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PelleVio
{
    public class VDictionary:Dictionary<string,string>
    {
        /// <summary>
        /// 空构造
        /// </summary>
        public VDictionary() : base() 
        {
 
        }     
        
        /// <summary>
        /// 字典构造 
        /// </summary>
        /// <param name="dictionary"></param>
        public VDictionary(IDictionary<string, string> dictionary): base(dictionary)
        {
            
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Add(string key, object value)
        {
            // Format rules: a DateTime gives "yyyy-MM-dd HH:mm:ss", a double uses the invariant
            // culture so 1.5 gives "1.5", and bool true gives "1" while false gives "0". A boxed
            // int or long matches the nullable checks, and any other type uses ToString.
            string strValue = null;
            if (value == null)
            {
                strValue = null;
            }
            else if (value is string) //字符串格式
            {
                strValue = (string)value;
            }
            else if (value is DateTime?) //日期格式
            {
                strValue = ((DateTime?)value).Value.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else if (value is int?) //整数型
            {
                strValue = ((int?)value).Value.ToString();
            }
            else if (value is long?) //长整数型 
            {
                strValue = ((long?)value).Value.ToString();
            }
            else if (value is double?) // 双精度
            {
                strValue = ((double?)value).Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (value is bool?) //布尔型
            {
                if (value != null && ((bool?)value).Value)
                {
                    strValue = "1";
                }
                else
                {
                    strValue = "0";
                }
            }
            else //其他按照object类型处理
            {
                strValue = value.ToString();
            }
            // Resolves to the string overload below, so a null result is dropped instead of being
            // stored.
            this.Add(key, strValue);
        }

        /// <summary>
        /// 增加之前检查key和value是否为空
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public new void Add(string key, string value)
        {
            // Hides Dictionary.Add: empty keys or values are skipped, but a repeated key still
            // reaches base.Add and throws ArgumentException.
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
            {
                base.Add(key, value);
            }
        }

        /// <summary>
        /// 增加另一个字典里的所有条目
        /// </summary>
        /// <param name="dict"></param>
        public void AddAll(IDictionary<string, string> dict)
        {
            // A null or empty source adds nothing; each entry goes through the filtering Add, so
            // empty values are dropped and a key that is already present throws.
            if (dict != null && dict.Count > 0)
            {
                var enumerator = dict.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, string> item = enumerator.Current;
                    this.Add(item.Key, item.Value);
                }
            }
        }
    }
}
