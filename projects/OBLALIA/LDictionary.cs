/*
 * Collects request parameters as strings, turning typed values into text and leaving out any pair
 * whose key or text is null or empty. The object overload formats the value and then hands the
 * string to the string overload, which does the filtering. AddAll sends each pair of another
 * dictionary through that same filter.
 */
using System.Collections.Generic;

namespace OBLALIA
{
    /// <summary>
    /// 参数字典
    /// </summary>
    public class LDictionary : Dictionary<string, string>
    {
        //日期时间格式
        private const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        public LDictionary() : base()
        { }

        /// <summary>
        /// Copies the given pairs through the base constructor, so null or empty values in it are
        /// kept, unlike with Add.
        /// </summary>
        public LDictionary(IDictionary<string, string> dictionary) : base(dictionary)
        { }

        /// <summary>
        /// 添加System类型的数据,如string,int,double等
        /// </summary>
        /// <param name="key">属性名</param>
        /// <param name="value">属性值</param>
        public void Add(string key, object value)
        {
            string _value;
            if (value == null)
            {
                _value = null;
            }
            else if (value is string)
            {
                _value = (string)value;
            }
            else if (value is System.DateTime?)
            {
                _value = (value as System.DateTime?).Value.ToString(DATE_TIME_FORMAT);
            }
            else if (value is int?)
            {
                _value = (value as int?).Value.ToString();
            }
            else if (value is long?)
            {
                _value = (value as long?).Value.ToString();
            }
            else if (value is double?)
            {
                // Invariant culture fixes the decimal point, so 1.5 gives "1.5" even where the
                // machine culture writes "1,5".
                _value = (value as double?).Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (value is bool?)
            {
                // Booleans become "1" or "0" here, where PDDDictionary writes "true" or "false".
                _value = ((bool?)value == true) ? "1" : "0";
            }
            else
            {
                _value = value.ToString();
            }
            // _value is a string, so this resolves to the string overload below, and a null result
            // is dropped there.
            this.Add(key, _value);
        }

        /// <summary>
        /// Hides the base Add, so only calls made through an LDictionary reference are filtered; a
        /// call through IDictionary reaches Dictionary's own Add. A duplicate non-empty key still
        /// throws from base.Add.
        /// </summary>
        public new void Add(string key, string value)
        {
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
            {
                base.Add(key, value);
            }
        }

        public void AddAll(IDictionary<string, string> dict)
        {
            if (dict != null && dict.Count > 0)
            {
                foreach (var item in dict)
                {
                    this.Add(item.Key, item.Value);
                }
            }
        }
    }
}
