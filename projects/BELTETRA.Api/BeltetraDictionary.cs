/*
 * A Dictionary<string,string> for request parameters in which adding a null or empty key or value
 * does nothing. The object overload turns typed values into strings and then goes through the same
 * filter, so request classes can list every possible parameter and keep only those that are set.
 */
using System;
using System.Collections.Generic;

namespace BELTETRA.Api
{
    /// <summary>
    /// Wrapper of HashMap&lt;String, String&gt;
    /// </summary>
    public class BeltetraDictionary : Dictionary<String, String>
    {
        /// <summary>
        /// 24-hour clock, so 3:07 pm is written as "15:07:00" after the date part.
        /// </summary>
        private const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        public BeltetraDictionary()
            : base()
        {

        }

        /// <summary>
        /// Copies every entry as given, without the empty-value filter that Add applies.
        /// </summary>
        public BeltetraDictionary(IDictionary<string, string> dictionary)
            : base(dictionary)
        {

        }

        /// <summary>
        /// A boxed int?, long? and so on arrives as its underlying value or as null, so an unset
        /// int? takes the null branch and is then dropped. Booleans become "true" or "false", and
        /// doubles use the invariant culture, so 1.5 is "1.5" under any culture.
        /// </summary>
        public void Add(String key, Object value)
        {
            String newValue = null;
            if (value == null)
                newValue = null;
            else if (value is String)
                newValue = (String)value;
            else if (value is Nullable<DateTime>)
                newValue = ((Nullable<DateTime>)value).Value.ToString(DATE_TIME_FORMAT);
            else if (value is Nullable<int>)
                newValue = ((Nullable<int>)value).Value.ToString();
            else if (value is Nullable<long>)
                newValue = ((Nullable<long>)value).Value.ToString();
            else if (value is Nullable<double>)
                newValue = ((Nullable<double>)value).Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            else if (value is Nullable<Boolean>)
                newValue = ((Nullable<Boolean>)value).Value.ToString().ToLower();
            else
                newValue = value.ToString();

            this.Add(key, newValue);
        }

        /// <summary>
        /// This hides Dictionary.Add, so collection initializers with string values land here. A
        /// duplicate key that passes the filter still throws ArgumentException from base.Add.
        /// </summary>
        public void Add(String key, String value)
        {
            if (!String.IsNullOrEmpty(key) && !String.IsNullOrEmpty(value))
            {
                base.Add(key, value);
            }
        }

        /**
         * 追加字典 如果集合中的key有重复的，会覆盖dict集合中的值
         * @param dict 字典参数
         */
        public void AddAll(IDictionary<string, string> dict)
        {

            // A null or empty source adds nothing. Each entry passes the same filter as Add, so
            // empty values are skipped.
            if (dict != null && dict.Count > 0)
            {
                IEnumerator<KeyValuePair<string, string>> demo = dict.GetEnumerator();
                while (demo.MoveNext())
                {
                    KeyValuePair<string, string> item = demo.Current;
                    if (!String.IsNullOrEmpty(item.Key) && !String.IsNullOrEmpty(item.Value))
                    {
                        // Unlike Add, the indexer replaces an existing key instead of throwing.
                        this[item.Key] = item.Value;
                    }
                }
            }
        }
    }
}
