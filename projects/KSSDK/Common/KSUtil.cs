/*
 * Static helpers for request signing and timestamps: three hashing schemes over parameter maps or
 * a nonce, a certificate validation hook and a millisecond epoch timestamp. Each signer builds one
 * string, hashes its UTF-8 bytes and returns hex. They differ in key ordering, in where the secret
 * goes and in letter case.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Web;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Net;
using Newtonsoft.Json.Converters;
using KSSDK.Response;
using Newtonsoft.Json;

namespace KSSDK.Common
{
    public class KSUtil
    {

        /// <summary>
        /// Sorts the joined key-value strings, not the keys, so {b:"2", a:"1"} becomes "a1b2"
        /// before hashing. List.Sort uses the current culture's string comparison, and the
        /// HMAC-SHA1 result is returned as uppercase hex without dashes.
        /// </summary>
        public static string Signature(IDictionary<string, string> parameters, string secret)
        {
            String sign = String.Empty;
            List<string> keylist = new List<string>();

            foreach (KeyValuePair<string, string> kvp in parameters)
            {
                keylist.Add(kvp.Key + kvp.Value);
            }

            // 第一步：字典序排列
            keylist.Sort();
            String tmpstr = string.Empty;

            foreach (string k in keylist)
            {
                tmpstr += k;
            }

            // 第二步：进行sha1 hmac加密
            var key = Encoding.UTF8.GetBytes(secret);
            HMACSHA1 myhmacsha1 = new HMACSHA1(key);
            myhmacsha1.ComputeHash(Encoding.UTF8.GetBytes(tmpstr));
            byte[] keyBytes = myhmacsha1.Hash;

            // 第三步：字节数组转字符串
            sign = BitConverter.ToString(keyBytes).Replace("-", String.Empty).ToUpper();

            return sign;
        }

        /// <summary>
		/// 生成签名
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="secret"></param>
        /// <param name="qhs"></param>
        /// <returns></returns>
        public static string SignRequest(IDictionary<string, string> parameters, string secret, bool qhs)
        {
            //第1步先将参数排序
            IDictionary<string, string> sortedParams = new SortedDictionary<string, string>(parameters, StringComparer.Ordinal);
            // Ordinal ordering puts uppercase before lowercase, so "Z" sorts ahead of "a".
            IEnumerator<KeyValuePair<string, string>> dem = sortedParams.GetEnumerator();
            // The secret is the prefix of the signed text. Pairs with an empty key or value are
            // left out entirely.
            StringBuilder query = new StringBuilder(secret);
            while (dem.MoveNext())
            {
                string key = dem.Current.Key;
                string value = dem.Current.Value;
                if (!String.IsNullOrEmpty(key) && !String.IsNullOrEmpty(value))
                {
                    query.Append(key).Append(value);
                }
            }
            //第2步在末尾拼接密钥
            if (qhs)
            {
                // With qhs true the secret wraps the pairs: secret + "a1b2" + secret.
                query.Append(secret);
            }

            //第3步通过MD5加密
            var md5 = MD5.Create();
            byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(query.ToString()));
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                // "X2" gives two uppercase digits per byte, 32 characters in all.
                result.Append(bytes[i].ToString("X2"));
            }
            return result.ToString();
        }

        /// <summary>
        /// Unlike SignRequest, this uses the default culture-aware key order, adds no prefix and
        /// lowercases the digest. A null key makes the SortedDictionary constructor throw.
        /// </summary>
        public static string getSignature(IDictionary<string, string> parameters, string userEncryptKey)
        {
			// 第一步：把字典按Key的字母顺序排序
			IDictionary<string, string> sortedParams = new SortedDictionary<string, string>(parameters);
			IEnumerator<KeyValuePair<string, string>> dem = sortedParams.GetEnumerator();
			StringBuilder query = new StringBuilder();
			while (dem.MoveNext())
			{
				string key = dem.Current.Key;
				string value = dem.Current.Value;
				if (!String.IsNullOrEmpty(key) && !String.IsNullOrEmpty(value))
				{
					query.Append(key).Append(value);
				}
			}

			// 第二步：把所有参数名和参数值拼接在一起
			query.Append(userEncryptKey);


			// 第三步：使用MD5加密
			var md5 = MD5.Create();
			byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(query.ToString()));
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < bytes.Length; i++)
			{
				//是否小写
				string a = bytes[i].ToString("x");
				// Pads single-digit bytes, so 0x0a becomes "0a", the same result as "x2".
				if (a.Length == 1)
                {
					result.Append("0");
				}
				result.Append(bytes[i].ToString("x"));
			}
			//以HEX格式（字符以小写）字符串返回
			return result.ToString();




		}




		/// <summary>
		/// Hashes nonce + userEncryptKey + timestamp in that fixed order with SHA-1 and returns 40
		/// lowercase hex digits.
		/// </summary>
		public static string getSignature(string nonce, string timestamp, string userEncryptKey)
		{
			/*
			第一步：把字典按Key的字母顺序排序 不做

			第二步：把所有参数名和参数值拼接在一起
			*/
			StringBuilder query = new StringBuilder();

			query.Append(nonce);
			query.Append(userEncryptKey);
			query.Append(timestamp);



			/*
			 * 第三步：使用SHA1加密
			 */
			SHA1CryptoServiceProvider SHA1 = new SHA1CryptoServiceProvider();
			byte[] bytes = SHA1.ComputeHash(Encoding.UTF8.GetBytes(query.ToString()));

			StringBuilder result = new StringBuilder();
			for (int i = 0; i < bytes.Length; i++)
			{
				//是否小写
				string a = bytes[i].ToString("x");
				if (a.Length==1)
				{
					result.Append("0");
				}
				result.Append(bytes[i].ToString("x"));
			}
			//以HEX格式（字符以小写）字符串返回
			return result.ToString();
		}

		/// <summary>
		/// 添加证书 
		/// </summary>
		public static void SetCertificatePolicy()
		{
			// Each call adds another delegate to the process-wide callback. KSClient.sendByPost
			// calls this before every POST.
			ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
		}

		/// <summary>
		/// 远程证书验证  
		/// </summary>
		private static bool RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
		{
			// 仅信任校验通过的SSL证书
			return error == SslPolicyErrors.None;
		}

		/// <summary>
		/// 根据时间返回时间戳
		/// </summary>
		/// <param name="Now"></param>
		/// <returns></returns>
		public static string GetTimeStamp(DateTime? Now)
		{
			var dtNow = DateTime.UtcNow;
			if (Now.HasValue)
			{
				dtNow = Now.Value.ToUniversalTime();
			}
			TimeSpan toNow = dtNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
			// Counts milliseconds, whereas KSClient's own timestamp counts seconds, so the two
			// differ by a factor of 1000.
			return Convert.ToInt64(toNow.TotalMilliseconds).ToString();
		}
	}









}
