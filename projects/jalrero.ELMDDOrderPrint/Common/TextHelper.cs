/*
 * Static text helpers for escaping CSV and SQL text, cutting text to a length, zero padding,
 * filtering words, converting between full-width and half-width forms, stepping the number inside
 * a code string, and checking formats. Each method works only on its arguments. The two static
 * regexes are built once and only read.
 */
using System;
using System.Text.RegularExpressions;

namespace jalrero.ELMDDOrderPrint.Common
{
    public class TextHelper
    {
        /// <summary>
        /// Splits a code into its leading non-digits, its first run of digits and the rest.
        /// "AB0099X" gives "AB", "0099" and "X", and any later digit runs stay in the third group.
        /// </summary>
        private static Regex _regNo = new Regex(@"(\D*)(\d+)(.*)", RegexOptions.IgnoreCase);
        private static Regex _regMobileSMS = new Regex(@"^1[0-9]{10}$", RegexOptions.None);

        public static string CSVColQuote(string col)
        {
            return "\"" + col + "\"";
        }

        public static string CSVQuote(string s, bool addQuoteLR)
        {
            // Quotes are doubled first. Then CRLF pairs are dropped and ASCII commas become
            // full-width ones, so the field cannot split a row even when unquoted; a lone \r or \n
            // stays. For example, a,"b" becomes a，""b"".
            s = s.Replace("\"", "\"\"");
            s = s.Replace("\r\n", "").Replace(",", "，");
            if (addQuoteLR)
                s = "\"" + s + "\"";
            return s;
        }

        /// <summary>
        /// 替换掉敏感词
        /// </summary>
        /// <param name="filterWords"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string FilterWords(string filterWords, string content)
        {
            if (!string.IsNullOrEmpty(filterWords))
            {
                // Collapsing runs of spaces keeps Split from producing empty words between them.
                // The empty word that a leading or trailing space produces is skipped by the Trim
                // check below.
                filterWords = Regex.Replace(filterWords," +"," ");
                string[] words = filterWords.Split(' ');
                if (words.Length == 0) return content;
                foreach (string s in words)
                {
                    if (s.Trim().Length > 0)
                    {
                        // Removal is case-sensitive and follows list order. Null content throws
                        // once the first non-empty word is reached.
                        content = content.Replace(s, "");
                    }
                }
            }
            return content;
        }


        /// <summary>
        /// 处理字符串长度
        /// </summary>
        /// <param name="str"></param>
        /// <param name="len"></param>
        /// <param name="addTail">当长度超过时是否添加尾部 如...</param>
        /// <returns></returns>
        public static string FixLen(string str, int len, bool addTail)
        {
            if (str == null)
                str = "";

            // Three characters are reserved for the tail: "abcdefgh" with len 6 gives "abc..."
            // with addTail and "abcdef" without it. With addTail, len must be at least 3, or
            // Substring gets a negative length and throws.
            if (addTail)
                len -= 3;


            if (str.Length > len)
                str = str.Substring(0, len) + (addTail ? "..." : "");
            return str;
        }

        public static bool IsNumber(string str)
        {
            // An empty string returns true. char.IsDigit also accepts non-ASCII decimal digits
            // such as full-width ones, while a sign or a decimal point returns false.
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
            // Longer values come back whole, and the zeros go before any minus sign: -5 with len 4
            // gives "00-5".
            while (s.Length < len)
            {
                s = "0" + s;
            }
            return s;
        }

        /// <summary>
        /// 提取正则小括号里的值
        /// </summary>
        /// <param name="pattern"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string ParseOne(string pattern, string input)
        {
            // The pattern is compiled on every call. The method returns null when nothing matches
            // or group 1 took no part in the match, which includes a pattern with no group.
            Regex regex = new Regex(pattern, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            Match m = regex.Match(input);
            if (m.Success && m.Groups[1].Success)
            {
                return m.Groups[1].Value.Trim();
            }
            return null;
        }

        public static string SqlQuote(string s)
        {
            return s.Replace("'", "''");
        }

        /// <summary>
        /// 转半角的函数(DBC case)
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
                // Codes 65281 to 65374 are the full-width forms of ASCII 33 to 126, offset by
                // 65248, so full-width A (65313) becomes 65.
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }



        /// <summary>
        /// 转全角的函数(SBC case) 
        /// </summary>
        /// <param name="input">任意字符串</param>
        /// <returns>全角字符串</returns>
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
                // Every other code below 127, control characters included, has 65248 added: A (65)
                // becomes 65313.
                if (c[i] < 127)
                    c[i] = (char)(c[i] + 65248);
            }
            return new string(c);
        }

        /// <summary>
        /// 快速递增或递减字符串
        /// </summary>
        /// <param name="no"></param>
        /// <param name="step"></param>
        /// <param name="rule"></param>
        /// <returns></returns>
        public static string StrNoAdd(string no, long step, string rule)
        {


            if (step == 0) return no;
            long no2 = Renrafen.CommonUtil.DataConvert.ToLong(no);
            // When DataConvert.ToLong gives 0 for the whole string, the first digit run is found
            // with the regex and stepped. Otherwise the converted number is stepped and padded to
            // the input's length.
            if (no2 == 0)
            {
                string result = no;
                try
                {

                    Match m = _regNo.Match(no);
                    if (m.Success)
                    {
                        string p1 = m.Groups[1].Value;
                        string p2 = m.Groups[2].Value;
                        string p3 = m.Groups[3].Value;
                        // rule acts as a multiplier on step. With "AB0099X", step 1 and rule "1",
                        // the 99 becomes 100, is padded to "0100", and is rejoined as "AB0100X".
                        long longp2 = Renrafen.CommonUtil.DataConvert.ToLong(p2) + step*Renrafen.CommonUtil.DataConvert.ToInt(rule);
                        // A negative result, a string with no digits, or any exception gives an
                        // empty string rather than the input.
                        if (longp2 < 0)
                        {
                            return "";
                        }

                        result = longp2.ToString();
                        // Padding restores the original digit width but never cuts it, so 999 plus
                        // 1 gives 1000.
                        if (result.Length > 0 && result.Length < p2.Length)
                        {
                            while (result.Length < p2.Length)
                            {
                                result = "0" + result;
                            }
                        }


                        result = p1 + result + p3;

                        return result;
                    }
                    return "";

                }
                catch
                {
                    return "";
                }

            }
            else
            {
                string result = no;
                try
                {
                    long l = no2 + step * Renrafen.CommonUtil.DataConvert.ToInt(rule);
                    if (l < 0)
                    {
                        return "";
                    }
 
                    result = l.ToString();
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

        public static bool ValidateAreaId(string areaId)
        {
            // \d also matches non-ASCII Unicode digits, and $ allows one trailing newline, so
            // "123456\n" passes.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^\d{6}$");
            return regex.IsMatch(areaId);

        }

        public static bool ValidateMobile(string mobileNo)
        {
            // Unlike ValidateMobileSMS, this requires the second digit to be 3, 4, 5 or 8.
            return System.Text.RegularExpressions.Regex.IsMatch(mobileNo, @"^1[3458][0-9]{9}$");
        }

        public static bool ValidateMobileSMS(string mobileNo)
        {
            return _regMobileSMS.IsMatch(mobileNo);
        }


    }
}
