using System.Text.RegularExpressions;

namespace jalrero.XPOrderPrint.Common
{
    /// <summary>
    /// 验证类的功能
    /// </summary>
    public class Validator
    {
        /// <summary>
        /// 必填项验证
        /// </summary>
        /// <param name="value">需要验证的值</param>
        /// <returns>是否有效</returns>
        /// <example>Validator.RequerdField(value)</example>
        public static bool RequerdField(string value)
        {
            // Null and "" fail; whitespace-only strings pass.
            return value != null && value.Length > 0;
        }

        /// <summary>
        /// Email有效性验证
        /// </summary>
        /// <param name="value">邮箱地址</param>
        /// <returns>真或假</returns>
        /// <example>Validator.Email(value)</example>
        public static bool Email(string value)
        {
            string pattern = @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";
            return Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 数字和小数点
        /// </summary>
        /// <param name="value">字符串</param>
        /// <returns>真或假</returns>
        /// <example>Validator.Numeric(value)</example>
        public static bool Numeric(string value)
        {
            // Digits with an optional fraction: "1.5" passes, "1." and ".5" fail.
            string pattern = @"^\d+(?:\.\d+){0,1}$";
            return Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 浮点数
        /// </summary>
        /// <param name="value">数字型的字符串</param>
        /// <returns>真或假</returns>
        /// <example>Validator.Float(value)</example>
        public static bool Float(string value)
        {
            // Either a decimal with one or two fraction digits and no leading zero before the
            // point, or a positive integer without a leading zero. "0" and "1.234" fail; "0.25"
            // passes.
            string pattern = @"^(((0|[1-9]\d{0,})\.\d{1,2})|([1-9]*[1-9][0-9]*))$";
            return Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 数值型
        /// </summary>
        /// <param name="value">数字</param>
        /// <returns>真或假</returns>
        /// <example>Validator.Num(value)</example>
        public static bool Num(string value)
        {
            // Every part is optional, so "", "-" and "." all pass.
            string pattern = @"^\-?[0-9]*\.?[0-9]*$";
            return Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 正整数
        /// </summary>
        /// <param name="value">字符型数字:和为正整数</param>
        /// <returns>真或假</returns>
        /// <example>Validator.PositiveInteger(value)</example>
        public static bool PositiveInteger(string value)
        {
            if (value.StartsWith("-")) return false;
            // Rejects leading zeros and "0"; "10" passes.
            string pattern = @"^[1-9]*[1-9][0-9]*$";
            return Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 自然数
        /// </summary>
        /// <param name="value">字符型数字:和为非零自然数</param>
        /// <returns>真或假</returns>
        /// <example>Validator.PositiveNum(value)</example>
        public static bool PositiveNum(string value)
        {
            if (value.StartsWith("-")) return false;
            // Any non-empty digit string passes, including "0" and "007".
            string pattern = @"^[0-9]*[0-9][0-9]*$";
            return Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 整数
        /// </summary>
        /// <param name="value">字符串</param>
        /// <returns>真或假</returns>
        /// <example>Validator.Integer(value)</example>
        public static bool Integer(string value)
        {
            // A single leading '-' is dropped; the rest must be digits only.
            if (value.StartsWith("-")) value = value.Substring(1);
            string pattern = @"^\d+$";
            return Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 电话号码有效性验证
        /// </summary>
        /// <param name="value">电话号码</param>
        /// <returns>真或假</returns>
        /// <example>Validator.Phone(value)</example>
        public static bool Phone(string value)
        {
            // Anchored: the whole value must be 7-14 digits, with an optional area code.
            string pattern = @"^(\(\d{3,4}\)|\d{3,4}-|\s)?\d{7,14}$";
            return Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 邮政编码有效性验证
        /// </summary>
        /// <param name="value">邮编</param>
        /// <returns>真或假</returns>
        /// <example>Validator.ZipCode(value)</example>
        public static bool ZipCode(string value)
        {
            // Anchored: exactly six digits with a non-zero first digit.
            string pattern = @"^[1-9]{1}\d{5}$";
            return Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 身份证有效性验证
        /// </summary>
        /// <param name="value">身份证号</param>
        /// <returns>真或假</returns>
        /// <example>Validator.IdentityCard(value)</example>
        public static bool IdentityCard(string value)
        {
            // Anchored: exactly 18 or 15 digits.
            string pattern = @"^(\d{18}|\d{15})$";
            return Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 验证图片文件
        /// </summary>
        /// <param name="value">文件名</param>
        /// <returns>真或假</returns>
        /// <example>Validator.ImageFile(value)</example>
        public static bool ImageFile(string value)
        {
            string pattern = @"\.(?:jpg|gif|png|bmp|jpeg)$";
            // Checks only the extension at the end of the name, case-insensitive; "a.JPG" passes.
            return Regex.IsMatch(value, pattern, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 验证自定义类型
        /// </summary>
        /// <param name="value"></param>
        /// <param name="pattern"></param>
        /// <returns></returns>
        /// <example>Validator.ImageFile(value,pattern)</example>
        public static bool ValidateCustom(string value, string pattern)
        {
            return Regex.IsMatch(value, pattern, RegexOptions.IgnoreCase);
        }

        ///   <summary>   
        ///   是否全角
        ///   </summary>   
        ///   <param   name="str">需要验证的全角字符</param>   
        ///   <returns>返回是否是全角</returns>   
        public static bool IsDBC(string str)
        {
            char[] chr = str.ToCharArray();
            bool bol = true;
            foreach (char t in chr)
            {
                if (t > 0xFF00 && t < 0xFF5F)
                {
                    bol = false;
                    break;
                }
            }
   
            return bol;
        }

        public static string ConvertToText(string source)
        {
string strOutput = null;
 
// Line breaks become spaces first because '.' below does not cross newlines. This lets the head,
// script and style removals span the original lines.
strOutput = source.Replace("\r", " ");
strOutput = strOutput.Replace("\n", " ");
strOutput = strOutput.Replace("\t", " ");
 
strOutput = Regex.Replace(strOutput, "(<head>).*(</head>)", string.Empty, RegexOptions.IgnoreCase);
// Opening tags with attributes are normalised to <script> and <style>, so the removal patterns
// that follow match them.
strOutput = Regex.Replace(strOutput, "<( )*script([^>])*>", "<script>", RegexOptions.IgnoreCase);
// Lazy: each block ends at its own closing tag, so text between separate blocks stays.
strOutput = Regex.Replace(strOutput, "(<script>).*?(</script>)", string.Empty, RegexOptions.IgnoreCase);
strOutput = Regex.Replace(strOutput, "<( )*style([^>])*>", "<style>", RegexOptions.IgnoreCase);
strOutput = Regex.Replace(strOutput, "(<style>).*?(</style>)", string.Empty, RegexOptions.IgnoreCase);
strOutput = Regex.Replace(strOutput, "<( )*td([^>])*>", " ", RegexOptions.IgnoreCase);
strOutput = Regex.Replace(strOutput, "<( )*br( )*>", "\r", RegexOptions.IgnoreCase);
strOutput = Regex.Replace(strOutput, "<( )*li( )*>", "\r", RegexOptions.IgnoreCase);
strOutput = Regex.Replace(strOutput, "<( )*tr([^>])*>", "\r\r", RegexOptions.IgnoreCase);
strOutput = Regex.Replace(strOutput, "<( )*p([^>])*>", "\r\r", RegexOptions.IgnoreCase);
// Runs after the br/li/tr/p rules so their breaks are kept and all remaining tags are stripped.
strOutput = Regex.Replace(strOutput, @"<[^>]*>", string.Empty, RegexOptions.IgnoreCase);
 
strOutput = Regex.Replace(strOutput, "&amp;", "&", RegexOptions.IgnoreCase);
strOutput = Regex.Replace(strOutput, "&nbsp;", " ", RegexOptions.IgnoreCase);
strOutput = Regex.Replace(strOutput, "&lt;", "<", RegexOptions.IgnoreCase);
strOutput = Regex.Replace(strOutput, "&gt;", ">", RegexOptions.IgnoreCase);
 
// Any other entity of 2-6 characters is dropped rather than decoded.
strOutput = Regex.Replace(strOutput, @"&(.{2,6});", string.Empty, RegexOptions.IgnoreCase);
 
strOutput = Regex.Replace(strOutput, @" ( )+", " ");
strOutput = Regex.Replace(strOutput, @"(\r)( )+(\r)", "\r\r");
// Each run of paired \r becomes a single CRLF.
strOutput = Regex.Replace(strOutput, @"(\r\r)+", "\r\n");
return strOutput;
        }

        public static bool SpecialChar(string str)
        {
// True if the string contains any of % & ' , ; = ? $ or ".
string pattern = @"[%&',;=?$\""]+";
            return Regex.IsMatch(str, pattern);
        }

         /// <summary>
        /// 判断是否含有中文

        /// </summary>
        public static bool IsChina(string str)
        {
            // True if any character is in the CJK range U+4E00..U+9FA5.
            string pattern = "[\u4e00-\u9fa5]+";
            return Regex.IsMatch(str, pattern);
        }
    }
}
