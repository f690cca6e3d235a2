/*
 * A string-to-string dictionary for request parameters that turns typed values into text and
 * quietly drops any entry whose key or value is null or empty. The object overload formats the
 * value and then passes it to the string overload, which does the filtering. AddAll sends each
 * entry through that same filter, but the copying constructor takes entries unfiltered.
 */
using System;
using System.Collections.Generic;

namespace BRINEREN.Api
{
    /// <summary>
    /// 公用参数字典
    /// </summary>
    public class BrinerenDictionary : Dictionary<string, string>
    {
        /// <summary>
        /// 时间类型字符串格式
        /// </summary>
        private const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// 初始化新的实例
        /// </summary>
        public BrinerenDictionary() { }

        /// <summary>
        /// 通过已有字典批量初始化参数
        /// </summary>
        public BrinerenDictionary(IDictionary<string, string> dictionary) : base(dictionary) { }

        /// <summary>
        /// 添加键值对(值为object(string||dateTime||int||long))
        /// </summary>
        public void Add(string key, object value)
        {      
            string valueStr = null;
            // A null value gives a null string, so the entry is dropped later. Boxed values match
            // the nullable checks. A DateTime is written in the year-month-day hour:minute:second
            // format. A double such as 1.5 becomes "1.5" in any culture, and true becomes "true".
            if (value == null)
                valueStr = null;
            else if (value is string)
                valueStr = (string)value;
            else if (value is DateTime?)
                valueStr = ((DateTime?)value).Value.ToString(DATE_TIME_FORMAT);//DateTime转换成String
            else if (value is int?)
                valueStr = ((int?)value).Value.ToString();
            else if (value is long?)
                valueStr = ((long?)value).Value.ToString();
            else if(value is double?)
                valueStr = ((double?)value).Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            else if (value is bool?)
                valueStr = ((bool?)value).Value.ToString().ToLower();
            else
                valueStr = value.ToString();
            Add(key, valueStr);
        }

        /// <summary>
        /// 添加键值对(值为string)
        /// </summary>
        public void Add(string key, string value)
        {
            // If the key is already present, base.Add throws an ArgumentException.
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                base.Add(key, value);
        }

        /// <summary>
        /// 批量添加键值对(常用于自身属性初始化)
        /// </summary>
        public void AddAll(IDictionary<string, string> dict)
        {
            if (dict != null && dict.Count > 0)
            {
                foreach (KeyValuePair<string, string> entry in dict)//遍历
                    Add(entry.Key, entry.Value);
            }
        }
    }

    
}
