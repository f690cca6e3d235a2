/*
 * Builds hex digest signatures for requests. The three-string overload, used for the Signature
 * header, hashes nonce, secret key and timestamp with SHA-1. The dictionary overload hashes sorted
 * name/value pairs plus the key with MD5. Both write each hash byte as two lowercase hex digits.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;


namespace BELTETRA.Api.Util
{
    public class BeltetraUtil
    {

        /// <summary>
        /// Keys are sorted by the default string comparer, each non-empty pair is appended as name
        /// then value with no separators, and the key goes last. For example, b = "2" and a = "1"
        /// with key "k" hash "a1b2k". The result is 32 hex characters.
        /// </summary>
        public static String getSignature(IDictionary<String, String> parameters, String userEncryptKey)
        {
            IDictionary<String, String> sortedDictionary = new SortedDictionary<String, String>(parameters);
            IEnumerator<KeyValuePair<String, String>> dem = sortedDictionary.GetEnumerator();

            StringBuilder query = new StringBuilder();
            String name = null, value = null;
            while (dem.MoveNext())
            {
                name = dem.Current.Key;
                value = dem.Current.Value;
                if (!String.IsNullOrEmpty(name) && !String.IsNullOrEmpty(value))
                {
                    query.Append(name).Append(value);
                }
            }

            query.Append(userEncryptKey);

            MD5 md5 = MD5.Create();
            byte[] md5Value = md5.ComputeHash(Encoding.UTF8.GetBytes(query.ToString()));
            StringBuilder strResult = new StringBuilder();
            for (int i = 0; i < md5Value.Length; i++)
            {
                // ToString("x") gives a single digit for bytes below 16 (0x0a gives "a"), so a "0"
                // is added to keep two digits per byte.
                string ha = md5Value[i].ToString("x");
                if (ha.Length == 1)
                {
                    strResult.Append("0");
                }
                strResult.Append(ha);
            }
            return strResult.ToString();
        }

        /// <summary>
        /// 计算签名
        /// </summary>
        /// <param name="nonce">随机字符串</param>
        /// <param name="timestamp">时间戳</param>
        /// <param name="userEncryptKey">应用Key</param>
        /// <returns></returns>
        public static string getSignature(string nonce, string timestamp, string userEncryptKey)
        {
            // The order is nonce, key, timestamp, with nothing between them: nonce "123456", key
            // "k" and timestamp "90" hash "123456k90". The result is 40 hex characters.
            StringBuilder query = new StringBuilder();
            query.Append(nonce);
            query.Append(userEncryptKey);
            query.Append(timestamp);

            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
            byte[] sha1Value = sha1.ComputeHash(System.Text.Encoding.UTF8.GetBytes(query.ToString()));
            StringBuilder ret = new StringBuilder();
            for (int i = 0; i < sha1Value.Length; i++)
            {
                // As in the MD5 overload, bytes below 16 are padded with a leading "0" so that
                // every byte takes two hex digits.
                string ha = sha1Value[i].ToString("x");
                if (ha.Length == 1)
                {
                    ret.Append("0");
                }
                ret.Append(ha);
            }

            return ret.ToString();
        }
    }
}
