/*
 * Provides static text helpers. They quote and escape text for CSV and SQL, strip keywords, cut or
 * pad strings to a width, and convert between full-width and half-width forms. They also step
 * numbered codes and check postcode and mobile formats with regexes. Each method works only on its
 * arguments, and StrNoAdd and ValidateMobileSMS use static regexes that are built once and reused.
 */
using System;
using System.Web;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;

namespace jalrero.KSOrderPrint.Common
{
    /// <summary>
    /// 文本帮助
    /// </summary>
    public class TextHelper
    {
        /// <summary>
        /// This only wraps the text in quotes and does not double embedded quotes, so use CSVQuote
        /// for free text.
        /// </summary>
        public static string CSVColQuote(string col)
        {
            return "\"" + col + "\"";
        }

        public static string CSVQuote(string s, bool addQuoteLR)
        {
            // Doubling quotes is the CSV escape: a"b becomes a""b.
            s = s.Replace("\"", "\"\"");
            // Only the CRLF pair is removed, so a lone CR or LF stays. ASCII commas become
            // full-width commas so the field cannot split even without quotes: x,y gives x，y.
            s = s.Replace("\r\n", "").Replace(",", "，"); 
            if (addQuoteLR)
            {
                s = "\"" + s + "\"";
            }
            return s;
        }

        /// <summary>
        /// 过滤关键词
        /// </summary>
        /// <param name="filterWords">身份词（多个之间以空格分隔）</param>
        /// <param name="content">原始商品标题</param>
        /// <returns>过滤身份词之后商品标题</returns>
        public static string FilterWords(string filterWords, string content)
        {
            if (!string.IsNullOrEmpty(filterWords))
            {
                //初始化过滤关键词
                filterWords = System.Text.RegularExpressions.Regex.Replace(filterWords, " +", " ");
                // Runs of spaces were collapsed to one, so only a leading or trailing space can
                // give an empty entry, and the Trim check below skips it.
                string[] splitChar = filterWords.Split(' ');
                if (splitChar.Length == 0)       //身份词格式不正确
                    return content;
                else
                {
                    //过滤身份词
                    foreach (var s in splitChar)
                    {
                        if (s.Trim().Length > 0)
                            content = content.Replace(s, "");
                    }
                }
            }
            return content;
        }

        /// <summary>
        /// 截取固定长度
        /// </summary>
        /// <param name="str">string</param>
        /// <param name="len">长度</param>
        /// <param name="addTail">是否添加“...”</param>
        /// <returns></returns>
        public static string FixLen(string str, int len, bool addTail)
        {
            if (str == null)
            {
                str = "";
            }
            if (addTail)
            {
                // Three characters are kept for the ellipsis. FixLen("abcdefgh", 6, true) cuts at
                // 3 and returns abc..., which is six characters. If len is under 3, the cut length
                // is negative and Substring throws.
                len -= 3;
            }
            if (str.Length > len)
            {
                str = str.Substring(0, len) + (addTail ? "..." : "");
            }
            return str;
        }

        public static bool IsNumber(string str)
        {
            // An empty string has no character to fail, so it returns true. char.IsDigit also
            // accepts non-ASCII decimal digits such as full-width ones, while a minus sign or a
            // point fails.
            foreach (char c in str)
            {
                if (!char.IsDigit(c))
                {
                    return false;
                }
            }
            return true;
        }

        public static string MakeFixNumberString(int n, int len)
        {
            return MakeFixNumberString((long)n, len);
        }
        public static string MakeFixNumberString(long n, int len)
        {
            string s = n.ToString();
            // The number is padded on the left with zeros but never cut: 7 with len 3 gives 007,
            // and 12345 with len 3 stays 12345.
            while (s.Length < len)
            {
                s = "0" + s;
            }
            return s;
        }

        public static string ParseOne(string pattern, string input)
        {
            Match m = (new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline)).Match(input);
            // The pattern needs a capture group. The result is null when there is no match or
            // group 1 took no part; otherwise it is group 1, trimmed. Singleline lets a dot match
            // across line breaks.
            if (m.Success && m.Groups[1].Success)
            {
                return m.Groups[1].Value.Trim();
            }
            else
            {
                return null;
            }
        }

        public static string SqlQuote(string s)
        {
            // Single quotes are doubled for use inside a SQL string literal, so it's becomes
            // it''s; a null argument throws.
            return s.Replace("'", "''");
        }

        /// <summary>
        /// 将字符串中的全角字符转为半角（SBC case to DBC case）　
        /// 
        /// 说明: 
        /// 　　全角空格为12288，
        /// 半角空格为32 
        /// 　　其他字符半角(33-126)与全角(65281-65374)的对应关系是：
        /// 均相差65248　
        /// 　
        /// </summary>
        /// <param name="input">任意字符串</param>
        /// <returns>半角字符串</returns>
        public static string StringToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // For example, full-width Ａ (65313) minus 65248 gives A (65); characters outside
                // the range stay as they are.
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        /// <summary>
        /// 将字符串全部转换成全角
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string StringToSBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 32)
                {
                    c[i] = (char)12288;
                    continue;
                }
                // Every character below 127 except space is shifted, so A (65) becomes 65313;
                // characters from 127 up are left alone.
                if (c[i] < 127)
                    c[i] = (char)(c[i] + 65248);
            }
            return new string(c);
        }

        /// <summary>
        /// 字符串的增减 "自增或自减,-计数" 暂不支持中文，如 s7
        /// </summary>
        /// <param name="no"></param>
        /// <param name="step">+-步数,为0表示不需要重排序</param>
        /// <param name="rule">重排序方式</param>
        public static string StrNoAdd(string no, long step, string rule)
        {
            // A step of 0 means no renumbering, so the input comes back unchanged even if it holds
            // no digits.
            if (step == 0)
            {
                return no;
            }
            // Input that converts to a nonzero number takes the plain numeric branch; otherwise
            // the regex branch steps the first run of digits inside the text.
            long lNo = DataConvert.ToLong(no);
            string result;
            if (lNo == 0)
            {
                string tempStr = no;
                try
                {
                    // _regNo splits the text into leading non-digits, the first run of digits and
                    // everything after it. For example, s7 with step 1 and rule 1 gives prefix s
                    // and digits 7, and returns s8.
                    Match m = _regNo.Match(no);
                    if (m.Success)
                    {
                        string preString = m.Groups[1].Value;
                        string nString = m.Groups[2].Value;
                        string sufString = m.Groups[3].Value;
                        long lngTemp = DataConvert.ToLong(nString);
                        // rule is read as an integer multiplier for step, so rule -1 counts down;
                        // a result below zero gives empty text.
                        lngTemp += step * DataConvert.ToInt(rule);
                        if (lngTemp < 0)
                        {
                            return "";
                        }
                        tempStr = lngTemp.ToString();
                        // Zero padding keeps the original digit width: a09b plus 2 gives a11b and
                        // a05 plus 1 gives a06, while s9 plus 1 widens to s10.
                        if (tempStr.Length > 0 && tempStr.Length < nString.Length)
                        {
                            while (tempStr.Length < nString.Length)
                            {
                                tempStr = "0" + tempStr;
                            }
                        }
                        return (preString + tempStr + sufString);
                    }
                    else
                    {
                        // Text with no digits at all gives empty text.
                        return "";
                    }
                }
                catch
                {
                    return "";
                }
            }
            else
            {
                result = no;
                try
                {
                    long lngResult = lNo + step * DataConvert.ToInt(rule);
                    if (lngResult < 0)
                    {
                        return "";
                    }
                    result = lngResult.ToString();
                    // Pure numbers follow the same width rule: 007 plus 1 gives 008, and 99 plus 1
                    // gives 100.
                    if (result.Length > 0 && result.Length < no.Length)
                    {
                        while (result.Length < no.Length)
                        {
                            result = "0" + result;
                        }
                    }
                    return result;
                }
                catch
                {
                    return "";
                }
            }
        }
       
        #region 邮编验证机
        /// <summary>
        /// [邮编数字验证]
        /// </summary>
        /// <param name="areaId">需要验证是邮编</param>
        /// <returns>返回一个bool类型，如果是则为true否则的话为false</returns>
        public static bool ValidateAreaId(string areaId)
        {
            // The postcode must be exactly six digits; in .NET, \d also matches non-ASCII decimal
            // digits.
            var areaRegex = new Regex("^\\d{6}$");//邮编的验证
            //Regex使用的正则表达式
            return areaRegex.IsMatch(areaId);
        }
        #endregion
        #region 验证手机号
        /// <summary>
        /// [验证手机号]
        /// </summary>
        /// <param name="mobileNo">验证的手机号</param>
        /// <returns>返回一个bool类型，如果是则为ture否则的话为false</returns>
        public static bool ValidateMobile(string mobileNo)
        {
            // The mobile number must be eleven digits: 1, then 3, 4, 5 or 8, then nine more. A
            // number beginning 17 fails here but passes ValidateMobileSMS.
            return Regex.IsMatch(mobileNo, "^1[3458][0-9]{9}$");
        }
        #endregion
        #region 验证手机号-短信
        /// <summary>
        /// [验证手机号-短信]
        /// </summary>
        /// <param name="mobileNo">验证的手机号</param>
        /// <returns>返回一个bool类型，如果是则为ture否则的话为false</returns>
        static readonly Regex _regMobileSMS = new Regex("^1[0-9]{10}$", RegexOptions.None);
        /// <summary>
        /// Any eleven digits starting with 1 pass; the regex is built once and reused across calls.
        /// </summary>
        public static bool ValidateMobileSMS(string mobileNo)
        {
            return _regMobileSMS.IsMatch(mobileNo);
        }
        #endregion

        /// <summary>
        /// 正则表达式的验证
        /// </summary>
        static readonly Regex _regNo = new Regex(
            @"(\D*)(\d+)(.*)",
            RegexOptions.IgnoreCase);

    }
}
