/*
 * Static helpers that sign parameter sets in several schemes, register a certificate validation
 * callback and give Unix timestamps in seconds. The signing methods differ in how they sort keys,
 * join pairs, hash (HMAC-SHA1, MD5 or SHA1) and case the hex output, so a caller must pick the
 * scheme the remote side expects. ELMClient.Execute uses the object-valued getSignature overload.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace ELMSDK.Common
{
    public class ELMUtil
    {

        /// <summary>
        /// 签名方法一：ASCII字典序
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="secret"></param>
        /// <returns></returns>

        public static string Signature(IDictionary<string, string> parameters, string secret)
        {
            string result = string.Empty;

            List<string> dictionaryPars = new List<string>();
            foreach (KeyValuePair<string, string> entry in parameters)
            {
                // Key and value are joined before sorting, so the sort orders the joined strings:
                // {b:2, a:1} gives "a1" and "b2", and the signed text is "a1b2".
                dictionaryPars.Add(entry.Key + entry.Value);
            }

            // Sorting uses the default, culture-aware string comparer.
            dictionaryPars.Sort();

            string text = string.Empty;
            foreach (string item in dictionaryPars)
            {
                text = text + item;
            }

            byte[] key = System.Text.Encoding.UTF8.GetBytes(secret);
            HMACSHA1 hmac = new HMACSHA1(key);
            hmac.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
            byte[] hash = hmac.Hash;
            result = BitConverter.ToString(hash).Replace("-", string.Empty).ToUpper();

            return result;
        }

        /// <summary>
        /// 签名方法二：ZSET排序
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="secret"></param>
        /// <param name="qhs"></param>
        /// <returns></returns>
        public static string SignRequest(IDictionary<string, string> parameters, string secret, bool qhs)
        {
            // Keys are ordered ordinally. The text starts with the secret, then adds key+value for
            // each non-empty pair, and ends with the secret again when qhs is true: secret "s"
            // with {b:2, a:1} gives "sa1b2s".
            IDictionary<string, string> sortedParams = new SortedDictionary<string, string>(parameters, StringComparer.Ordinal);
            IEnumerator<KeyValuePair<string, string>> dem = sortedParams.GetEnumerator();

            StringBuilder query = new StringBuilder(secret);
            while (dem.MoveNext())
            {
                string key = dem.Current.Key;
                string value = dem.Current.Value;
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    query.Append(key).Append(value);
                }
            }
            if (qhs)
            {
                query.Append(secret);
            }

            MD5 md5 = MD5.Create();
            byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(query.ToString()));
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                // X2 gives two uppercase hex digits per byte, so the MD5 sign is 32 characters
                // long.
                result.Append(bytes[i].ToString("X2"));
            }

            return result.ToString();
        }

        public static string getSignature(IDictionary<string, string> parameters)
        {

            // Keys are sorted with the default comparer, and the text is key=value pairs joined by
            // '&' with the trailing '&' trimmed: {b:2, a:1} gives "a=1&b=2", which is then hashed
            // with MD5 into uppercase hex.
            IDictionary<string, string> sortedParams = new SortedDictionary<string, string>(parameters);

            IEnumerator<KeyValuePair<string, string>> dem = sortedParams.GetEnumerator();

            StringBuilder query = new StringBuilder();
            while (dem.MoveNext())
            {
                string key = dem.Current.Key;
                string value = dem.Current.Value;
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    query.Append(key).Append("=").Append(value).Append("&");
                }
            }

            MD5 md5 = MD5.Create();
            byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(query.ToString().TrimEnd('&')));
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                result.Append(bytes[i].ToString("X2"));
            }

            return result.ToString();
        }

        public static string getSignature(IDictionary<string, object> parameters)
        {
            // This writes into the caller's dictionary, so the entry stays there after the call
            // and ELMClient.Execute posts it. Add throws if access_token is already present.
            parameters.Add("access_token", "renrafen");

            IDictionary<string, object> sortedParams = new SortedDictionary<string, object>(parameters);

            IEnumerator<KeyValuePair<string, object>> dem = sortedParams.GetEnumerator();

            StringBuilder query = new StringBuilder();
            while (dem.MoveNext())
            {
                string key = dem.Current.Key;
                object value = dem.Current.Value;
                // A null value makes value.ToString() throw, and an empty value leaves its pair
                // out. In Execute the sorted keys are access_token, body, cmd, encrypt, secret,
                // source, ticket, timestamp and version, so the secret is part of the signed text.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value.ToString()))
                {
                    query.Append(key).Append("=").Append(value).Append("&");
                }
            }

            MD5 md5 = MD5.Create();
            byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(query.ToString().TrimEnd('&')));
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                result.Append(bytes[i].ToString("X2"));
            }

            return result.ToString();
        }
        /// <summary>
        /// SHA1加密
        /// </summary>
        /// <param name="nonce"></param>
        /// <param name="timestamp"></param>
        /// <param name="userEncryptKey"></param>
        /// <returns></returns>

        public static string getSignature(string nonce, string timestamp, string userEncryptKey)
        {
            StringBuilder sBuilder = new StringBuilder();
            // The order is nonce, key, timestamp, which differs from the parameter order.
            sBuilder.Append(nonce);
            sBuilder.Append(userEncryptKey);
            sBuilder.Append(timestamp);
            System.Security.Cryptography.SHA1CryptoServiceProvider SHA1CSP = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            byte[] bytes_in = System.Text.Encoding.UTF8.GetBytes(sBuilder.ToString());
            byte[] bytes_out = SHA1CSP.ComputeHash(bytes_in);

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < bytes_out.Length; i++)
            {
                // "x" prints a byte below 0x10 as one digit, so a zero is prefixed: 0x0a becomes
                // "0a", keeping the SHA1 result at 40 lowercase hex characters.
                string hex_sign = bytes_out[i].ToString("x");
                if (hex_sign.Length == 1)
                {
                    sb.Append("0");
                }
                sb.Append(hex_sign);
            }
            return sb.ToString();
        }


        /// <summary>
        /// 验证HTTPS
        /// </summary>
        public static void SetCertificatePolicy()
        {
            // The callback is set on the static ServicePointManager, so it applies to every later
            // HttpWebRequest in the application domain, not only to these calls.
            ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
        }
        private static bool RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            // 仅信任校验通过的SSL证书
            return error == SslPolicyErrors.None;
        }


        /// <summary>
        /// 获取秒级时间戳
        /// </summary>
        /// <param name="Now"></param>
        /// <returns></returns>
        public static String GetTimeStamp(DateTime? Now)
        {
            DateTime dt = DateTime.UtcNow;
            if (Now != null && Now.HasValue)
            {
                // ToUniversalTime treats an Unspecified date as local time; a null argument keeps
                // the current UTC time.
                dt = Now.Value.ToUniversalTime();
            }

            TimeSpan ts = dt - new DateTime(1970, 1, 1, 0, 0, 0, 0);

            // Convert.ToInt64 rounds to the nearest integer, with halves going to even, so 1.5
            // seconds gives "2" and 0.5 gives "0".
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }
    }
}
