/*
 * Builds the request sign. Non-empty pairs sorted by key are concatenated as name then value, and
 * the secret and user encrypt key are appended. The UTF-8 bytes are then hashed with MD5 into 32
 * lower-case hex characters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace Pelrenix.Api.Util
{
    public class PelrenixUtil
    {
        //生成签名
        public static string getSignature(IDictionary<string, string> parameters, string secret, string userEncryptKey)
        {
            // SortedDictionary uses the default, culture-sensitive string comparer; {b:"2", a:"1"}
            // with secret S and key K hashes a1b2SK.
            IDictionary<string, string> sortedParams = new SortedDictionary<string, string>(parameters);
            IEnumerator<KeyValuePair<string, string>> dem = sortedParams.GetEnumerator();
            StringBuilder query = new StringBuilder();
            while (dem.MoveNext())
            {
                string name = dem.Current.Key;
                string value = dem.Current.Value;
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    query.Append(name).Append(value);
                }
            }
            query.Append(secret).Append(userEncryptKey);
            MD5 md = MD5.Create();
            byte[] buffer = md.ComputeHash(Encoding.UTF8.GetBytes(query.ToString()));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in buffer)
            {
                string tmp = b.ToString("x");
                // Pads single-digit bytes, so 0x0A gives "0a".
                if (tmp.Length == 1)
                {
                    sb.Append("0");
                }
                sb.Append(tmp);
            }
            return sb.ToString();
        }

    }
}
