/*
 * Hashes the UTF-8 bytes of a string with MD5 and returns the 16-byte digest as text, in Base64 or
 * in hex.
 */
using System;
using System.Web;
using System.Security.Cryptography;
using System.Text;

namespace Utils
{
    public class SignUtil
    {
        public static String MakeSign(String origin)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] fromData = System.Text.Encoding.UTF8.GetBytes(origin);
            byte[] targetData = md5.ComputeHash(fromData);
           
            // 16 bytes give 24 Base64 characters ending in "==".
            return Convert.ToBase64String(targetData);
        }

        public static String MakeMd5Sign(String origin)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] targetData = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(origin));
            System.Text.StringBuilder sb = new System.Text.StringBuilder("");
            foreach (byte each in targetData)
            {
                // "x2" writes each byte as two lowercase hex digits, so 10 becomes "0a" and the
                // result is 32 characters.
                sb.AppendFormat("{0:x2}", each);
            }
            return sb.ToString();
        }
    }
}
