/*
 * Collects request parameters as strings, formatting typed values and silently skipping any pair
 * whose key or text is null or empty. The request classes fill it with collection initializers,
 * which pick the object overload for non-string values and the string overload for strings; both
 * end in the same filter. AddAll pushes another dictionary's pairs through that filter too.
 */
using System.Collections.Generic;

namespace OBLALIA
{
    /// <summary>
    /// 参数字典
    /// </summary>
    public class PDDDictionary : Dictionary<string, string>
    {
        //日期时间格式
        private const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        public PDDDictionary() : base()
        { }

        /// <summary>
        /// The base constructor copies every pair as given, with no empty-value filtering.
        /// </summary>
        public PDDDictionary(IDictionary<string, string> dictionary) : base(dictionary)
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
                // Invariant culture keeps "." as the decimal separator, so 2.5 is written "2.5" on
                // any host.
                _value = (value as double?).Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (value is bool?)
            {
                // Booleans are written in lowercase, true giving "true" and false giving "false".
                _value = ((bool?)value).Value.ToString().ToLower();
            }
            else
            {
                _value = value.ToString();
            }
            this.Add(key, _value);
        }

        /// <summary>
        /// Hides the base Add, so filtering applies only through a PDDDictionary reference; through
        /// IDictionary, Dictionary's own Add runs. A repeated non-empty key throws from base.Add.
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
