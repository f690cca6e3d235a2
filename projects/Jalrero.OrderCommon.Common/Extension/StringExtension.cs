/*
 * String helpers: cleaning text for JSON, escaping via Json.NET, MD5 hashing, Rijndael-based
 * encryption, regex and format shortcuts, and deserialising print results. The AES pair shares the
 * AESKey constant for key and IV, so AesDecrypt reverses AesEncrypt's Base64 output. The parsing
 * and crypto helpers catch exceptions, log through Log.WriteLog where shown, and return an empty
 * string or a default value, so callers see failure only as an empty or null result.
 */
using Renrafen.CommonUtil;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Newtonsoft.Json;

namespace Jalrero.OrderCommon.Common.Extension
{
	public static class StringExtension
	{
        /// <summary>
        /// AesEncrypt and AesDecrypt both take the key as this constant's UTF-8 bytes and the IV
        /// from its first 16 characters, so changing it makes earlier ciphertext undecryptable.
        /// </summary>
        private const string AESKey = "AesKeyPlaceholder000000000000000";

        public static string GetConvertStr(this string strContent)
        {
            // Replacements run in this order: double quotes and every backslash are removed, line
            // feeds become carriage returns, and tabs plus one specific character are deleted.
            if (strContent.Contains("\""))
            {
                strContent = strContent.Replace("\"", "");
            }

            if (strContent.Contains("\\"))
            {
                strContent = strContent.Replace("\\", "");
            }

            if (strContent.Contains("\\/"))
            {
                strContent = strContent.Replace("\\/", "");
            }

            if (strContent.Contains("\n"))
            {
                strContent = strContent.Replace("\n", "\r");
            }

            if (strContent.Contains("🙄"))
            {
                strContent = strContent.Replace("🙄", "");
            }

            if (strContent.Contains("\t"))
            {
                strContent = strContent.Replace("\t", "");
            }
      
            return strContent;
        }

        /// <summary>
        /// 非法json字符串转换
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public static string ConvertJsons(this string values)
        {
            return ConvertJsons(values, false);
        }

        public static string ConvertJsons(this string values, bool IsQuotes)
        {
            try
            {
                // Serialising a string yields a quoted JSON literal with escapes, e.g. a"b becomes
                // "a\"b"; without IsQuotes the outer quotes are cut off, leaving a\"b.
                string jsonStr = JsonConvert.SerializeObject(values);
                if (IsQuotes)
                {
                    return jsonStr;
                }
                else
                {
                    return jsonStr.Substring(1, jsonStr.Length - 2);
                }
            }
            catch
            {
            }
            // Reached only when serialisation throws; the input is then returned unchanged.
            return values;
        }

        /// <summary>
		/// MD5加密
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static string ToMD5(this string value)
        {

            var strbytes = System.Text.Encoding.UTF8.GetBytes(value);
            var valuebts = System.Security.Cryptography.MD5.Create().ComputeHash(strbytes);
            System.Text.StringBuilder strBuilder = new StringBuilder();
            for (int i = 0; i < valuebts.Length; i++)
            {
                // Each of the 16 hash bytes becomes two hex digits, so the result is 32 upper-case
                // hex characters.
                strBuilder.Append(valuebts[i].ToString("x2"));
            }
            return strBuilder.ToString().ToUpper();
        }
        /// <summary>
        /// 3DES解密
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string RijndaelCryptToDecrypt(this string value)
        {
            // Passes value straight to RijndaelCrypt.DecryptTo; how bad input is handled is up to
            // that method.
            return RijndaelCrypt.DecryptTo(value);
        }
        /// <summary>
        /// 3DES加密
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string RijndaelCryptToEncrypt(this string value)
        {
            return RijndaelCrypt.EncryptTo(value);
        }

        public static  string AesDecrypt(this string str)
        {
            try
            {
                // Null or empty input returns empty without touching the cipher.
                if (string.IsNullOrEmpty(str))
                    return string.Empty;
                // Input must be Base64 as produced by AesEncrypt; a malformed string or wrong
                // padding ends in the catch.
                Byte[] toEncryptArray = Convert.FromBase64String(str);

                RijndaelManaged rm = new RijndaelManaged
                {
                    Key = Encoding.UTF8.GetBytes(AESKey),
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7,
                    IV = UTF8Encoding.UTF8.GetBytes(AESKey.Substring(0, 16))
                };


                ICryptoTransform cTransform = rm.CreateDecryptor();
                // TransformFinalBlock processes the whole buffer in one call and strips the PKCS7
                // padding.
                Byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

                return UTF8Encoding.UTF8.GetString(resultArray);
            }
            catch (Exception ex)
            {
                Log.WriteLog("解密失败，" + ex);
                // Failure is logged and turned into an empty string, the same result as empty
                // input.
                return "";
            }
        }

        public static  string AesEncrypt(this string str)
        {
            try
            {
                if (string.IsNullOrEmpty(str))
                    return string.Empty;
                Byte[] toEncryptArray = Encoding.UTF8.GetBytes(str);

                RijndaelManaged rm = new RijndaelManaged
                {
                    Key = Encoding.UTF8.GetBytes(AESKey),
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7,
                    IV = UTF8Encoding.UTF8.GetBytes(AESKey.Substring(0, 16))
                };

                ICryptoTransform cTransform = rm.CreateEncryptor();
                // PKCS7 padding lets input of any UTF-8 length be encrypted; the output is rounded
                // up to whole blocks.
                Byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                // Ciphertext is returned as Base64 so it can travel as text and be fed back to
                // AesDecrypt.
                return Convert.ToBase64String(resultArray, 0, resultArray.Length);
            }
            catch (Exception ex)
            {
                Log.WriteLog("加密失败，" + ex);
                return "";
            }
        }

        /// <summary>
        /// 字符串是否为null或空
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty(this string s)
        {
            return string.IsNullOrEmpty(s);
        }

        /// <summary>
        /// 格式化字符串
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static string FormatWith(this string format, params object[] args)
        {
            // string.Format throws FormatException when a placeholder index exceeds the arguments
            // passed.
            return string.Format(format, args);
        }
        /// <summary>
        /// 格式化字符串
        /// </summary>
        /// <param name="format"></param>
        /// <param name="arg0"></param>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        /// <returns></returns>
        public static string FormatWith(this string format, object arg0, object arg1, object arg2)
        {
            return string.Format(format, arg0, arg1, arg2);
        }
        /// <summary>
        /// 格式化字符串
        /// </summary>
        /// <param name="format"></param>
        /// <param name="arg0"></param>
        /// <param name="arg1"></param>
        /// <returns></returns>
        public static string FormatWith(this string format, object arg0, object arg1)
        {
            return string.Format(format, arg0, arg1);
        }
        /// <summary>
        /// 格式化字符串
        /// </summary>
        /// <param name="format"></param>
        /// <param name="arg0"></param>
        /// <returns></returns>
        public static string FormatWith(this string format, object arg0)
        {
            return string.Format(format, arg0);
        }
        /// <summary>
        /// 是否匹配
        /// </summary>
        /// <param name="s"></param>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public static bool IsMatch(this string s, string pattern)
        {
            // A null string counts as no match instead of throwing.
            if (s == null) return false;
            return System.Text.RegularExpressions.Regex.IsMatch(s, pattern);
        }
        /// <summary>
        /// 获取匹配
        /// </summary>
        /// <param name="s"></param>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public static string Match(this string s, string pattern)
        {
            if (s == null) return "";
            // Returns the first match's text; null input and no match both give an empty string.
            return System.Text.RegularExpressions.Regex.Match(s, pattern).Value;
        }
        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static IEnumerable<string> ToArrarList(this string[] value)
        {
            List<string> list = new List<string>();
            // Null input yields an empty list rather than null.
            if (value == null)
                return list;
            foreach (var item in value)
            {
                list.Add(item);
            }
            return list;
        }
        /// <summary>
        /// 根据一个字符串去反序列化一个类
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T DeserializeObject<T>(this string value)
        {
            var t = default(T);
            try
            {
                // Any Json.NET error is logged with the raw text, and default(T) is returned,
                // which is null for reference types.
                t = JsonConvert.DeserializeObject<T>(value);
            }
            catch
            {
                Log.WriteLog("序列化字符串失败! 源数据:" + value);
            }
            return t;
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static PrintSubmitResultEntity PrintEntityDeserializeObject(this string value)
        {
            PrintSubmitResultEntity model = null;
            // JsonSplit.IsJson chooses between Json.NET and JsonSplit's own parser for non-JSON
            // replies; JSON errors on this path are swallowed by DeserializeObject.
            if(JsonSplit.IsJson(value))
            {
                model = DeserializeObject<PrintSubmitResultEntity>(value);
            }
            else
            {
                model = JsonSplit.GetReturnPrintSubmitResult(value);
            }
            return model;
        }

        public static PrintResultEntity PrintResultEntityDeserializeObject(this string value)
        {
            PrintResultEntity model = null;
            if(JsonSplit.IsJson(value))
            {
                // Unlike PrintEntityDeserializeObject, this calls JsonConvert directly, so
                // malformed JSON throws to the caller.
                model = JsonConvert.DeserializeObject<PrintResultEntity>(value);
            }
            else
            {
                model = JsonSplit.GetReTurnPrintStatus(value);
            }
            return model;
        }

        /// <summary>
        /// 去除控制字符
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string DeleteControlChar(this string source)
        {
            var strBuilder = new System.Text.StringBuilder();
            // source must not be null. Codes 0–31 include tab, CR and LF, so line breaks are
            // removed too; for the SpecialCharToint check each char is widened to its int code.
            foreach (var ch in source)
            {
                // 仅保留大于 31 且不等于 127 的字符，并去除特殊字符
                if (ch > 31 && ch != 127 && !SpecialChar.Contains(ch)&& !SpecialCharToint.Contains(ch))
                {
                    strBuilder.Append(ch);
                }
            }
            return strBuilder.ToString();
        }


        /// <summary>
        /// 特殊字符
        /// </summary>
        private static readonly List<char> SpecialChar = new List<char>() { '\u202D', '\u202C', '\u200E', '\u200F', '\u202A', '\u202E', '\u206F', '\u206E', '\u206B', '\u206A', '\u206D', '\u206C' };
        /// <summary>
        /// Code values checked against each character in DeleteControlChar, alongside SpecialChar.
        /// </summary>
        private static readonly List<int> SpecialCharToint = new List<int>() { 8206, 8207, 8205, 8204, 8234, 8237, 8238, 8236, 8302, 8299, 8298, 8301, 8300 };
    }
}
