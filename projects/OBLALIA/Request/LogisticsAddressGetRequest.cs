/*
 * Builds the signed parameter set for the pdd.logistics.address.get call, which carries only the
 * common entries and no business fields. GetParameters takes one Unix-seconds timestamp and passes
 * it to both GetBusinessParams and GetRequestParams, so the signed values and the sent values
 * agree. The signing string is the secret, then each sorted key followed by its value, then the
 * secret again. GetMD5 turns that string into uppercase hex. The sign goes only into the second
 * dictionary, which is the one returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OBLALIA.Response;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace OBLALIA.Request
{
    public class LogisticsAddressGetRequest : IPDDRequest<LogisticsAddressGetResponse>
    {
        public string GetApiName()
        {
            return "pdd.logistics.address.get";
        }

        public string GetMethod()
        {
            return "POST";
        }



        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime time = DateTime.Now;
            string RequestNewUrl = AppInfo.RequestNewUrl;
            string UrlAppEnd = "";
            // Seconds since the Unix epoch. The time is converted to UTC before subtracting the
            // UTC epoch.
            string timeStamp = ConvertDateTimeInt(time);
            {

                var pars = GetBusinessParams(timeStamp, token, appkey);
                // Example: with secret "S" and entries b=2 and a=1, sorting gives a then b, and
                // the string becomes "Sa1b2S".
                UrlAppEnd = appsecret + this.GetStr(pars) + appsecret;
                string SignStr = GetMD5(UrlAppEnd);
                var tos = GetRequestParams(timeStamp, token, appkey);
                // The sign is added after hashing, so it never takes part in its own signing
                // string.
                tos.Add("sign", SignStr);
                return tos;
                
            }
        }

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
             return new PDDDictionary()
			{ 
				 { "access_token", token },
				 { "type", GetApiName() },
				 { "data_type", "JSON" },
				 { "client_id", appkey },
				 { "timestamp", timeStamp }, 
				}; 
        }
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
	        return new PDDDictionary()
			{ 
				 { "access_token", token },
				 { "type", GetApiName() },
				 { "data_type", "JSON" },
				 { "client_id", appkey },
				 { "timestamp", timeStamp }, 
				}; 
        }
		/// <summary>
		/// Uppercase hex MD5 over UTF-8 bytes.
		/// </summary>
		public string GetMD5(string ConvertString) 
		{ 
			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider(); 
			// BitConverter.ToString yields byte pairs joined by dashes, such as "9E-10-7D". The
			// next line strips the dashes, giving "9E107D".
			string t2 = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString))); 
			t2 = t2.Replace("-",""); 
			return t2; 
		}
		private string GetStr(IDictionary<string, string> parameters) {
			StringBuilder query = new StringBuilder(); 
			parameters = SortDictionary_Asc(parameters); 
			foreach (KeyValuePair<string, string> kv in parameters){ 
				string key = kv.Key; 
				string value = kv.Value; 
				// Null or empty keys and values are left out of the signing string.
				// GetRequestParams still passes them to the returned dictionary.
				if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value)) { 
					query.Append(key + value); 
				} 
			} 
			return query.ToString(); 
		}
		
		/// <summary>字典排序，正序</summary>
		protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
		{ 
			// The entries are copied first because the next steps clear dic and refill it; without
			// the copy they would be lost. The caller's dictionary is changed in place.
			List<KeyValuePair<string, string>> myList = new List<KeyValuePair<string, string>>(dic);
			myList.Sort(delegate(KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
			{
				return s1.Key.CompareTo(s2.Key);
			});
			dic.Clear();
			foreach (KeyValuePair<string, string> keyValuePair in myList)
			{
				dic.Add(keyValuePair.Key, keyValuePair.Value);
			}
			return dic;
		}
        /// <summary>
        /// 获取当前时间戳，精确到秒
        /// </summary>
        private String GetTimeStamp()
        {
            // Convert.ToInt64 rounds the fractional seconds to the nearest whole number, with
            // halves going to even, so 100.5 s gives "100".
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

        /// <summary>
        /// 将c# DateTime时间格式转换为Unix时间戳格式
        /// </summary>
        /// <param name="time">时间</param>
        /// <returns>long</returns>
        private String ConvertDateTimeInt(DateTime time)
        {
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
