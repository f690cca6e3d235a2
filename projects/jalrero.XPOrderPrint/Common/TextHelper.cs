/*
 * Stateless string helpers for CSV and SQL quoting, word filtering, truncation, zero-padding,
 * regex extraction, full-width/half-width conversion, number stepping and phone/area-id checks.
 * The only shared state is two Regex fields built once when the class is first used. StrNoAdd
 * reads _regNo and ValidateMobileSMS reads _regMobileSMS. StrNoAdd pads its results with leading
 * zeros the same way MakeFixNumberString does.
 */
using System;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;

namespace jalrero.XPOrderPrint.Common
{
    /// <summary>
    /// 文本处理功能
    /// </summary>
    public class TextHelper
    {
        /// <summary>
        /// 给列名加引号
        /// </summary>
        /// <param name="col">列名</param>
        /// <returns>CSV列引用</returns>
        public static string CSVColQuote(string col)
        {
            // Wraps the name without doubling any quotes inside it. CSVQuote is the method that
            // escapes embedded quotes.
            return "\"" + col + "\"";
        }

        /// <summary>
        /// CSV格式化文本
        /// </summary>
        /// <param name="s">字符串</param>
        /// <param name="addQuoteLR">是否增加左右引号</param>
        /// <returns>CSV格式化文本</returns>
        public static string CSVQuote(string s, bool addQuoteLR)
        {
            // Quotes are doubled first, so the wrapping quotes added below are never doubled
            // themselves.
            s = s.Replace("\"", "\"\"");
            // Only "\r\n" pairs are removed; a lone "\r" or "\n" stays. ASCII commas become
            // full-width commas, so an unquoted field cannot split on them.
            s = s.Replace("\r\n", "").Replace(",", "，");
            if (addQuoteLR)
                s = "\"" + s + "\"";
            return s;
        }

        /// <summary>
        /// 去除敏感词
        /// </summary>
        /// <param name="filterWords">敏感词字符串,以空格分隔</param>
        /// <param name="content">内容</param>
        /// <returns>去除敏感词后的内容</returns>
        public static string FilterWords(string filterWords, string content)
        {
            if (!string.IsNullOrEmpty(filterWords))
            {
                // Runs of spaces collapse to one, so consecutive separators do not yield many
                // empty words. A leading or trailing space still does.
                filterWords = Regex.Replace(filterWords, " +", " ");//用正则去除多个空格
                string[] words = filterWords.Split(' ');
                if (words.Length > 0)
                {
                    foreach (string word in words)
                    {
                        // Empty words are skipped, because Replace would throw on an empty search
                        // string.
                        if (word.Trim().Length > 0)
                        {
                            // Words are removed in list order, so text joined by an earlier
                            // removal can match a later word. With words "x ab", "axb" becomes
                            // "ab" and then "".
                            content = content.Replace(word, "");
                        }
                    }
                }
            }
            return content;
        }

        /// <summary>
        /// 固定长度
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="len">长度</param>
        /// <param name="addTail">是否添加'...'</param>
        /// <returns></returns>
        public static string FixLen(string str, int len, bool addTail)
        {
            if (str == null)
            {
                str = "";
            }
            if (addTail)
            {
                // Three characters are reserved for "..." so the final length stays within len.
                // For example, 12 characters with len 10 gives 7 characters plus "...". With
                // addTail, len must be at least 3, or Substring throws.
                len -= 3;
            }
            // Strings already within the limit come back untouched, with no "..." added.
            if (str.Length > len)
            {
                str = str.Substring(0, len) + (addTail ? "..." : "");
            }
            return str;
        }

        /// <summary>
        /// 判断字符串是否为数字
        /// </summary>
        /// <param name="str">需要判断的字符串</param>
        /// <returns>真或假</returns>
        public static bool IsNumber(string str)
        {
            // char.IsDigit accepts any Unicode decimal digit, not only ASCII 0–9.
            foreach (char ch in str)
            {
                if (char.IsDigit(ch) == false)
                {
                    return false;
                }
            }

            // An empty string reaches here and counts as a number. A null string throws in the
            // loop.
            return true;
        }

        /// <summary>
        /// 转化成固定长度的字符串,整型,补0
        /// </summary>
        /// <param name="n">整形数据</param>
        /// <param name="len">长度</param>
        /// <returns>指定长度字符串</returns>
        public static string MakeFixNumberString(int n, int len)
        {
            return MakeFixNumberString((long)n, len);
        }

        /// <summary>
        /// 转化成固定长度的字符串,整型,补0
        /// </summary>
        /// <param name="n">长整形数据</param>
        /// <param name="len">长度</param>
        /// <returns>指定长度字符串</returns>
        public static string MakeFixNumberString(long n, int len)
        {
            string str = n.ToString();
            // Pads with leading zeros only. A value already longer than len is returned whole, not
            // cut. For example, 42 with len 5 gives "00042".
            while (str.Length < len)
            {
                str = "0" + str;
            }
            return str;
        }

        /// <summary>
        /// 正则表达式提取第一个匹配, 默认取一个小组
        /// </summary>
        /// <param name="pattern">匹配模式</param>
        /// <param name="input">输入.</param>
        /// <returns>匹配到的字符串</returns>
        public static string ParseOne(string pattern, string input)
        {
            // IgnoreCase is on, and Singleline lets "." match across newlines. The Regex is
            // rebuilt on every call.
            Regex re = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            Match m = re.Match(input);
            // Returns the trimmed first capture group of the first match. It returns null if
            // nothing matches or group 1 did not take part.
            if (m.Success && m.Groups[1].Success)
            {
                return m.Groups[1].Value.Trim();
            }
            return null;
        }

        /// <summary>
        /// 将T-SQL语言中的单引号(')变成(')
        /// 一边可以传给SQL-SERVER
        /// </summary>
        /// <param name="s">原字符串</param>
        /// <returns>替换后的新字符串</returns>
        public static string SqlQuote(string s)
        {
            // Doubles every single quote for a T-SQL string literal. Null input throws.
            return s.Replace("'", "''");
        }

        /// <summary>
        /// 输入字符串中的全角字符替换成半角字符
        /// </summary>
        /// <param name="input">全角字符串</param>
        /// <returns>半角字符串</returns>
        public static string StringToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // Code 12288 maps straight to 32 and skips the range test below.
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // Codes 65281–65374 shift down by 65248 onto 33–126; 65313 becomes 65, for
                // example. Everything else is left as is.
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        /// <summary>
        /// 输入字符串中的半角字符替换成全角字符
        /// </summary>
        /// <param name="input">半角字符串</param>
        /// <returns>全角字符串</returns>
        public static string StringToSBC(string input)
        {
            //半角转全角：
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // Code 32 maps to 12288, the reverse of StringToDBC's first rule.
                if (c[i] == 32)
                {
                    c[i] = (char)12288;
                    continue;
                }
                // Any other code below 127 shifts up by 65248, control characters included. Codes
                // 33–126 land on 65281–65374, the range StringToDBC maps back.
                if (c[i] < 127)
                    c[i] = (char)(c[i] + 65248);
            }
            return new string(c);
        }

        /// <summary>
        /// 编号增减
        /// </summary>
        /// <param name="no">单号</param>
        /// <param name="step">增减量</param>
        /// <returns>新编号</returns>
        public static string StrNoAdd(string no, long step, string rule)
        {
            // A step of zero returns no unchanged, even if it is not a number.
            if (step == 0)
            {
                return no;
            }
            // A result of 0, whether from "0" or from text that does not read as a number, sends
            // the input to the regex branch. That branch steps the first digit run inside
            // surrounding text.
            long lRes = DataConvert.ToLong(no);
            
            //0增减不了
            if (lRes == 0)
            {
                string strRes = no;
                try
                {
                    // _regNo splits the string into leading non-digits, the first digit run and
                    // everything after it. With no digit there is no match, and the method returns
                    // "".
                    Match m = _regNo.Match(no);
                    if (m.Success)
                    {
                        string str1 = m.Groups[1].Value;
                        string purestr = m.Groups[2].Value;
                        string str3 = m.Groups[3].Value;
                        // The digit run moves by step times rule. For example, "AB0099X" with a
                        // step times rule of 2 gives 101, which is padded to "0101", returning
                        // "AB0101X".
                        long pre = DataConvert.ToLong(purestr) + step * DataConvert.ToInt(rule);
                        // A result below zero returns "" rather than a negative number.
                        if (pre < 0)
                            return "";
                        strRes = pre.ToString();
                        // Zeros are added back up to the original digit run's width. Longer
                        // results are kept whole, so the number can widen.
                        if (strRes.Length > 0 && strRes.Length < purestr.Length)
                        {
                            while (strRes.Length < purestr.Length)
                            {
                                strRes = "0" + strRes;
                            }
                        }
                        return (str1 + strRes + str3);
                    }
                    else
                    {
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
                string strRes = no;
                try
                {
                    // For a plain number the whole value moves by step times rule. The result is
                    // padded to no's full length, so "0009" moved by 2 becomes "0011".
                    long s1 = (lRes + step * DataConvert.ToInt(rule));
                    if (s1 < 0)
                        return "";
                    strRes = s1.ToString();
                    if (strRes.Length > 0 && strRes.Length < no.Length)
                    {
                        while (strRes.Length < no.Length)
                        {
                            strRes = "0" + strRes;
                        }
                    }
                    return strRes;
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 验证区域编号
        /// </summary>
        /// <param name="areaId">6位区域编号</param>
        /// <returns>真或假</returns>
        public static bool ValidateAreaId(string areaId)
        {
            // Accepts exactly six digits and nothing else.
            Regex re = new Regex(@"^\d{6}$");
            return re.IsMatch(areaId);
        }

        /// <summary>
        /// 验证手机
        /// </summary>
        /// <param name="mobileNo">手机号码</param>
        /// <returns>真或假</returns>
        public static bool ValidateMobile(string mobileNo)
        {
            // Exactly 11 digits: 1, then 3 to 9, then nine more.
            return System.Text.RegularExpressions.Regex.IsMatch(mobileNo, @"^1[3-9][0-9]{9}$");
        }
        /// <summary>
        /// Any 11 digits starting with 1. This is looser than ValidateMobile, which also limits the
        /// second digit to 3–9.
        /// </summary>
        private static Regex _regMobileSMS = new Regex(@"^1[0-9]{10}$", RegexOptions.None);

        /// <summary>
        /// 验证短信用的手机. 只要是11位的1开头的手机判定有效
        /// </summary>
        /// <param name="mobileNo">手机号码</param>
        /// <returns>真或假</returns>
        public static bool ValidateMobileSMS(string mobileNo)
        {
            return _regMobileSMS.IsMatch(mobileNo);
        }

        /// <summary>
        /// Used by StrNoAdd. Groups 1–3 are the leading non-digits, the first digit run and the
        /// remainder. With no anchor, the leftmost match starts at index 0.
        /// </summary>
        private static Regex _regNo = new Regex(@"(\D*)(\d+)(.*)", RegexOptions.IgnoreCase);
    }
}
