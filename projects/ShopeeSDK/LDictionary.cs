/*
 * Converts typed values into request-parameter strings and silently drops any entry whose key or
 * value is null or empty. The object overload formats the value, then passes it to the string
 * overload, which filters before storing. Booleans become "0" or "1" here, where ShopeeDictionary
 * writes "true" or "false".
 */
using System;
using System.Collections.Generic;

namespace ShopeeSDK
{
    public class LDictionary : Dictionary<string, string>
    {
        private const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        public LDictionary()
        {
        }

        /// <summary>
        /// Copies the entries straight into the base dictionary, so entries added this way skip the
        /// null and empty filtering.
        /// </summary>
        public LDictionary(IDictionary<string, string> dictionary)
            : base(dictionary)
        {
        }

        /// <summary>
        /// Type tests run in order, and a boxed int matches the Int32? test. Null goes to the
        /// string overload and is dropped there, and unlisted types fall back to their own
        /// ToString.
        /// </summary>
        public void Add(string key, Object value)
        {
            if (value == null)
            {
                Add(key, (string)null);
            }
            else if (value is String)
            {
                Add(key, (string)value);
            }
            else if (value is DateTime?)
            {
                Add(key, ((DateTime?)value).Value.ToString(DATE_TIME_FORMAT));
            }
            else if (value is Int32?)
            {
                Add(key, ((Int32?)value).Value.ToString());
            }
            else if (value is Int64?)
            {
                Add(key, ((Int64?)value).Value.ToString());
            }
            else if (value is Double?)
            {
                // Invariant culture keeps a dot as the decimal separator, so 2.5 is sent as "2.5"
                // even where the current culture writes "2,5".
                Add(key, ((Double?)value).Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else if (value is Boolean?)
            {
                if (value == null || ((Boolean?)value).Value == false)
                {
                    Add(key, "0");
                }
                else
                {
                    Add(key, "1");
                }
            }
            else
            {
                Add(key, value.ToString());
            }
        }

        /// <summary>
        /// This hides the base Add, so collection initializers and AddAll pass through this filter.
        /// A duplicate key still reaches base.Add, which throws ArgumentException.
        /// </summary>
        public void Add(string key, string value)
        {
            if (!String.IsNullOrEmpty(key)
                    && !String.IsNullOrEmpty(value))
            {
                base.Add(key, value);
            }
        }

        public void AddAll(IDictionary<string, string> dict)
        {
            // A null or empty source is a no-op.
            if (dict != null && dict.Count > 0)
            {
                IEnumerator<KeyValuePair<string, string>> it = dict.GetEnumerator();
                while (it.MoveNext())
                {
                    var item = it.Current;
                    this.Add(item.Key, item.Value);
                }
            }
        }
    }
}
