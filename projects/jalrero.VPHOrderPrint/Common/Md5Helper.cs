// Md5Helper: this tool's copy of the Pinduoduo tool's common class of the same name (part 191); the Mengtui tool was made from that tool and its parts hold none.
namespace jalrero.VPHOrderPrint.Common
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
