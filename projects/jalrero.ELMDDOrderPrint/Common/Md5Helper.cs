/*
 * Turns a user name into a 16-character uppercase hex key. It takes the MD5 hash of the name's
 * bytes in the platform default encoding, keeps hash bytes 4 through 11, and drops the dashes that
 * BitConverter inserts.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace jalrero.ELMDDOrderPrint.Common
{
    public class Md5Helper
    {

        public static string GetMd5UserName(string renrafenUserName)
        {
            byte[] hashedDataBytes;
            MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
            hashedDataBytes = md5Hasher.ComputeHash(Encoding.Default.GetBytes(renrafenUserName));
            return BitConverter.ToString(hashedDataBytes, 4, 8).Replace("-", "");
        }

    }
}
