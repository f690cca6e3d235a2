/*
 * Static string helpers for CSV quoting, word removal, fixed-length cutting, zero padding, regex
 * capture, SQL quote doubling, full-width and half-width conversion, document number stepping, and
 * phone or area code checks. Each method works on its arguments alone. The only shared state is
 * two precompiled patterns: one for the loose mobile check, and one that splits a number string
 * into prefix, first digit run and remainder.
 */
using Renrafen.CommonUtil;
using System;
using System.Text.RegularExpressions;

namespace jalrero.OrderSaleCount.Common
{
    /// <summary>
    /// 字符串操作
    /// </summary>
    public class TextHelper
    {
        static Regex _regMobileSMS = new Regex("^1[0-9]{10}$", RegexOptions.None);
        static Regex _regNo = new Regex(@"(\D*)(\d+)(.*)", RegexOptions.IgnoreCase);

        /// <summary>
        /// 给CSV列加上引号
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public static string CSVColQuote(string col)
        {
            // Wraps the value in double quotes without doubling any quotes inside it; CSVQuote
            // does that escaping.
            return "\"" + col + "\"";
        }

        /// <summary>
        /// 把一个字符串变成按CSV格式
        /// </summary>
        /// <param name="s"></param>
        /// <param name="addQuoteLR"></param>
        /// <returns></returns>
        public static string CSVQuote(string s, bool addQuoteLR)
        {
            // Quotes are doubled first, then CRLF pairs are removed (a lone CR or LF stays) and
            // ASCII commas become the full-width comma, so commas no longer act as separators. For
            // a"b,c with addQuoteLR true the result is "a""b，c".
            s = s.Replace("\"", "\"\"");
            s = s.Replace("\r\n", "").Replace(",", "，");
            if (addQuoteLR) s = "\"" + s + "\"";

            return s;
        }

        /// <summary>
        /// 过滤字符
        /// </summary>
        /// <param name="filterWords">例：中 美 泰</param>
        /// <param name="content">www.google.com中国台湾泰国</param>
        /// <returns></returns>
        public static string FilterWords(string filterWords, string content)
        {
            if (!string.IsNullOrEmpty(filterWords))
            {
                // Runs of spaces collapse to one before splitting. A leading or trailing space
                // still yields an empty token, which the Trim check skips. Words are removed in
                // list order, so removing one can create or break matches for later ones.
                filterWords = Regex.Replace(filterWords, " +", " ");
                string[] wordList = filterWords.Split(new char[] { ' ' });

                if (wordList.Length > 0)
                {
                    foreach (string w in wordList)
                    {
                        if (w.Trim().Length > 0)
                            content = content.Replace(w, "");
                    }
                }
            }

            return content;
        }

        /// <summary>
        /// 按定定长度截断
        /// </summary>
        /// <param name="str"></param>
        /// <param name="len"></param>
        /// <param name="addTail"></param>
        /// <returns></returns>
        public static string FixLen(string str, int len, bool addTail)
        {
            if (str == null) str = "";

            // With addTail, three characters are reserved for "...", so len must be at least 3.
            // Any string longer than the reduced length is cut: "abcdefghij" with len 8 becomes
            // "abcde...".
            if (addTail) len -= 3; //结尾是...，留出位置。

            if (str.Length > len)
            {
                str = str.Substring(0, len) + (addTail ? "..." : "");
            }

            return str;
        }

        /// <summary>
        /// 检查是否纯数字字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsNumber(string str)
        {
            // An empty string returns true. char.IsDigit also accepts decimal digits from other
            // Unicode scripts, not only 0 to 9.
            foreach (char c in str)
            {
                if (!char.IsDigit(c)) return false;
            }

            return true;
        }

        /// <summary>
        /// 生成固定长度的数字字符(0～9), 如:0015,0221
        /// </summary>
        /// <param name="n"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static string MakeFixNumberString(int n, int len)
        {
            return MakeFixNumberString((long)n, len);
        }

        /// <summary>
        /// 生成固定长度的数字字符(0～9), 如:0015
        /// </summary>
        /// <param name="n"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static string MakeFixNumberString(long n, int len)
        {
            string ret = n.ToString();

            // Pads with "0" on the left until len is reached; longer numbers are returned
            // unchanged. (15, 4) gives 0015 and (12345, 4) gives 12345.
            while (ret.Length < len)
                ret = "0" + ret;

            return ret;
        }

        /// <summary>
        /// 解析单个
        /// </summary>
        /// <param name="pattern"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string ParseOne(string pattern, string input)
        {
            // The pattern is compiled on each call with Singleline and IgnoreCase. Only capture
            // group 1 is returned, trimmed; null is returned when there is no match or group 1 did
            // not take part.
            Regex reg = new Regex(pattern, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            Match m = reg.Match(input);

            if (m.Success && m.Groups[1].Success)
            {
                return m.Groups[1].Value.Trim();
            }

            return null;
        }

        /// <summary>
        /// 将SQL单引号变成两个单引号,以进行正确的SQL转义
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string SqlQuote(string s)
        {
            return s.Replace("'", "''");
        }

        /// <summary>
        /// SBC全角
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string StringToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // Code point 12288 becomes the ordinary space 32, and code points 65281 to 65374
                // move down by 65248 onto 33 to 126. A full-width "Ａ" (65313) becomes "A" (65).
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        /// <summary>
        /// DBC半角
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
                // The space becomes 12288, and every other code point below 127, control
                // characters included, moves up by 65248, so "A" (65) becomes 65313.
                if (c[i] < 127)
                    c[i] = (char)(c[i] + 65248);
            }
            return new string(c);
        }

        /// <summary>
        /// 业务单号变化
        /// </summary>
        /// <param name="no"></param>
        /// <param name="step"></param>
        /// <param name="rule"></param>
        /// <returns></returns>
        public static string StrNoAdd(string no, long step, string rule)
        {
            // A zero step returns the input untouched. Otherwise the amount added is step times
            // the integer value of rule, so step 2 with rule "1" adds 2.
            if (step == 0) return no;

            long accNo = DataConvert.ToLong(no);
            // When DataConvert.ToLong gives 0, the string goes through the pattern: only the first
            // digit run changes, and the prefix and remainder are kept. "A0099-X" plus 1 gives
            // "A0100-X", and "0000" plus 1 gives "0001".
            if (accNo == 0)
            {
                string NNo = no;
                try
                {
                    Match m = _regNo.Match(no);
                    if (m.Success)
                    {
                        string headStr = m.Groups[1].Value;
                        string numStr = m.Groups[2].Value;
                        string tailStr = m.Groups[3].Value;
                        long tmp = DataConvert.ToLong(numStr) + step * DataConvert.ToInt(rule);
                        // A negative result returns an empty string; so do a string with no digits
                        // and any exception.
                        if (tmp < 0) return "";
                        NNo = tmp.ToString();
                        // The digit run is padded back to its own original width; a result that is
                        // longer keeps its extra digit.
                        if (NNo.Length > 0 && NNo.Length < numStr.Length)   //不允许高位有0
                        {
                            while (NNo.Length < numStr.Length)
                            {
                                NNo = "0" + NNo;
                            }
                        }
                        return headStr + NNo + tailStr;
                    }
                    return "";
                }
                catch { return "";}
            }
            else
            {
                //不允许000000增加数字变成0000000所以加lng
                string NNo = no;

                try
                {
                    long lng = accNo + step * DataConvert.ToInt(rule);
                    if (lng < 0) return "";
                    NNo = lng.ToString();
                    // Whole-number input is padded to the full input length: "000123" plus 2 gives
                    // "000125", while "999" plus 1 gives "1000".
                    if (NNo.Length > 0 && NNo.Length < no.Length)   //不允许高位有0
                    {
                        while (NNo.Length < no.Length)
                        {
                            NNo = "0" + NNo;
                        }
                    }
                    return NNo;
                }
                catch { return "";}

            }
        }

        /// <summary>
        /// Accepts exactly six digit characters; the pattern is built on each call.
        /// </summary>
        public static bool ValidateAreaId(string areaId)
        {
            Regex reg = new Regex(@"^\d{6}$");
            return reg.IsMatch(areaId);
        }

        /// <summary>
        /// 手机号验证
        /// <param name="mobileNo">手机号</param>
        /// </summary>
        public static bool ValidateMobile(string mobileNo)
        {
            // Requires eleven characters: "1", then one of 3, 4, 5 or 8, then nine digits 0 to 9.
            // This is stricter than ValidateMobileSMS, which accepts any 11 digits starting with
            // 1.
            return Regex.IsMatch(mobileNo, @"^1[3458][0-9]{9}$");
        }

        /// <summary>
        /// 短信手机验证
        /// 因为联通等可能有更多的号，所以采取较松的办法验证，用11位数字即可：
        /// </summary>
        /// <param name="mobileNo"></param>
        /// <returns></returns>
        public static bool ValidateMobileSMS(string mobileNo)
        {
            return (_regMobileSMS.IsMatch(mobileNo));
        }



    }
}
