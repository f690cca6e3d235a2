/*
 * A string-to-string dictionary whose Add overloads drop entries with an empty key or a null or
 * empty value and turn typed values into text. Request code can therefore add optional fields
 * without checking them first.
 */
using System;
using System.Collections.Generic;

namespace Pelrenix.Api
{
    public class PelrenixDictionary : Dictionary<string, string>
    {
        private const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        public PelrenixDictionary()
        {
        }

        /// <summary>
        /// Copies the given entries directly, so empty values in it are kept; only the Add
        /// overloads filter.
        /// </summary>
        public PelrenixDictionary(IDictionary<string, string> dictionary) : base(dictionary)
        {
        }

        /// <summary>
        /// Hides the base Add and routes the text through the string overload. A boxed int 5
        /// becomes "5", a DateTime uses DATE_TIME_FORMAT, and true becomes "true". Null gives null
        /// text, which the string overload then drops.
        /// </summary>
        public new void Add(string key, object value)
        {
            string text;
            if (value == null)
            {
                text = null;
            }
            else if (value is string)
            {
                text = (string)value;
            }
            else if (value is DateTime?)
            {
                text = (value as DateTime?).Value.ToString(DATE_TIME_FORMAT);
            }
            else if (value is int?)
            {
                text = (value as int?).Value.ToString();
            }
            else if (value is long?)
            {
                text = (value as long?).Value.ToString();
            }
            else if (value is double?)
            {
                text = (value as double?).Value.ToString();
            }
            else if (value is bool?)
            {
                text = (value as bool?).Value.ToString().ToLower();
            }
            else
            {
                text = value.ToString();
            }
            this.Add(key, text);
        }

        public new void Add(string key, string value)
        {
            // Empty keys and null or empty values are skipped silently; a key already present
            // still makes base.Add throw ArgumentException.
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
            {
                base.Add(key, value);
            }
        }

        public void AddAll(IDictionary<string, string> dict)
        {
            if (dict != null && dict.Count > 0)
            {
                IEnumerator<KeyValuePair<string, string>> enumerator = dict.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, string> current = enumerator.Current;
                    this.Add(current.Key, current.Value);
                }
            }
        }
    }
}
