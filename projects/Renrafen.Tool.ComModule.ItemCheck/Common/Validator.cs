using System;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.ComModule.ItemCheck.Common
{
    public class Validator
    {
        /// <summary>
        /// 检查属性值是否为空
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool RequerdField(string value)
        {
            // Null and the empty string both fail; a string of only spaces passes, since
            // whitespace is not trimmed.
            return !string.IsNullOrEmpty(value);
        }
        /// <summary>
        /// 是否电子邮件
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool Email(string value)
        {
            // Anchored at both ends, so the whole value must be a single address.
            string pattern = @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";

            return System.Text.RegularExpressions.Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 数字，小数点后数量不限
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool Numeric(string value)
        {
            // Anchored at both ends, so there is no sign and at most one fractional part: "12",
            // "12.345" pass, ".5", "12." and "-1" fail.
            string pattern = @"^\d+(?:\.\d+){0,1}$";

            return System.Text.RegularExpressions.Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 浮点数，小数点后可以两位
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool Float(string value)
        {
            // Either a decimal with one or two fractional digits ("0.5", "10.25") or an integer
            // with no leading zero ("25"). "0" on its own fails, as does "1.234".
            string pattern = @"^(((0|[1-9]\d{0,})\.\d{1,2})|([1-9]*[1-9][0-9]*))$";
            
            return System.Text.RegularExpressions.Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 小数，小数点后可变
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool Num(string value)
        {
            // Every part is optional, so the empty string, "-" and "." all match.
            string pattern = @"^\-?[0-9]*\.?[0-9]*$";

            return System.Text.RegularExpressions.Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 正数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool PositiveInteger(string value)
        {
            // The pattern cannot match a minus sign anyway; this early return only skips the
            // regex.
            if (value.StartsWith("-"))
                return false;
            // With no zero allowed as the first digit, "0" and "012" fail while "10" passes.
            string pattern = @"^[1-9]*[1-9][0-9]*$";

            return System.Text.RegularExpressions.Regex.IsMatch(value, pattern);
        }
        /// <summary>
        /// 非负整数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool PositiveNum(string value)
        {
            if (value.StartsWith("-"))
                return false;
            // Any run of digits, so "0" and "007" pass; the empty string fails because one digit
            // is required.
            string pattern = @"^[0-9]*[0-9][0-9]*$";

            return System.Text.RegularExpressions.Regex.IsMatch(value, pattern);
        }
        /// <summary>
        /// 整数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool Integer(string value)
        {
            // A single leading minus sign is allowed; it is dropped before the digit check.
            if (value.StartsWith("-"))
                value = value.Substring(1);

            // Anchored, so the whole remaining value must be digits.
            string pattern = @"^\d+$";

            return Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// 电话号码
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool Phone(string value)
        {
            // Anchored; the whole value must be 7 to 14 digits, with an optional
            // area code in brackets or followed by a hyphen.
            string pattern = @"^(\(\d{3,4}\)|\d{3,4}-|\s)?\d{7,14}$";

            return System.Text.RegularExpressions.Regex.IsMatch(value, pattern);
        }
        /// <summary>
        /// 邮政编码
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool ZipCode(string value)
        {
            // Anchored; the whole value must be a non-zero digit followed by exactly five digits.
            string pattern = @"^[1-9]{1}\d{5}$";

            return System.Text.RegularExpressions.Regex.IsMatch(value, pattern);
        }
        /// <summary>
        /// 身份证
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IdentityCard(string value)
        {
            // Anchored; the whole value must be exactly 18 or 15 digits.
            string pattern = @"^(\d{18}|\d{15})$";

            return System.Text.RegularExpressions.Regex.IsMatch(value, pattern);
        }
        /// <summary>
        /// 图片文件
        /// </summary>
        public static bool ImageFile(string value)
        {
            // The extension must end the string; matching ignores case, so ".JPG" passes.
            string pattern = @"\.(?:jpg|gif|png|bmp|jpeg)$";

            return System.Text.RegularExpressions.Regex.IsMatch(value, pattern, RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// 自定义验证
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool ValidateCustom(string value, string pattern)
        {
            // The caller's pattern is used as given with IgnoreCase added; anchoring is up to the
            // caller.
            return Regex.IsMatch(value, pattern, RegexOptions.IgnoreCase);
        }



        // 是否半角字符（不含全角字符）
        public static bool IsDBC(string str)
        {
            // Starts true, so an empty string returns true.
            bool IsDBC= true;
            char[] cs = str.ToCharArray();
            for (int i = 0; i < cs.Length; i++)
            {
                char c = cs[i];
                // No character may lie strictly between U+FF00 and U+FF5F (the full-width forms);
                // the first one inside that range ends the loop.
                if (c > '\xFF00' && c < '\xFF5F')
                {
                    IsDBC = false;
                    break;
                }
            }
            return IsDBC;
        }

        //将Html转换成纯文本
        public static string ConvertToText(string source)
        {
            // Line breaks and tabs are flattened first because "." in the patterns below does not
            // match "\n"; without this a multi-line head, script or style block would survive.
            string strText = source.Replace("\r", " ");
            strText = strText.Replace("\n", " ");
            strText = strText.Replace("\t", " ");

            // Remove Header 
            strText = Regex.Replace(strText, "(<head>).*(</head>)", string.Empty, RegexOptions.IgnoreCase);



            // Remove Scripts
            strText = Regex.Replace(strText, @"<( )*script([^>])*>", "<script>", RegexOptions.IgnoreCase);
            // Script opening tags were normalised to a bare "<script>" just above, so this pair
            // pattern catches tags that carry attributes.
            strText = Regex.Replace(strText, "(<script>).*?(</script>)", string.Empty, RegexOptions.IgnoreCase);

            // Remove Style 
            strText = Regex.Replace(strText, "<( )*style([^>])*>", "<style>", RegexOptions.IgnoreCase);
            // Same two-step normalise-then-remove as for scripts; the lazy match ends each
            // style block at its own closing tag.
            strText = Regex.Replace(strText, "(<style>).*?(</style>)", string.Empty, RegexOptions.IgnoreCase);


            // insert tabs in spaces of <td> tags
            strText = Regex.Replace(strText, "<( )*td([^>])*>", " ", RegexOptions.IgnoreCase);

            // insert line breaks in places of <BR> and <LI> tags 
            strText = Regex.Replace(strText, @"<( )*br( )*>", "\r", RegexOptions.IgnoreCase);
            // Only bare "<br>" and "<li>" are matched; "<br/>" or "<li class=...>" fall through to
            // the general tag strip and leave no break.
            strText = Regex.Replace(strText, @"<( )*li( )*>", "\r", RegexOptions.IgnoreCase);

            // insert line paragraphs (double line breaks) in palce if <TR>, <p> tags 
            strText = Regex.Replace(strText, "<( )*tr([^>])*>", "\r\r", RegexOptions.IgnoreCase);
            // "<( )*p" also matches any tag name starting with p, such as "<pre>" or "<param>".
            strText = Regex.Replace(strText, "<( )*p([^>])*>", "\r\r", RegexOptions.IgnoreCase);

            // Remove remaining tags like <a>, links, images, comments etc 
            strText = Regex.Replace(strText, @"<[^>]*>", string.Empty, RegexOptions.IgnoreCase);

            // replace special characters: 
            strText = Regex.Replace(strText, @"&amp;", "&", RegexOptions.IgnoreCase);
            // "&amp;" is decoded before "&lt;" and "&gt;", so "&amp;lt;" ends up as "<".
            strText = Regex.Replace(strText, @"&nbsp;", " ", RegexOptions.IgnoreCase);

            strText = Regex.Replace(strText, @"&lt;", "<", RegexOptions.IgnoreCase);

            strText = Regex.Replace(strText, @"&gt;", ">", RegexOptions.IgnoreCase);

            // Any other entity of two to six characters between "&" and ";" is dropped, not
            // decoded.
            strText = Regex.Replace(strText, @"&(.{2,6});", string.Empty, RegexOptions.IgnoreCase);

            // remove extra spaces within text 

            strText = Regex.Replace(strText, @" ( )+", " ");

            // Collapses lines that hold only spaces, so the next step sees them as consecutive
            // breaks.
            strText = Regex.Replace(strText, @"(\r)( )+(\r)", "\r\r");

            // Each run of paired "\r" becomes a single "\r\n"; for example a "<p>" giving "\r\r"
            // ends as one line break.
            strText = Regex.Replace(strText, @"(\r\r)+", "\r\n");

            return strText;
        }

        /// <summary>   
        /// 计算字符串字数（每个字符算一个）   
        /// </summary>   
        /// <param name="s"></param>   
        /// <returns></returns>   
        public static int CountContent(string s)
        {
            //构建英文字母与数字字符串   
            string enCode = "abcdefghijklmnopqrstuvwxyz";
            // Letters, digits, spaces, Chinese and others are counted apart, but only their total
            // is returned, which always equals s.Length.
            string enNumber = "0123456789";
            int enCount = 0;  //统计英文字母个数   
            int cnCount = 0;  //统计数字个数   
            int BlankCount = 0; //统计空格   
            int chCount = 0; //统计中文个数   
            int qtCount = 0; //统计其他字符
            string str = "";

            for (int i = 0; i < s.Length; i++)
            {
                // The string is walked one UTF-16 unit at a time, so a surrogate pair counts as
                // two.
                str = s.Substring(i, 1);
                if (enCode.IndexOf(str) != -1)
                {
                    enCount++;
                }
                else if (enCode.ToUpper().IndexOf(str) != -1)
                {
                    enCount++;
                }
                else if (enNumber.IndexOf(str) != -1)
                {
                    cnCount++;
                }
                else if (str == " ")
                {
                    BlankCount++;
                }
                else if (ValidateName(str))
                {
                    chCount++;
                }
                else
                {
                    qtCount++;
                }
            }


            int Count = enCount + cnCount + BlankCount + chCount + qtCount;

            return Count;
        }


        //是否为中文字符   
        private static bool ValidateName(string str)
        {
            // "{0,}" also lets the empty string match; here it is only called with single
            // characters.
            return System.Text.RegularExpressions.Regex.IsMatch(str, "^[一-龥]{0,}$");
        }


    }
}
