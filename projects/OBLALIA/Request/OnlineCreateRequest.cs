/*
 * Builds the signed parameter set for pdd.logistics.online.create from eight caller-set string
 * properties plus the common access_token, type, data_type, client_id and timestamp entries.
 * GetParameters computes one timestamp and hands it to GetBusinessParams for signing and to
 * GetRequestParams for sending, so both carry the same values. GetStr sorts the signing dictionary
 * in place and joins the key and value pairs. GetMD5 hashes the secret-wrapped result to uppercase
 * hex, and the sign is then added to the dictionary that is returned.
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
    public class OnlineCreateRequest : IPDDRequest<OnlineCreateResponse>
    {
        /// <summary>
        /// Sent as tracking_number. Like the other properties, a null or empty value is left out of
        /// the signing string.
        /// </summary>
        public string TrackingNumber { get; set; }
        public string ShippingId { get; set; }
        public string ReturnId { get; set; }
        public string DeliveryPhone { get; set; }
        public string DeliveryName { get; set; }
        public string DeliveryAddress { get; set; }
        public string DeliveryId { get; set; }
        public string OrderSn { get; set; }

        public string GetApiName()
        {
            return "pdd.logistics.online.create";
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
            // Unix seconds of the given time, for example "100" at 100 s past the epoch.
            string timeStamp = ConvertDateTimeInt(time);
            {

                var pars = GetBusinessParams(timeStamp, token, appkey);
                // Each sorted pair is written as key then value with no separator, so order_sn "9"
                // contributes "order_sn9". The secret wraps the whole string at both ends.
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
				 { "tracking_number", TrackingNumber },
				 { "shipping_id", ShippingId },
				 { "return_id", ReturnId },
				 { "delivery_phone", DeliveryPhone },
				 { "delivery_name", DeliveryName },
				 { "delivery_address", DeliveryAddress },
				 { "delivery_id", DeliveryId },
				 { "order_sn", OrderSn },
				}; 
        }
        /// <summary>
        /// This must list the same keys and properties as GetBusinessParams; an entry present in
        /// one but not the other makes the sent data differ from what was signed.
        /// </summary>
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
	        return new PDDDictionary()
			{ 
				 { "access_token", token },
				 { "type", GetApiName() },
				 { "data_type", "JSON" },
				 { "client_id", appkey },
				 { "timestamp", timeStamp },
				 { "tracking_number", TrackingNumber },
				 { "shipping_id", ShippingId },
				 { "return_id", ReturnId },
				 { "delivery_phone", DeliveryPhone },
				 { "delivery_name", DeliveryName },
				 { "delivery_address", DeliveryAddress },
				 { "delivery_id", DeliveryId },
				 { "order_sn", OrderSn },
				}; 
        }
		public string GetMD5(string ConvertString) 
		{ 

            // Hashes UTF-8 bytes and emits uppercase hex, for
            // example "9E107D9D...".
            MD5 md5 = MD5.Create();
            byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                // X2 writes each byte as two uppercase hex digits, padding with a zero, so 0x0A
                // becomes "0A" and the 16-byte hash always yields 32 characters.
                sb.Append(bytes[i].ToString("X2"));
            }
            return sb.ToString();
		}
		private string GetStr(IDictionary<string, string> parameters) {
			StringBuilder query = new StringBuilder(); 
			parameters = SortDictionary_Asc(parameters); 
			foreach (KeyValuePair<string, string> kv in parameters){ 
				string key = kv.Key; 
				string value = kv.Value; 
				// A skipped entry drops both its key and its value, so an empty DeliveryId changes
				// the signing string only by omitting "delivery_id".
				if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value)) { 
					query.Append(key + value); 
				} 
			} 
			return query.ToString(); 
		}
		
		/// <summary>字典排序，正序</summary>
		protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
		{ 
			// Sorts a copy by key with string.CompareTo, which uses the current culture, then
			// clears dic and re-adds the sorted entries to the same instance.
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
            // ToUniversalTime converts a Local or Unspecified time to UTC. For example, a local
            // time of 08:00:00 at UTC+8 on the epoch day gives "0".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
