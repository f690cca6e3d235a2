using System;
using System.Globalization;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 数据转换：null、DBNull 或无法转换的值返回该类型的默认值（字符串为空串，日期为 DateTime.MinValue），不抛异常
    /// </summary>
    public static partial class DataConvert
    {
        private static bool IsEmpty(object value)
        {
            return value == null || value == DBNull.Value;
        }

        public static string ToString(object value)
        {
            return IsEmpty(value) ? string.Empty : value.ToString();
        }

        public static int ToInt(object value)
        {
            decimal d;
            if (value is bool)
            {
                return (bool)value ? 1 : 0;
            }
            if (!TryDecimal(value, out d) || d > int.MaxValue || d < int.MinValue)
            {
                return 0;
            }
            return (int)decimal.Truncate(d);
        }

        public static short ToShort(object value)
        {
            decimal d;
            if (!TryDecimal(value, out d) || d > short.MaxValue || d < short.MinValue)
            {
                return 0;
            }
            return (short)decimal.Truncate(d);
        }

        public static long ToLong(object value)
        {
            decimal d;
            if (value is bool)
            {
                return (bool)value ? 1 : 0;
            }
            if (!TryDecimal(value, out d) || d > long.MaxValue || d < long.MinValue)
            {
                return 0;
            }
            return (long)decimal.Truncate(d);
        }

        public static decimal ToDecimal(object value)
        {
            decimal d;
            return TryDecimal(value, out d) ? d : 0m;
        }

        public static double ToDouble(object value)
        {
            if (IsEmpty(value))
            {
                return 0d;
            }
            if (value is double || value is float)
            {
                return Convert.ToDouble(value);
            }
            double d;
            if (double.TryParse(value.ToString().Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d)
                || double.TryParse(value.ToString().Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out d))
            {
                return d;
            }
            return 0d;
        }

        /// <summary>
        /// 转布尔：true/false（不分大小写）、非零数字为 true，其余为 false
        /// </summary>
        public static bool ToBoolean(object value)
        {
            if (IsEmpty(value))
            {
                return false;
            }
            if (value is bool)
            {
                return (bool)value;
            }
            string s = value.ToString().Trim();
            bool b;
            if (bool.TryParse(s, out b))
            {
                return b;
            }
            decimal d;
            return TryDecimal(s, out d) && d != 0m;
        }

        public static bool StrToBool(string value)
        {
            return ToBoolean(value);
        }

        /// <summary>
        /// 转日期：无法转换时为 DateTime.MinValue
        /// </summary>
        public static DateTime ToDateTime(object value)
        {
            if (IsEmpty(value))
            {
                return DateTime.MinValue;
            }
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            DateTime dt;
            return DateTime.TryParse(value.ToString().Trim(), out dt) ? dt : DateTime.MinValue;
        }

        private static bool TryDecimal(object value, out decimal d)
        {
            d = 0m;
            if (IsEmpty(value))
            {
                return false;
            }
            if (value is IConvertible && !(value is string) && !(value is char) && !(value is DateTime) && !(value is bool))
            {
                try
                {
                    d = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                    return true;
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
            string s = value.ToString().Trim();
            return decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d)
                || decimal.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out d);
        }
    }
}
