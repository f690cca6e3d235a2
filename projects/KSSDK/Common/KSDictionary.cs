/*
 * Builds string-to-string parameter maps. The object overload turns each value into text, and
 * every entry then passes through the string overload, which drops null or empty keys and values.
 */
using System;
using System.Collections.Generic;

namespace KSSDK.Common
{
    public class KSDictionary : Dictionary<string, string>
    {
        private const string DATE_TIME_FORMAT = "TimeStamp";

        public KSDictionary() : base() {}

        public KSDictionary(IDictionary<string, string> dictionary) : base(dictionary) { }

		/// <summary>
		/// Type checks run in order. A boxed int matches int?, so 5 becomes "5". A double uses the
		/// invariant culture, giving "1.5" and never "1,5". A bool becomes "true" or "false", and
		/// anything else, such as a list, falls back to its ToString.
		/// </summary>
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
			else if (value is DateTime?)
			{
				DateTime? _date = value as DateTime?;
				_value = GetTimeStamp(_date);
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
				_value = (value as double?).Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			else if (value is bool?)
			{
				_value = (value as bool?).Value.ToString().ToLower();
			}
			else
			{
				_value = value.ToString();
			}

			Add(key, _value);
		}
        /// <summary>
        /// Returns milliseconds since the Unix epoch as text, using the current UTC time when the
        /// value is null; a value one second past the epoch gives "1000".
        /// </summary>
        private static string GetTimeStamp(DateTime? Now) {

			var dtNow = DateTime.UtcNow;
			if (Now.HasValue) {
				dtNow = Now.Value.ToUniversalTime();
			}
			// The value is converted to UTC first, so a local DateTime is counted from the UTC epoch.
			long time = Convert.ToInt64((dtNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
			return time.ToString();
        }

        /// <summary>
        /// This hides the base Add instead of overriding it, so the filter applies only through a
        /// KSDictionary reference. A repeated key still reaches base.Add and throws.
        /// </summary>
        public new void Add(String key, String value) {
            if (!String.IsNullOrEmpty(key) && !String.IsNullOrEmpty(value))
            {
                base.Add(key, value);
            }
		}


		public void AddAll(IDictionary<string, string> dict)
        {
			if (dict != null && dict.Count > 0)
			{
				foreach (KeyValuePair<string, string> kvp in dict)
				{
					Add(kvp.Key, kvp.Value);
				}
			}
		}

	}
}
