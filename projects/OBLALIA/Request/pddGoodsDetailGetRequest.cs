/*
 * Builds the parameters for pdd.goods.detail.get, looking up one goods item by GoodsId. It offers
 * two outputs that share the same signing steps. GetParameters returns a dictionary: the sign is
 * computed over the business entries and added to a freshly built request dictionary. GetParamJson
 * adds the sign to the already sorted business dictionary and serializes that dictionary to a
 * single-line JSON string. Both use one timestamp per call, the secret-wrapped sorted key-value
 * string and GetMD5's uppercase hex.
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
    public class pddGoodsDetailGetRequest : IPDDRequest<pddGoodsDetailGetResponse>
    {
        /// <summary>
        /// Sent as goods_id. When it is not null or empty, it is also part of the signing string.
        /// </summary>
        public string GoodsId { get; set; }

        public string type { get; set; }
        public string GetApiName()
        {
            return "pdd.goods.detail.get";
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
            // Unix seconds, computed from local time converted to UTC.
            string timeStamp = ConvertDateTimeInt(time);
            {

                var pars = GetBusinessParams(timeStamp, token, appkey);
                // With secret "S" and goods_id "5", the pair "goods_id5" sits between the secret
                // copies, after access_token, client_id and data_type in sorted order.
                UrlAppEnd = appsecret + this.GetStr(pars) + appsecret;
                string SignStr = GetMD5(UrlAppEnd);
                var tos = GetRequestParams(timeStamp, token, appkey);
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
				 { "goods_id", GoodsId },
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
				 { "goods_id", GoodsId },
				}; 
        }
		/// <summary>
		/// Uppercase hex MD5 over UTF-8 bytes.
		/// </summary>
		public string GetMD5(string ConvertString) 
		{ 
			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider(); 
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
				// A null or empty GoodsId is dropped here while still being passed along in the
				// returned entries.
				if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value)) { 
					query.Append(key + value); 
				} 
			} 
			return query.ToString(); 
		}

        /// <summary>
        /// 获取拼多多参数
        /// </summary>
        /// <param name="appkey"></param>
        /// <param name="appsecret"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public string GetParamJson(string appkey, string appsecret, string token)
        {
            DateTime time = DateTime.Now;
            string timeStamp = ConvertDateTimeInt(time);
            {

                // Unlike GetParameters, this path adds the sign to the same dictionary that GetStr
                // has already sorted in place, so one dictionary is both hashed and serialized.
                var pars = GetBusinessParams(timeStamp, token, appkey);
                string UrlAppEnd = appsecret + this.GetStr(pars) + appsecret;
                string SignStr = GetMD5(UrlAppEnd);
                SignStr = SignStr.ToUpper();
                pars.Add("sign", SignStr);
                string result = "";
                // Indented formatting puts each entry on its own line. Removing "\r\n" joins the
                // lines, but the indent spaces stay in the string.
                result = Newtonsoft.Json.JsonConvert.SerializeObject(pars, Newtonsoft.Json.Formatting.Indented).Replace("\r\n", "");

                return result;

            }
        }
		/// <summary>字典排序，正序</summary>
		protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
		{ 
			// The entries are copied and sorted by key with the culture-aware string.CompareTo,
			// then dic is cleared and refilled, so the caller sees its own dictionary reordered.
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
            // Example: 00:00:10 UTC on the epoch day, given as a UTC time, yields "10".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
