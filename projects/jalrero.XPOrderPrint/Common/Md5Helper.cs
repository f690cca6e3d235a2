/*
 * Derives a 16-character uppercase hex key from a user name. The key is MD5 over the name's bytes
 * in the system default encoding, keeping only hash bytes 4 through 11. Non-ASCII names can
 * therefore give different keys on machines with different default code pages.
 */
using System.Security.Cryptography;

namespace jalrero.XPOrderPrint.Common
{
    public class Md5Helper
    {
        /// <summary>
        /// 通过注册用户名的md5生成认证key
        /// </summary>
        /// <param name="renrafenUserName">注册用户名</param>
        /// <returns>认证key</returns>
        public static string GetMd5UserName(string renrafenUserName)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            string passi1 = System.BitConverter.ToString(
                            md5.ComputeHash(
                                System.Text.Encoding.Default.GetBytes(renrafenUserName)),
                            4, 8);

            // BitConverter writes byte pairs joined by dashes, such as "AB-CD-…". Removing the
            // dashes leaves the 8 bytes as 16 hex characters.
            passi1 = passi1.Replace("-", "");
            return passi1;
        } 
    }
}
