/*
 * Static helpers that turn a parameter dictionary into a signature string for platform requests,
 * plus timestamp and certificate-callback helpers. Each dictionary signer orders the pairs by key
 * and joins each key with its value before hashing. Signature runs HMAC-SHA1 keyed by the secret.
 * SignRequest and Sign wrap the text in the secret and return uppercase MD5 hex. The dictionary
 * form of getSignature appends a key and returns lowercase MD5 hex. Sign goes through GetStr and
 * SortDictionary_Asc, which reorder the caller's dictionary in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Collections;
using System.Net;
using CommonUtil;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace OBLALIA.Util
{
    public class PDDUtil
    {
        //参数签名
        public static string Signature(IDictionary<string, string> parameters, string secret)
        {
            // Sorts with LINQ OrderBy on the default string comparer and, unlike the MD5 signers
            // here, keeps pairs whose value is empty; e.g. {b:2, a:1} gives the message "a1b2",
            // hashed with the UTF-8 secret as key into 40 uppercase hex digits.
            string res = string.Empty;
            List<string> query = new List<string>();
            foreach (KeyValuePair<string, string> p in parameters.OrderBy(p => p.Key))
            {
                query.Add(p.Key + p.Value);
            }
            string queryStr = string.Empty;
            foreach (string s in query)
            {
                queryStr += s;
            }
            byte[] key = Encoding.UTF8.GetBytes(secret);
            HMACSHA1 myhmacsha1 = new HMACSHA1(key);
            myhmacsha1.ComputeHash(Encoding.UTF8.GetBytes(queryStr));
            byte[] hash = myhmacsha1.Hash;
            res = BitConverter.ToString(hash).Replace("-", String.Empty).ToUpper();
            return res;
        }
        //参数签名
        public static string SignRequest(IDictionary<string, string> parameters, string secret,bool qhs)
        {
            // Ordinal order compares UTF-16 code units, so "Z" sorts before "a"; this can differ
            // from the culture-sensitive order used by Sign and Signature.
            IDictionary<string, string> sortedParams = new SortedDictionary<string, string>(parameters, StringComparer.Ordinal);
            IEnumerator<KeyValuePair<string, string>> dem = sortedParams.GetEnumerator();
            // The builder starts with the secret, so the hashed text is secret +
            // key1value1key2value2… and, when qhs is true, the secret again at the end.
            StringBuilder query = new StringBuilder(secret);
            while (dem.MoveNext())
            {
                string key = dem.Current.Key;
                string value = dem.Current.Value;
                // Pairs with a null or empty key or value are left out of the signed text.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    query.Append(key).Append(value);
                }
            }
            //末尾追加secret
            if (qhs) query.Append(secret);
            
            //第二步：使用MD5加密
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(query.ToString()));

            //第三步：把二进制转化为大写的十六进制(正确)
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                // X2 pads each byte to two uppercase hex digits, giving 32 characters for the
                // 16-byte hash.
                result.Append(bytes[i].ToString("X2"));
            }
            return result.ToString();
        }
        /// <summary>
        /// 拼多多的一种加密
        /// </summary>
        /// <param name="parameters">待签名的参数</param>
        public static string getSignature(IDictionary<string, string> parameters, string userEncryptKey)
        {

            // No comparer is passed, so keys sort by the default string comparer rather than
            // Ordinal as in SignRequest.
            IDictionary<string, string> sortedParams = new SortedDictionary<string, string>(parameters);
            IEnumerator<KeyValuePair<string, string>> dem = sortedParams.GetEnumerator();
            StringBuilder query = new StringBuilder();
            while (dem.MoveNext())
            {
                string key = dem.Current.Key;
                string value = dem.Current.Value;
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    query.Append(key).Append(value);
                }
            }
            // The key goes only at the end, with no prefix: {b:2, a:1} with key K hashes "a1b2K".
            query.Append(userEncryptKey);
            //第二步：使用MD5加密
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(query.ToString()));
            //第三步：把二进制转化为小写的十六进制
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                // ToString("x") drops a leading zero, so a 0 is prepended for bytes below 0x10;
                // 0x0a becomes "0a".
                string hex = bytes[i].ToString("x");
                if (hex.Length == 1)
                {
                    result.Append("0");
                }
                result.Append(hex);
            }
            return result.ToString();
        }
        /// <summary>
        /// 拼多多的授权URL，代理商URL拼接方式
        /// </summary>
        public static string getSignature(string nonce, string timestamp, string userEncryptKey)
        {

            // Hashes nonce + userEncryptKey + timestamp in that order; nonce "n", key "k" and
            // timestamp "1" hash "nk1". SHA1 gives 20 bytes, so the result has 40 lowercase hex
            // digits.
            StringBuilder query = new StringBuilder();
            query.Append(nonce);
            query.Append(userEncryptKey);
            query.Append(timestamp);
            //第二步：使用SHA1加密
            SHA1CryptoServiceProvider sh = new SHA1CryptoServiceProvider();
            byte[] bytes = sh.ComputeHash(Encoding.UTF8.GetBytes(query.ToString()));
            //第三步：把二进制转化为小写的十六进制
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                string hex = bytes[i].ToString("x");
                if (hex.Length == 1)
                {
                    result.Append("0");
                }
                result.Append(hex);
            }
            return result.ToString();
        }

        /// <summary>
        /// 设置证书验证的回调属性 
        /// </summary>
        public static void SetCertificatePolicy()
        {
            // Adds a handler to the process-wide ServicePointManager callback; each call appends
            // one more handler.
            ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
        }

        public static string GetSszgpassword()
        {
            string password = "PASSWORD_PREFIX_PLACEHOLDER";
            DateTime tDate = DateTime.Now;
            string currDate = tDate.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime dt1 = DateTime.Parse(currDate);
            // TotalMinutes keeps the fraction, so at 01:30:30 local time the appended suffix is
            // 90.5, and the result differs from call to call.
            TimeSpan ts = DateTime.Now.Subtract(dt1);
            var tMinutes = ts.TotalMinutes;
            password = password + tMinutes;
            return password;
        }

        /// <summary>
        /// 生成签名
        /// </summary>
        /// <param name="parameters">请求参数</param>
        /// <param name="appsecret">appsecret</param>
        public static string Sign(IDictionary<string, string> parameters, string appsecret)
        {
            // Puts the secret on both ends of the sorted key and value text and MD5s it; secret S
            // with {b:2, a:1} hashes "Sa1b2S".
            string sign = appsecret + GetStr(parameters) + appsecret;
            return GetMD5(sign);
        }
        private static string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            parameters = SortDictionary_Asc(parameters);

            foreach (var item in parameters)
            {
                string key = item.Key;
                string value = item.Value;
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    query.Append(key + value);
                }
            }
            return query.ToString();
        }



        public static string GetMD5(string ConvertString)
        {
            var md5 = new MD5CryptoServiceProvider();
            // BitConverter gives uppercase pairs joined by dashes, such as "0A-1B", so removing
            // the dashes leaves 32 uppercase hex digits.
            string t2 = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString)));
            t2 = t2.Replace("-", "");
            return t2;
        }

        protected static IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // Entries are copied to a list first because the dictionary is cleared and refilled in
            // sorted order; CompareTo here is culture-sensitive.
            List<KeyValuePair<string, string>> myList = new List<KeyValuePair<string, string>>(dic);
            myList.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                return s1.Key.CompareTo(s2.Key);
            }
            );

            dic.Clear();

            foreach (KeyValuePair<string, string> map in myList)
            {
                dic.Add(map.Key, map.Value);
            }
            return dic;
        }
        public static string ConvertDateTimeInt(System.DateTime time)
        {
            // Converting to UTC first makes local and UTC values for the same instant agree.
            // Convert.ToInt64 rounds fractional seconds to the nearest whole, to even at .5, so
            // 1970-01-01 00:01:40 UTC gives "100".
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
        public static string ConvertDateTimeInt()
        {
            System.DateTime now = DateTime.Now;
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return Convert.ToInt64((now.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }

        private static bool RemoteCertificateValidate(
           object sender, X509Certificate cert,
            X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            // Returns true only when the check reported no SslPolicyErrors.
            return error == System.Net.Security.SslPolicyErrors.None;
        }
    }
}
