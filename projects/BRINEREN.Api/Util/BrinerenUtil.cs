/*
 * Computes the request signature and installs a process-wide server certificate check for HTTPS
 * calls made through ServicePointManager.
 */
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Net;
using System.Security.Cryptography.X509Certificates;


namespace BRINEREN.Api.Util
{
    public class BrinerenUtil
    {

        public static string getSignature( string privateKey , string appId , string timeStamp)
        {
            StringBuilder sBuilder = new StringBuilder();
            // The signed text is "appId=A&timeStamp=T&privateKey=K" with the values joined as
            // given, so changing the order or the separators changes the hash.
            sBuilder.Append("appId=" + appId + "&");
            sBuilder.Append("timeStamp=" + timeStamp + "&");
            sBuilder.Append("privateKey=" + privateKey);
            MD5 md5Hash = MD5.Create();
            //将输入字符串转换成字节数组并计算哈希数据
            byte[] data = Encoding.UTF8.GetBytes(sBuilder.ToString());

            byte[] hash = md5Hash.ComputeHash(data);
            //创建一个 Stringbuilder 来收集字节并创建字符串
            StringBuilder sBuilder2 = new StringBuilder();
            //循环遍历哈希数据的每一个字节并格式化为十六进制字符串
            for (int i = 0; i < hash.Length; i++)
            {
                // "X2" gives two uppercase hex digits per byte, so the 16-byte MD5 digest becomes
                // a 32-character string.
                string temp = hash[i].ToString("X2");
                sBuilder2.Append(temp);
            }

            return sBuilder2.ToString();
        }

        /// <summary>
        /// 指定回调函数确保签名安全有效
        /// </summary>
        public static void SetCertificatePolicy()
        {
            // The handler is added with +=, so each call appends another copy of it. The callback
            // accepts a certificate only when there are no SSL policy errors.
            ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
        }

        /// <summary>
        /// 远程证书验证
        /// </summary>
        private static bool RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            //仅在证书校验无错误时视为合法
            return error == System.Net.Security.SslPolicyErrors.None;
        }


    }
}
