/*
 * Static input checks built mostly on regular expressions, plus a character-range scan and an
 * HTML-to-text converter. Patterns anchored with ^ and $ must match the whole value, while
 * unanchored ones such as IsChina and SpecialChar need a match anywhere. Except for RequerdField,
 * a null argument throws instead of returning false.
 */
namespace jalrero.OrderSaleCount.Common
{
    using System;
    using System.Text.RegularExpressions;

    public class Validator
    {
        public static bool Email(string value)
        {
            string pattern = @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";
            return Regex.IsMatch(value, pattern);
        }

        public static bool Float(string value)
        {
            // Accepts either a decimal with one or two fraction digits, such as "0.5" or "12.25",
            // or a whole number without a leading zero; "0", "1.234" and "01" fail.
            string pattern = @"^(((0|[1-9]\d{0,})\.\d{1,2})|([1-9]*[1-9][0-9]*))$";
            return Regex.IsMatch(value, pattern);
        }

        public static bool IdentityCard(string value)
        {
            // Anchored; the whole value must be exactly 18 or 15 digits.
            string pattern = @"^(\d{18}|\d{15})$";
            return Regex.IsMatch(value, pattern);
        }

        public static bool ImageFile(string value)
        {
            // Only the ending is checked, case-insensitively, so "photo.JPG" passes whatever the
            // rest of the name is.
            string pattern = @"\.(?:jpg|gif|png|bmp|jpeg)$";
            return Regex.IsMatch(value, pattern, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Anchored, so the whole value must be digits after a single optional leading minus sign.
        /// </summary>
        public static bool Integer(string value)
        {
            // A lone "-" leaves an empty string, which fails \d+, and "--5" keeps one minus and
            // fails.
            if (value.StartsWith("-"))
            {
                value = value.Substring(1);
            }
            string pattern = @"^\d+$";
            return Regex.IsMatch(value, pattern);
        }

        public static bool IsChina(string str)
        {
            // True if any character falls in the common CJK ideograph range, U+4E00 to U+9FA5.
            string pattern = "[一-龥]+";
            return Regex.IsMatch(str, pattern);
        }

        public static bool IsDBC(string str)
        {
            bool flag = true;
            foreach (char ch in str.ToCharArray())
            {
                // Returns false on the first character from U+FF01 to U+FF5E, the full-width ASCII
                // forms; an empty string returns true.
                if ((ch > 65280) && (ch < 0xff5f))
                {
                    flag = false;
                    break;
                }
            }
            return flag;
        }

        public static bool Num(string value)
        {
            // Every part is optional, so "", "-", "." and "-." all match, as does "-1.5".
            string pattern = @"^\-?[0-9]*\.?[0-9]*$";
            return Regex.IsMatch(value, pattern);
        }

        public static bool Numeric(string value)
        {
            // Unsigned, with an optional fraction that needs at least one digit: "03" and "3.5"
            // pass, "3." and "-3" fail.
            string pattern = @"^\d+(?:\.\d+){0,1}$";
            return Regex.IsMatch(value, pattern);
        }

        public static bool PositiveInteger(string value)
        {
            if (value.StartsWith("-"))
            {
                return false;
            }
            // The first digit must be 1 to 9, so "0" and "012" fail.
            string pattern = @"^[1-9]*[1-9][0-9]*$";
            return Regex.IsMatch(value, pattern);
        }

        public static bool PositiveNum(string value)
        {
            if (value.StartsWith("-"))
            {
                return false;
            }
            // The pattern reduces to one or more digits, so "0" and "007" pass.
            string pattern = @"^[0-9]*[0-9][0-9]*$";
            return Regex.IsMatch(value, pattern);
        }

        public static bool Phone(string value)
        {
            // An optional prefix of three or four digits in parentheses, three or four digits plus
            // a hyphen, or one whitespace character, followed by 7 to 14 digits: "123-4567890"
            // passes.
            string pattern = @"^(\(\d{3,4}\)|\d{3,4}-|\s)?\d{7,14}$";
            return Regex.IsMatch(value, pattern);
        }

        public static bool ZipCode(string value)
        {
            // Six digits with a non-zero first digit.
            string pattern = @"^[1-9]{1}\d{5}$";
            return Regex.IsMatch(value, pattern);
        }

        public static bool RequerdField(string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        public static bool SpecialChar(string str)
        {
            // True if the value contains any of % & ' , ; = ? $ ".
            string pattern = "[%&',;=?$\"]+";
            return Regex.IsMatch(str, pattern);
        }

        public static string ConvertToText(string source)
        {
            // Line breaks and tabs become spaces first, so the greedy head pattern removes
            // everything from the first <head> to the last </head>.
            string str = source.Replace("\r", " ");
            str = str.Replace("\n", " ");
            str = str.Replace("\t", " ");
            str = Regex.Replace(str, @"(<head>).*(</head>)", string.Empty, RegexOptions.IgnoreCase);
            // Script and style opening tags are reduced to a bare form so the lazy patterns that
            // follow can remove each block with its content.
            str = Regex.Replace(str, @"<( )*script([^>])*>", "<script>", RegexOptions.IgnoreCase);
            str = Regex.Replace(str, @"(<script>).*?(</script>)", string.Empty, RegexOptions.IgnoreCase);
            str = Regex.Replace(str, @"<( )*style([^>])*>", "<style>", RegexOptions.IgnoreCase);
            str = Regex.Replace(str, @"(<style>).*?(</style>)", string.Empty, RegexOptions.IgnoreCase);
            // Cells become spaces, br and li become one \r, and tr and p become two, before all
            // remaining tags are removed.
            str = Regex.Replace(str, "<( )*td([^>])*>", " ", RegexOptions.IgnoreCase);
            str = Regex.Replace(str, "<( )*br( )*>", "\r", RegexOptions.IgnoreCase);
            str = Regex.Replace(str, "<( )*li( )*>", "\r", RegexOptions.IgnoreCase);
            str = Regex.Replace(str, "<( )*tr([^>])*>", "\r\r", RegexOptions.IgnoreCase);
            str = Regex.Replace(str, "<( )*p([^>])*>", "\r\r", RegexOptions.IgnoreCase);
            str = Regex.Replace(str, "<[^>]*>", string.Empty, RegexOptions.IgnoreCase);
            // Entities are decoded only after the tags are removed, so decoded < and > stay as
            // text. Any other entity of 2 to 6 characters is dropped.
            str = Regex.Replace(str, "&amp;", "&", RegexOptions.IgnoreCase);
            str = Regex.Replace(str, "&nbsp;", " ", RegexOptions.IgnoreCase);
            str = Regex.Replace(str, "&lt;", "<", RegexOptions.IgnoreCase);
            str = Regex.Replace(str, "&gt;", ">", RegexOptions.IgnoreCase);
            str = Regex.Replace(str, @"&(.{2,6});", string.Empty, RegexOptions.IgnoreCase);
            str = Regex.Replace(str, @" ( )+", " ");
            str = Regex.Replace(str, @"(\r)( )+(\r)", "\r\r");
            // Runs of spaces collapse first, then each run of paired \r becomes one \r\n:
            // "<p>a<br>b" ends as "\r\na\rb".
            str = Regex.Replace(str, @"(\r\r)+", "\r\n");
            return str;
        }

        public static bool ValidateCustom(string value, string pattern)
        {
            // Case-insensitive and unanchored, so the pattern must carry its own ^ and $ to match
            // the whole value.
            return Regex.IsMatch(value, pattern, RegexOptions.IgnoreCase);
        }
    }
}
