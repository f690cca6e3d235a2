/*
 * String helpers for CSV and SQL quoting, word filtering, fixed-length output, regex extraction,
 * full-width and half-width conversion, phone and area-code checks, and serial-number increments.
 * LogisticNoTool uses StrNoAdd as its generic next-waybill counter.
 */
namespace jalrero.PDDOrderPrint.Common
{
    using Renrafen.CommonUtil;
    using System;
    using System.Text.RegularExpressions;

    public class TextHelper
    {
        /// <summary>
        /// Precompiled check for any 11-digit number that starts with 1, looser than
        /// ValidateMobile.
        /// </summary>
        private static Regex _regMobileSMS = new Regex(@"^1[0-9]{10}$", RegexOptions.None);
        /// <summary>
        /// Captures the text before the first run of digits, that run, and everything after it;
        /// StrNoAdd changes only the middle group.
        /// </summary>
        private static Regex _regNo = new Regex(@"(\D*)(\d+)(.*)", RegexOptions.IgnoreCase);

        public static string CSVColQuote(string col)
        {
            // Wraps the value in quotes without escaping quotes inside it.
            return ("\"" + col + "\"");
        }

        public static string CSVQuote(string s, bool addQuoteLR)
        {
            // Embedded quotes are doubled, CRLF pairs are removed and ASCII commas become
            // full-width commas, so commas cannot split the field even when it is left unquoted.
            s = s.Replace("\"", "\"\"");
            s = s.Replace("\r\n", "").Replace(",","，");
            if (addQuoteLR)
            {
                s = "\"" + s + "\"";
            }
            return s;
        }

        public static string FilterWords(string filterWords, string content)
        {
            if (!string.IsNullOrEmpty(filterWords))
            {
                // Runs of spaces collapse to one before splitting, and each word is then removed
                // from content in turn. A null or empty word list returns content unchanged.
                filterWords = Regex.Replace(filterWords, " +", " ");
                string[] strArray = filterWords.Split(new char[] { ' ' });
                if (strArray.Length != 0)
                {
                    foreach (string str in strArray)
                    {
                        if (str.Trim().Length > 0)
                        {
                            content = content.Replace(str, "");

                        }
                    }
                }
            }
            return content;
        }

        /// <summary>
        /// 为字符串增加成定长
        /// </summary>
        /// <param name="str">需要固定长度的字符串</param>
        /// <param name="len">长度</param>
        /// <param name="addTail">是否需要增加...</param>
        /// <returns>返回固定长度字符串</returns>
        public static string FixLen(string str, int len, bool addTail)
        {
            if (str == null)
            {
                str = "";
            }
            // With addTail the three dots count toward len. For example, len 10 and a 12-character
            // string give the first 7 characters plus "...". Null becomes an empty string.
            if (addTail)
            {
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
            // An empty string counts as a number because the loop never runs, and char.IsDigit
            // also accepts non-ASCII decimal digits.
            foreach (char ch in str)
            {
                if (!char.IsDigit(ch))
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

        /// <summary>
        /// 生成定长字符串
        /// </summary>
        /// <param name="n"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static string MakeFixNumberString(long n, int len)
        {
            string text = n.ToString();
            // Left-pads with zeros up to len, so 42 with len 5 gives "00042"; longer values are
            // never cut.
            while (text.Length < len)
            {
                text = "0" + text;
            }
            return text;
        }

        public static string ParseOne(string pattern, string input)
        {
            // Compiled on every call with IgnoreCase and Singleline, so '.' also matches newlines.
            // The result is the trimmed first capture group, or null when there is no match or
            // group 1 took no part.
            Match match = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline).Match(input);
            if (match.Success && match.Groups[1].Success)
            {
                return match.Groups[1].Value.Trim();
            }
            return null;
        }

        public static string SqlQuote(string s)
        {
            return s.Replace("'", "''");
        }

        public static string StringToDBC(string input)
        {
            char[] chArray = input.ToCharArray();
            for (int i = 0; i < chArray.Length; i++)
            {
                // U+3000 becomes an ASCII space, and U+FF01 to U+FF5E shift down by 0xFEE0, so
                // full-width 'Ａ' (U+FF21) becomes 'A'.
                if (chArray[i] == '\x3000')
                {
                    chArray[i] = ' ';
                }
                else if ((chArray[i] > '\xff00') && (chArray[i] < '\xff5f'))
                {
                    chArray[i] = (char)(chArray[i] - 0xfee0);
                }
            }
            return new string(chArray);
        }

        public static string StringToSBC(string input)
        {
            char[] chArray = input.ToCharArray();
            for (int i = 0; i < chArray.Length; i++)
            {
                // The reverse mapping: a space becomes U+3000 and other characters below 0x7F move
                // up by 0xFEE0, so 'A' becomes U+FF21.
                if (chArray[i] == ' ')
                {
                    chArray[i] = '\x3000';
                }
                else if (chArray[i] < '\x007f')
                {
                    chArray[i] = (char)(chArray[i] + 0xfee0);
                }
            }
            return new string(chArray);
        }

        public static string StrNoAdd(string no, long step, string rule)
        {
            // A zero step returns the input unchanged. Otherwise the change is step times the
            // integer value of rule, so rule "2" with step 1 adds 2.
            if (step == 0L) { return no; }
            long ret= DataConvert.ToLong(no);
            // When DataConvert.ToLong gives 0 for the whole value, only its first digit run
            // changes and the text around it is kept, so "AB0099CD" plus 1 gives "AB0100CD". No
            // digits, a negative result or an exception give an empty string.
            if (ret == 0)
            {
                string nonewno = no;
                try
                {
                    Match m = _regNo.Match(no);
                    if (m.Success)
                    {
                        string prefix = m.Groups[1].Value;
                        string numstr = m.Groups[2].Value;
                        string postfix = m.Groups[3].Value;
                        long num = DataConvert.ToLong(numstr) + step*DataConvert.ToInt(rule);
                        if (num < 0)
                        {
                            return "";
                        }
                        else
                        {
                            nonewno = num.ToString();
                            // Padding restores the original digit width only when the new number
                            // is shorter; "999" plus 1 widens to "1000".
                            if (nonewno.Length < numstr.Length && nonewno.Length > 0)
                            {
                                while (nonewno.Length < numstr.Length)
                                {
                                    nonewno = "0" + nonewno;
                                }
                            }

                            return prefix + nonewno + postfix;
                        }                        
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
                string newno = no;
                try
                {
                    // A wholly numeric value keeps its length through zero padding, so "00123"
                    // plus 1 gives "00124"; a result below zero gives an empty string.
                    long iNewNo = ret+step*DataConvert.ToInt(rule);
                    if (iNewNo < 0)
                    {
                        return "";
                    }
                    else
                    {
                        newno = iNewNo.ToString();
                        if (newno.Length < no.Length && newno.Length > 0)
                        {
                            while (newno.Length < no.Length)
                            {
                                newno = "0" + newno;
                            }
                        }
                    }
                    return newno;
                }
                catch
                {
                    return "";
                }
            }
        } 

        public static bool ValidateAreaId(string areaId)
        {
            Regex regx = new Regex(@"^\d{6}$");
            return regx.IsMatch(areaId);
        }

        public static bool ValidateMobile(string mobileNo)
        {
            // Eleven digits: a 1, then 3, 4, 5 or 8, then nine more digits.
            return Regex.IsMatch(mobileNo, @"^1[3458][0-9]{9}$");
        }

        public static bool ValidateMobileSMS(string mobileNo)
        {
            return _regMobileSMS.IsMatch(mobileNo);
        }
    }
}
