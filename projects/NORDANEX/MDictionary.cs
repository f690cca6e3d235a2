/*
 * Builds string-to-string parameter maps that silently skip any pair whose key or value is null or
 * empty. The object overload of Add first turns a typed value into a string and then hands it to
 * the filtering string overload. AddAll sends every entry through the same filter.
 */
using System;
using System.Collections.Generic;

namespace NORDANEX
{
    public class MDictionary : Dictionary<string, string>
    {
        /// <summary>
        /// A 24-hour pattern with no time zone or fractional seconds, used for every DateTime
        /// value.
        /// </summary>
        private const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        public MDictionary()
            : base()
        {
        }

        public MDictionary(IDictionary<string, string> dictionary)
            : base(dictionary)
        {
        }

        public void Add(string key, Object value)
        {
            String valueString;
            if (value == null)
            {
                valueString = null;
            }
            else if (value is String)
            {
                valueString = (String)value;
            }
            else if (value is DateTime?)
            {
                DateTime? temp = value as DateTime?;
                valueString = temp.Value.ToString(DATE_TIME_FORMAT);
            }
            else if (value is int?)
            {
                valueString = (value as int?).Value.ToString();
            }
            else if (value is long?)
            {
                valueString = (value as long?).Value.ToString();
            }
            else if (value is double?)
            {
                // The current culture decides the decimal separator.
                valueString = (value as double?).Value.ToString();
            }
            else if (value is Boolean?)
            {
                // Booleans become 1 for true and 0 for false.
                if (value == null || !(bool)value)
                {
                    valueString = "0";
                }
                else
                {
                    valueString = "1";
                }
            }
            else
            {
                valueString = value.ToString();
            }

            // This resolves to the string overload below, so a null result is dropped instead of
            // stored.
            this.Add(key, valueString);
        }

        /// <summary>
        /// This hides rather than overrides Dictionary.Add, so calls made through a Dictionary or
        /// IDictionary reference skip the filter. A duplicate key still throws from base.Add.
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
                foreach (KeyValuePair<string, string> item in dict)
                {
                    this.Add(item.Key, item.Value);
                }
            }
        }
    }
}
