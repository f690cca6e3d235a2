/*
 * Derives a short key from a user name by hashing it with MD5 and keeping the middle 8 of the 16
 * hash bytes as 16 uppercase hex characters.
 */
using System;
using System.Text;
using System.Security.Cryptography;
namespace jalrero.KSOrderPrint.Common
{
    /// <summary>
    /// MD5计算（16位）
    /// </summary>
    public class Md5Helper
    {
        /// <summary>
        /// 计算sszg生成的用户名GUID
        /// </summary>
        /// <param name="renrafenUserName"></param>
        /// <returns></returns>
        public static string GetMd5UserName(string renrafenUserName)
        {
            var ms = new MD5CryptoServiceProvider();
            // The bytes come from Encoding.Default, so the key matches only where that encoding is
            // the same, and a null name throws.
            return BitConverter.ToString(ms.ComputeHash(Encoding.Default.GetBytes(renrafenUserName)),4,8).Replace("-", "");
        }
    }
}
