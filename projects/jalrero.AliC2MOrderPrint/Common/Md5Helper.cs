/*
 * Derives a short uppercase hex token from a user name by hashing it with MD5 and keeping part of
 * the digest.
 */
using System;
using System.Data;
using System.Text;
using System.Security.Cryptography;

namespace jalrero.AliC2MOrderPrint.Common
{
    public class Md5Helper
    {
        /// <summary>
        /// MD5将用户名转换成加密用户名
        /// </summary>
        /// <param name="renrafenUserName">用户名</param>
        /// <returns>加密后的用户名</returns>
        public static string GetMd5UserName(string renrafenUserName)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // Of the 16-byte digest, ToString(bytes, 4, 8) formats only bytes 4 to 11 as "XX-XX-…"
            // pairs, so dropping the dashes leaves 16 hex characters. Encoding.Default depends on
            // the runtime and system settings, and a null name makes GetBytes throw.
            string t = BitConverter.ToString(md5.ComputeHash(Encoding.Default.GetBytes(renrafenUserName)), 4, 8);
            return t.Replace("-", "");
        }
    }
}
