/*
 * Hashes a user name with MD5 over its bytes in the system default encoding and returns digest
 * bytes 4 to 11 as 16 uppercase hex characters.
 */
namespace jalrero.PDDOrderPrint.Common
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public class Md5Helper
    {

        public static string GetMd5UserName(string renrafenUserName)
        {
            string s = renrafenUserName;
            MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
            return BitConverter.ToString(provider.ComputeHash(Encoding.Default.GetBytes(s)), 4, 8).Replace("-", "");
        }
    }
}
