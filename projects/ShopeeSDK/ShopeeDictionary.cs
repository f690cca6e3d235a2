/*
 * Builds API request parameters as strings, silently skipping any entry whose key or value is null
 * or empty. The object overload turns each supported type into text and then calls the string
 * overload, which does the filtering. The request classes fill this through collection
 * initializers, which bind to that filtering overload.
 */
using System;
using System.Collections.Generic;

namespace ShopeeSDK
{
    public class ShopeeDictionary : Dictionary<string, string>
    {
        private const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        public ShopeeDictionary()
        {
        }

        /// <summary>
        /// Copies the entries directly into the base dictionary, so null or empty values supplied
        /// here are kept.
        /// </summary>
        public ShopeeDictionary(IDictionary<string, string> dictionary)
            : base(dictionary)
        {
        }

        /// <summary>
        /// Branches are tested in order. A null value is routed to the string overload and
        /// discarded, and any type not listed uses its own ToString.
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
                // Formatting with invariant culture gives "0.75" rather than "0,75" under
                // comma-decimal cultures.
                Add(key, ((Double?)value).Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            else if (value is Boolean?)
            {
                // The bool's ToString yields "True" or "False", and lowering it sends "true" or
                // "false".
                Add(key, ((Boolean?)value).Value.ToString().ToLower());
            }
            else
            {
                Add(key, value.ToString());
            }
        }

        /// <summary>
        /// This hides the base Add, so initializers and AddAll are filtered here. A repeated key
        /// still reaches base.Add and throws ArgumentException.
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
            // A null or empty source adds nothing. Each entry is copied through the filtering Add.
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
