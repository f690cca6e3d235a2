/*
 * Static string helpers for width conversion, zero padding, CSV and SQL quoting, stepping numbered
 * codes, word filtering, truncation, phone and postcode checks, and masking. The private
 * constructor prevents instances. Two regexes are cached in static fields; StrNoAdd relies on
 * _regNo to split a code into prefix, digits and suffix.
 */
using System;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
namespace jalrero.DOUYINOrderPrint.Common
{
	/// <summary>
	/// 文字处理公共类
	/// </summary>
	public class TextHelper
	{
		private TextHelper()
		{
		}

		/// <summary>
		/// 将字符串转换成半角。
		/// </summary>
		/// <param name="input">全角字符串</param>
		/// <returns>半角字符串</returns>
		public static string StringToDBC(string input)
		{
			// Full-width to half-width: the ideographic space 12288 becomes 32, and codes 65281 to
			// 65374 shift down by 65248 onto ASCII 33 to 126, e.g. 'Ａ' 65313 becomes 'A' 65.
			char[] c = input.ToCharArray();
			for( int i=0; i<c.Length;i++)
			{
				if( c[i] == 12288)
				{
					c[i] = (char)32;
					continue;
				}
				if(c[i]>65280&&c[i]<65375)
					c[i] = (char)(c[i] - 65248);
			}
			return new string(c);
		}

		/// <summary>
		/// 将字符串转换成全角。
		/// </summary>
		/// <param name="input">半角字符串</param>
		/// <returns>全角字符串</returns>
		public static string StringToSBC(string input)
		{
			// The reverse mapping: space becomes 12288 and every code below 127, control
			// characters included, shifts up by 65248, e.g. '1' 49 becomes 65297.
			char[] c = input.ToCharArray();
			for( int i=0; i<c.Length;i++)
			{
				if( c[i] == 32 )
				{
					c[i] = (char)12288;
					continue;
				}
				if( c[i]<127)
					c[i] =(char)(c[i] + 65248);
			}
			return new string(c);
		}

		/// <summary>
		/// Check string only digits
		/// </summary>
		/// <returns></returns>
		public static bool IsNumber(string str)
		{
			// An empty string returns true; Char.IsDigit also accepts non-ASCII decimal digits
			// such as full-width ones.
			foreach(char c in str)
			{
				if(!Char.IsDigit(c))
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
			// Left-pads with zeros, e.g. 7 with len 3 gives 007; strings already long enough are
			// returned unchanged.
			while(s.Length < len)
			{
				s = "0" + s;
			}
			return s;
		}

		/// <summary>
		/// 返回第一个分组匹配到的内容，匹配失败返回null
		/// </summary>
		/// <param name="pattern"></param>
		/// <param name="input"></param>
		/// <returns></returns>
		public static string ParseOne(string pattern, string input)
		{
			// The pattern needs a capture group, and only group 1 is returned, trimmed; Singleline
			// lets . match across newlines.
			Regex re = new Regex(pattern, RegexOptions.Singleline | RegexOptions.IgnoreCase);
			Match m = re.Match(input);
			if(m.Success && m.Groups[1].Success)
			{
				return m.Groups[1].Value.Trim();
			}
			return null;
		}

		/// <summary>
		/// sql字符串的单双引号必需要处理，否则多数会出现执行失败
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public static string SqlQuote(string s)
		{
			return s.Replace("'", "''");
		}
		public static string CSVQuote(string s, bool addQuoteLR)
		{
		    //增加,号替换为，
		    s = s.Replace("\"", "\"\"");
		    // Inner double quotes are doubled, CRLF pairs removed and ASCII commas turned into
		    // full-width commas; a lone line feed is kept.
		    s = s.Replace("\r\n", "").Replace(",", "，");;
		    if(addQuoteLR) s = "\"" + s + "\"";
			return s;
		}

		public static string CSVColQuote(string col)
		{
			return "\"" + col + "\"";
		}

		public static string StrNoAdd(string no, long step, string rule)
		{
			// A zero step returns the input unchanged.
			if(step == 0) return no;

			var n = DataConvert.ToLong(no);
			// Values that convert to a nonzero number take the plain branch below; all others go
			// through _regNo.
			if(n == 0)
			{
				var newNo = no;
				try
				{
					var m = _regNo.Match(no);
					if(m.Success)
					{
						var head = m.Groups[1].Value;
						var body = m.Groups[2].Value;
						var tail = m.Groups[3].Value;
						// Only the first digit run changes, by step times rule, e.g. A007B with
						// step 1 and rule 2 becomes A009B, since 9 is padded back to the body's
						// three digits.
						var bodyInt = DataConvert.ToLong(body) + step * DataConvert.ToInt(rule);
						// A negative result yields an empty string, as do a failed match and any
						// exception.
						if(bodyInt < 0) return "";
						newNo = bodyInt.ToString();
						if(newNo.Length > 0 && newNo.Length < body.Length)
						{
							while(newNo.Length < body.Length)
							{
								newNo = "0" + newNo;
							}
						}
						return head + newNo + tail;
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
				var newNo = no;
				try
				{
					var newNoInt = n + step * DataConvert.ToInt(rule);
					if(newNoInt < 0) return "";
					newNo = newNoInt.ToString();
					// The result keeps the input's width, e.g. 0099 plus 1 gives 0100; a longer
					// result is not cut.
					if(newNo.Length > 0 && newNo.Length < no.Length)
					{
						while(newNo.Length < no.Length)
						{
							newNo = "0" + newNo;
						}
					}
					return newNo;
				}
				catch
				{
					return "";
				}
			}
		}

		/// <summary>
		/// 按照顺序过滤方法 按空格分分隔字符
		/// </summary>
		/// <param name="filterWords"></param>
		/// <param name="content"></param>
		/// <returns></returns>
		public static string FilterWords(string filterWords, string content)
		{
			if(!string.IsNullOrEmpty(filterWords))
			{
				// Runs of spaces collapse to one before splitting; each word is then removed
				// everywhere in content, in list order, so one removal can create or break a later
				// word's match.
				filterWords = Regex.Replace(filterWords, " +", " ");
				var words = filterWords.Split(' ');
				if(words.Length == 0) return content;
				foreach(var word in words)
				{
					if(word.Trim().Length > 0)
					{
						content = content.Replace(word, "");
					}
				}
			}
			return content;
		}

		//截取固定长度字符串
		public static string FixLen(string str, int len, bool addTail)
		{
			if(str == null) str = "";
			// The ellipsis counts toward len, e.g. abcdefgh with len 6 gives abc...; strings that
			// fit are returned without it.
			if(addTail) len -= 3;
			if(str.Length > len) str = str.Substring(0, len) + (addTail ? "..." : "");
			return str;
		}

        /// <summary>
        /// 验证手机是否符合[ 发短信时使用 ]
        /// </summary>
        /// <param name="mobileNo"></param>
        /// <returns></returns>
        public static bool ValidateMobileSMS(string mobileNo)
        {
            return _regMobileSMS.IsMatch(mobileNo);
        }

        /// <summary>
        /// Eleven digits starting with 1; ValidateMobile below also limits the second digit to 3,
        /// 4, 5 or 8.
        /// </summary>
        private static Regex _regMobileSMS = new Regex(@"^1[0-9]{10}$", RegexOptions.None);

        /// <summary>
        /// 验证手机是否符合
        /// </summary>
        /// <param name="mobileNo"></param>
        /// <returns></returns>
        public static bool ValidateMobile(string mobileNo)
        {
            return Regex.IsMatch(mobileNo, @"^1[3458][0-9]{9}$");
        }

		/// <summary>
		/// 验证邮编是否符合
		/// </summary>
		/// <param name="areaId"></param>
		/// <returns></returns>
		public static bool ValidateAreaId(string areaId)
		{
			Regex reg = new Regex(@"^\d{6}$");
			return reg.IsMatch(areaId);
		}

		/// <summary>
		/// 加密展示字符串
		/// </summary>
		/// <param name="value"></param>
		/// <param name="startLen"></param>
		/// <param name="endLen"></param>
		/// <param name="specialChar"></param>
		/// <returns></returns>
		public static string ReplaceWithSpecialChar(string value, int startLen, int endLen, Char specialChar)
		{
			try
			{
				// Values already containing * are left as they are, and a single character gets *
				// appended instead of being masked.
				if(!string.IsNullOrEmpty(value) && !value.Contains("*"))
				{
					if(value.Length > 1)
					{
						// E.g. 13812345678 with startLen 3 and endLen 4 masks 4 characters, giving
						// 138****5678; when startLen plus endLen covers the whole value nothing
						// changes.
						var length = value.Length - startLen - endLen; //变化的长度
						if(length > 0)
						{
							var oldStr = value.Substring(startLen, length);
							var newStr = string.Empty;
							for(int i = 0; i < oldStr.Length; i++)
							{
								newStr += specialChar;
							}
							if(oldStr.Length > 0)
							{
								// Only the middle part at startLen is masked.
								value = value.Substring(0, startLen) + newStr + value.Substring(startLen + length);
							}
						}
					}
					else
					{
						value += "*";
					}
				}
			}
			catch(Exception exs)
			{
				Log.WriteLog("转换字符*失败，原因：" + exs);
			}
			// Single quotes are stripped from every result, masked or not.
			return value.Replace("'", "");
		}

		/// <summary>
		/// Gets the index msg.
		/// </summary>
		/// <returns>The index msg.</returns>
		/// <param name="encryptData">Encrypt data.</param>
		/// <param name="type">Type.</param>
		public static string GetIndexMsg(string encryptData, string type)
		{
			if(string.IsNullOrEmpty(encryptData) || encryptData.Length <= 1)
			{
				return "";
			}

			// The first character is the separator; with exactly three non-empty parts the first
			// part is returned, otherwise an empty string.
			var strTag = encryptData.Substring(0, 1);
			string[] arrMsg2 = encryptData.Split(new string[] { strTag }, StringSplitOptions.RemoveEmptyEntries);
			if(arrMsg2.Length == 3)
			{    //加密的数据格式：帆*加密的手机号*加密的地址,其中帆为随机符号，共有七个置换符号分别为*,+,~,`,#,%,帆
				return arrMsg2[0];
			}
			return "";
		}

		/// <summary>
		/// Groups: leading non-digits, the first run of digits, and everything after it.
		/// </summary>
		private static Regex _regNo = new Regex(@"(\D*)(\d+)(.*)", RegexOptions.IgnoreCase);
	}
}
