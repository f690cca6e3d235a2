/*
 * Builds request signatures from parameter sets and JSON in several schemes: sorted key-value
 * concatenation hashed with HMAC-SHA1 or MD5, and nonce/timestamp hashing with SHA-1. KeySort and
 * GetSortJson produce JSON with keys sorted at every object level, so a serialized object has one
 * stable text form to sign. SetCertificatePolicy hooks a process-wide HTTPS certificate callback
 * through ServicePointManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Security;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.IO;

namespace JALDATRO.Common
{
    public class MELLEDORUtil
    {
        /// <summary>
        /// Sorts the joined key+value strings rather than the keys, using the default
        /// culture-sensitive comparer, and keeps pairs with empty values. The HMAC-SHA1 digest is
        /// keyed with the UTF-8 secret and returned as 40 upper-case hex digits.
        /// </summary>
        public static string Signature(IDictionary<string, string> parameters, string secret)
        {
            string result = string.Empty;
            List<string> stringList = new List<string>();
            foreach (var entry in parameters)
            {
                stringList.Add(entry.Key + entry.Value);
            }
            stringList.Sort();
            string origin = string.Empty;
            foreach (string str in stringList)
            {
                origin += str;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(secret);
            HMACSHA1 hmactest = new HMACSHA1(bytes);
            hmactest.ComputeHash(Encoding.UTF8.GetBytes(origin));
            byte[] hash = hmactest.Hash;
            result = BitConverter.ToString(hash).Replace("-", string.Empty).ToUpper();
            return result;
        }

        /// <summary>
        /// 签名，将请求参数转换为md5摘要
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="secret"></param>
        /// <returns></returns>
        public static string SignRequest(IDictionary<string, string> parameters, string secret, bool qhs)
        {
            // Keys are ordered ordinally and the secret is prefixed, and pairs with an empty key
            // or value are skipped. For {b:"2", a:"1", c:""} with secret "s" and qhs true, the
            // hashed text is "sa1b2s".
            IDictionary<string, string> sortedParams = new SortedDictionary<string, string>(parameters, StringComparer.Ordinal);
            IEnumerator<KeyValuePair<string, string>> paramEnumerator = sortedParams.GetEnumerator();
            StringBuilder query = new StringBuilder(secret);
            while (paramEnumerator.MoveNext())
            {
                string key = paramEnumerator.Current.Key;
                string value = paramEnumerator.Current.Value;
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    query.Append(key).Append(value);
                }
            }
            if (qhs) {
                query.Append(secret);
            }

            // 第三步：使用MD5加密
            MD5 md5 = MD5.Create();
            byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(query.ToString()));

            // 第四步：把二进制转化为大写的十六进制(正确签名应该为32大写字符串，此方法需要时使用)
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                // X2 pads each byte to two upper-case digits, giving 32 characters for the 16-byte
                // MD5 digest.
                result.Append(bytes[i].ToString("X2"));
            }
            return result.ToString();
        }


        public static string getSignature(IDictionary<string, string> parameters, string userEncryptKey)
        {
            // Unlike SignRequest, this sorts with the default culture-sensitive comparer and
            // appends the key only at the end, so {a:"1", b:"2"} with key "k" hashes "a1b2k".
            IDictionary<string, string> sortedParams = new SortedDictionary<string, string>(parameters);
            IEnumerator<KeyValuePair<string, string>> paramEnumerator = sortedParams.GetEnumerator();
            StringBuilder query = new StringBuilder();
            while (paramEnumerator.MoveNext())
            {
                string key = paramEnumerator.Current.Key;
                string value = paramEnumerator.Current.Value;
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    query.Append(key).Append(value);
                }
            }
            query.Append(userEncryptKey);
            MD5 md5 = MD5.Create();
            byte[] uft8 = md5.ComputeHash(Encoding.UTF8.GetBytes(query.ToString()));
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < uft8.Length; i++)
            {
                // Lower-case hex with a leading zero added for bytes below 16, so 0x0a becomes
                // "0a" and the result is always 32 characters.
                string uniftStr = uft8[i].ToString("x");
                if (uniftStr.Length == 1) {
                    result.Append("0") ;
                }
                result.Append(uniftStr);
            }
            return result.ToString();
        }

        public static String getSignature(String nonce, String timestamp, String userEncryptKey)
        {
            StringBuilder paramsSb = new StringBuilder();
            // The order is nonce, then key, then timestamp; the SHA-1 digest becomes 40 lower-case
            // hex characters with the same zero padding.
            paramsSb.Append(nonce);
            paramsSb.Append(userEncryptKey);
            paramsSb.Append(timestamp);
            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
            byte[] output = sha1.ComputeHash(Encoding.UTF8.GetBytes(paramsSb.ToString()));
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < output.Length; i++)
            {
                string uniftStr = output[i].ToString("x");
                if (uniftStr.Length == 1)
                {
                    result.Append("0");
                }
                result.Append(uniftStr);
            }
            return result.ToString();
        }


        /// <summary>
        /// 请求https时注册证书验证
        /// </summary>
        public static void SetCertificatePolicy()
        {
            // Each call adds another handler to the process-wide callback, and the handler accepts
            // a certificate only when there are no SSL policy errors.
            ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
        }
        /// <summary>
        /// 远程服务器证书验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cert"></param>
        /// <param name="chain"></param>
        /// <param name="error"></param>
        private static bool RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            //仅在证书无错误时通过
            return error == SslPolicyErrors.None;
        }

        /// <summary>
        /// key排序
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static SortedDictionary<string, object> KeySort(JObject obj)
        {
            SortedDictionary<string, object> sd = new SortedDictionary<string, object>();
            foreach (KeyValuePair<string, JToken> t in obj)
            {
                // Scalars are stored as JValue, nested objects become nested sorted dictionaries,
                // and arrays become object arrays; a property of any other token kind is left out.
                if (t.Value is JValue)
                    sd.Add(t.Key, (JValue)t.Value);
                else if (t.Value is JObject)
                    sd.Add(t.Key, (SortedDictionary<string, object>)KeySort((JObject)t.Value));
                else if (t.Value is JArray)
                {
                    // Object elements are sorted recursively; other elements are kept as they
                    // are.
                    object[] sds = new object[Count(t.Value)];
                    for (int i=0; i < Count(t.Value);i++) {
                        // Only object elements are re-sorted. A nested array inside an array is
                        // kept as its JToken, so objects inside it keep their original key order.
                        sds[i] = t.Value[i] is JObject ? (object)KeySort((JObject)t.Value[i]) : t.Value[i];
                    }
                    sd.Add(t.Key, (object[])sds);
                }  
            }
            return sd;
        }
        public static int Count<TSource>(IEnumerable<TSource> source)
        {
            int num = 0;
            using (IEnumerator<TSource> enumerator = source.GetEnumerator())
            {
                // checked makes the counter throw OverflowException rather than wrap past
                // int.MaxValue.
                checked
                {
                    while (enumerator.MoveNext())
                    {
                        num++;
                    }
                    return num;
                }
            }
        }

        /// <summary>
        /// key排序,可用于计算签名
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static String GetSortJson(Object obj)
        {
            // Ignoring nulls and defaults drops properties equal to null, 0 or false before
            // sorting, so an object {B=1, A=0} signs as {"B":1}.
            JsonSerializerSettings jsonSer = new JsonSerializerSettings();
            jsonSer.NullValueHandling = NullValueHandling.Ignore;
            jsonSer.DefaultValueHandling = DefaultValueHandling.Ignore;
            String str = JsonConvert.SerializeObject(obj,Formatting.None, jsonSer);
            JObject cObj = JObject.Parse(str);
            // KeySort sorts keys at every object level; SerializeObject then writes the
            // dictionaries as JSON objects in key order with no indentation.
            SortedDictionary<string, object> sd = new SortedDictionary<string, object>(MELLEDORUtil.KeySort(cObj));
            return JsonConvert.SerializeObject(sd);
        }
    }
}
