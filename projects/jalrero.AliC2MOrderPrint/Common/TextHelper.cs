/*
 * Collects independent static string utilities for filtering, truncation and padding,
 * sequence-number stepping, validation, masking, list chunking and CSV escaping. The only shared
 * state is the set of static Regex fields, which are only read. The int overload of
 * MakeFixNumberString widens to long and defers to the long one.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;

namespace jalrero.AliC2MOrderPrint.Common
{
    public class TextHelper
    {
        /// <summary>
        /// 过滤字符串
        /// </summary>
        /// <param name="filterWords">待过滤的字符以空格分隔</param>
        /// <param name="content">需要处理的内容</param>
        /// <returns>已经过滤后的内容</returns>
        public static string FilterWords(string filterWords, string content)
        {
            if (!string.IsNullOrEmpty(filterWords))
            {
                // Collapsing runs of spaces keeps the split from producing empty entries between
                // words; a leading or trailing space still yields an empty entry, which the Trim
                // check skips.
                filterWords = Regex.Replace(filterWords, " +", " ");
                string[] arrFilterWords = filterWords.Split(' ');
                if (arrFilterWords.Length == 0) { return content; }
                foreach (string str in arrFilterWords)
                {
                    if (str.Trim().Length > 0)
                    {
                        // Words are removed one after another, so a removal can join text into a
                        // match for an earlier word: filtering "ab c" on "acb" leaves "ab".
                        // content must not be null when filterWords is non-empty.
                        content = content.Replace(str, "");
                    }
                }
            }
            return content;
        }

        public static string FixLen(string str, int len, bool addTail)
        {
            if (str == null) { str = ""; }
            // With addTail, three characters are reserved for "...": "abcdefghij" with len 8
            // becomes "abcde...", 8 characters in all. When addTail is set, len must be at least
            // 3, or Substring gets a negative length.
            if (addTail) { len = len - 3; }
            if (str.Length > len)
            {
                str = str.Substring(0, len) + (addTail ? "..." : "");
            }
            return str;
        }

        public static bool IsNumber(string str)
        {
            foreach (char c in str)
            {
                // Char.IsDigit accepts any Unicode decimal digit, not only 0-9; an empty string
                // returns true, and null throws.
                if (!Char.IsDigit(c)) { return false; }
            }
            return true;
        }

        public static string MakeFixNumberString(int n, int len)
        {
            return MakeFixNumberString((long)n, len);
        }

        public static string MakeFixNumberString(long n, int len)
        {
            string str = n.ToString();
            // Pads on the left and never truncates. A negative value is padded ahead of its sign:
            // -5 with len 4 gives "00-5".
            while (str.Length < len)
            {
                str = "0" + str;
            }
            return str;
        }

        public static string ParseOne(string pattern, string input)
        {
            // Singleline lets "." cross newlines. Only capture group 1 is returned, trimmed, so a
            // pattern without that group, or a failed match, yields null.
            Regex reg = new Regex(pattern, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            Match match = reg.Match(input);
            if (match.Success && match.Groups[1].Success)
            {
                return match.Groups[1].Value.Trim();
            }
            return null;
        }

        public static string SqlQuote(string s)
        {
            // Doubles each single quote so the text can sit inside a single-quoted SQL literal.
            return s.Replace("'", "''");
        }

        /// <summary>
        /// 转半角的函数(DBC case)
        /// </summary>
        /// <param name="input">任意字符串</param>
        /// <returns>半角字符串</returns>
        ///<remarks>
        ///全角空格为12288，半角空格为32
        ///其他字符半角(33-126)与全角(65281-65374)的对应关系是：均相差65248
        ///</remarks>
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
                // Full-width characters 65281–65374 map onto 33–126 by subtracting 65248, e.g. 'Ａ'
                // (65313) becomes 'A' (65). Other characters are left unchanged.
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new String(c);
        }

        /// <summary>
        /// 转全角的函数(SBC case)
        /// </summary>
        /// <param name="input">任意字符串</param>
        /// <returns>全角字符串</returns>
        ///<remarks>
        ///全角空格为12288，半角空格为32
        ///其他字符半角(33-126)与全角(65281-65374)的对应关系是：均相差65248
        ///</remarks>
        public static string StringToSBC(string input)
        {
            //半角转全角：
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 32)
                {
                    c[i] = (char)12288;
                    continue;
                }
                // Every character below 127 except space is shifted, including control characters:
                // 'A' (65) becomes 65313, but a newline (10) becomes 65258.
                if (c[i] < 127)
                    c[i] = (char)(c[i] + 65248);
            }
            return new String(c);
        }

        /// <summary>
        /// Captures a non-digit prefix, the first run of digits, and everything after it.
        /// </summary>
        private static Regex _regNo = new Regex("(\\D*)(\\d+)(.*)", RegexOptions.IgnoreCase);

        public static string StrNoAdd(string no, long step, string rule)
        {
            if (step == 0) { return no; }
            // A value that converts to a non-zero long is stepped as a whole number; otherwise the
            // regex branch steps only its first digit run.
            long l = DataConvert.ToLong(no);
            if (l == 0)
            {
                string newNO = no;
                try
                {
                    Match m = _regNo.Match(no);
                    if (m.Success)
                    {
                        string sBegin = m.Groups[1].Value;
                        string sNo = m.Groups[2].Value;
                        string sEnd = m.Groups[3].Value;
                        // The offset is step times the rule multiplier. With a multiplier of 1 and
                        // step 1, "A009B" splits into "A", "009" and "B", and 9+1=10 is padded to
                        // "010", giving "A010B". A negative result or any exception returns an
                        // empty string.
                        long newIdNum = DataConvert.ToLong(sNo) + step * DataConvert.ToInt(rule);
                        if (newIdNum < 0) { return ""; }
                        newNO = newIdNum.ToString();
                        if (newNO.Length>0 && newNO.Length < sNo.Length)
                        {
                            while (newNO.Length < sNo.Length)
                            {
                                newNO = ("0" + newNO);
                            }
                        }
                        return sBegin + newNO + sEnd;
                    }
                    else { return ""; }
                }
                catch { return ""; }
            }
            else
            {
                string idNew = no;
                try
                {
                    long newIdNum = (l + step * DataConvert.ToInt(rule));
                    if (newIdNum < 0) { return ""; }
                    idNew = newIdNum.ToString();
                    // Zero padding keeps the original width ("0099" plus 1 gives "0100"), while a
                    // longer result is not cut back: "99" plus 1 gives "100".
                    if (idNew.Length>0 && idNew.Length < no.Length)
                    {
                        while (idNew.Length < no.Length)
                        {
                            idNew = ("0" + idNew);
                        }
                    }
                    return idNew;
                }
                catch { return ""; }
            }
        }

        /// <summary>
        /// 验证省市县ID是否合法
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public static bool ValidateAreaId(string areaId)
        {
            Regex areaIdRegex = new Regex(@"^\d{6}$");
            // \d also matches non-ASCII Unicode digits, and $ accepts a single trailing newline; a
            // null argument makes IsMatch throw.
            return areaIdRegex.IsMatch(areaId);
        }

        /// <summary>
        /// 验证手机号码是否合法
        /// </summary>
        /// <param name="mobileNo"></param>
        /// <returns></returns>
        public static bool ValidateMobile(string mobileNo)
        {
            // Requires 11 ASCII digits, with the second digit being 3, 4, 5 or 8.
            return System.Text.RegularExpressions.Regex.IsMatch(mobileNo, @"^1[3458][0-9]{9}$");
        }

        /// <summary>
        /// 验证手机号码是否合法（宽松模式，只要是以1开头的11位纯数字即可）
        /// </summary>
        /// <param name="mobileNo"></param>
        /// <returns></returns>
        private static Regex _regMobileSMS = new Regex(@"^1[0-9]{10}$", RegexOptions.None);
        public static bool ValidateMobileSMS(string mobileNo)
        {
            // Accepts any 11 ASCII digits that start with 1.
            return _regMobileSMS.IsMatch(mobileNo);
        }

        /// <summary>
        /// 把原始值的中间部分替换为给定的特殊字符，如果原始值中已包含特殊字符，则原样返回
        /// </summary>
        /// <param name="value">原始值</param>
        /// <param name="startLen">开头保留长度</param>
        /// <param name="endLen">结尾保留长度</param>
        /// <param name="specialChar">替换用的字符</param>
        /// <returns>转换后的结果</returns>
        public static string ReplaceWithSpecialChar(string value, int startLen, int endLen, char specialChar)
        {
            try
            {
                // The skip test looks for '*' whatever specialChar is, so a value already holding
                // an asterisk is left unmasked.
                if (!string.IsNullOrEmpty(value) && !value.Contains("*"))
                {
                    if (value.Length > 1)
                    {
                        int saveLen = value.Length - startLen - endLen;
                        // If startLen plus endLen exceeds the length, saveLen is negative and the
                        // value stays as it is.
                        if (saveLen >= 0)
                        {
                            var saveStr = value.Substring(startLen, saveLen);
                            var replaceStr = string.Empty;
                            for (int i = 0; i < saveStr.Length; i++)
                            {
                                replaceStr += specialChar;
                            }
                            if (saveStr.Length > 0)
                            {
                                // Only the middle part at startLen is masked. For example,
                                // "13812345678" with 3 and 4 gives "138****5678".
                                value = value.Substring(0, startLen) + replaceStr + value.Substring(startLen + saveStr.Length);
                            }
                        }
                    }
                    else
                    {
                        // A one-character value is not masked; it gets "*" appended, so "a"
                        // becomes "a*".
                        value += "*";
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions, such as a negative startLen reaching Substring, are logged and the
                // value continues unchanged.
                Log.WriteLog("转换字符*失败，原因：" + e);
            }
            // Single quotes are stripped from every non-null result, including values that were
            // not masked.
            if (value == null) { return null; }
            //保证参数串中不包含单引号，要不然可能导致后台查询SQL错误
            return value.Replace("'", "");
        }
        /// <summary>
        /// 将序列分块
        /// </summary>
        /// <param name="list">序列</param>
        /// <param name="blockSize">块大小</param>
        /// <returns>序列组</returns>
        public static IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            //最小值设为20
            blockSize = (blockSize < 20) ? 20 : blockSize;
            // When everything fits in one block, the result wraps the same list instance, not a
            // copy. An empty list therefore yields one empty block.
            if (blockSize >= list.Count)
            {
                return new List<IList<T>>() { list };
            }
            IList<IList<T>> blockList = new List<IList<T>>();
            List<T> l = new List<T>();
            for (int i = 0; i < list.Count; i++)
            {
                l.Add(list[i]);
                // A block is closed after every blockSize items, and the remainder is added at the
                // last index: 45 items with size 20 give blocks of 20, 20 and 5.
                if ((i + 1) % blockSize == 0 && i > 0 && l.Count > 0)
                {
                    blockList.Add(l);
                    l = new List<T>();
                }
                if (i == list.Count - 1 && l.Count > 0)
                {
                    blockList.Add(l);
                }
            }
            return blockList;
        }
        /// <summary>
        /// 将CSV列名用引号括上
        /// </summary>
        /// <param name="col">列名</param>
        /// <returns>列名增加引号</returns>
        public static string CSVColQuote(string col)
        {
            // Inner quotes are not doubled here, unlike CSVQuote.
            return "\"" + col + "\"";
        }
        /// <summary>
        /// 给CSV文件内容格式化，将引号变成两个，将英文逗号变成全角逗号
        /// </summary>
        /// <param name="s">原始</param>
        /// <param name="addQuoteLR">是否在左右添加引号</param>
        /// <returns></returns>
        public static string CSVQuote(string s, bool addQuoteLR)
        {
            s = s.Replace("\"", "\"\"");
            // Only CRLF pairs are removed, so a lone \r or \n stays. ASCII commas become
            // full-width commas, so cells never split on a comma even without outer quotes.
            s = s.Replace("\r\n", "").Replace(",", "，");
            if (addQuoteLR) { s = "\"" + s + "\""; }
            return s;
        }
    }
}
