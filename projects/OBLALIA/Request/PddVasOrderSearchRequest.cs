/*
 * Builds the signed parameter set for pdd.vas.order.search from filter properties for status, SKU,
 * order, mall, create and pay time ranges, plus paging. GetParameters shares one timestamp between
 * two builders. GetBusinessParams supplies the sorted key-value string that is wrapped in the
 * secret and hashed by GetMD5. GetRequestParams receives the resulting sign and is returned.
 * Filters left null or empty are dropped from the signing string only.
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
    public class PddVasOrderSearchRequest : IPDDRequest<PddVasOrderSearchResponse>
    {
        public string OrderStatus { get; set; }
        public string SkuId { get; set; }
        public string OrderSn { get; set; }
        public string MallId { get; set; }
        /// <summary>
        /// The time-range bounds are sent exactly as the caller formats them; nothing here parses
        /// or checks them.
        /// </summary>
        public string CreateTimeStart { get; set; }
        public string CreateTimeEnd { get; set; }
        public string PayTimeStart { get; set; }
        public string PayTimeEnd { get; set; }
        /// <summary>
        /// Page and PageSize are ints rather than strings, so they are never null. They are always
        /// passed to the parameter dictionaries, with 0 when unset.
        /// </summary>
        public int Page { get; set; }
        public int PageSize { get; set; }

        public string GetApiName()
        {
            return "pdd.vas.order.search";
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
            // Local time converted to UTC and measured from the Unix epoch, giving Unix seconds. For
            // example, 100 s after the epoch becomes "100".
            string timeStamp = ConvertDateTimeInt(time);
            {

                var pars = GetBusinessParams(timeStamp, token, appkey);
                UrlAppEnd = appsecret + this.GetStr(pars) + appsecret;
                // Example: with only mall_id "7" and order_sn "9" set beside the common entries,
                // those two contribute "mall_id7order_sn9", in that order, inside the
                // secret-wrapped string.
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
				 { "order_status", OrderStatus },
				 { "sku_id", SkuId },
				 { "order_sn", OrderSn },
				 { "mall_id", MallId },
				 { "create_time_start", CreateTimeStart },
				 { "create_time_end", CreateTimeEnd },
				 { "pay_time_start", PayTimeStart },
				 { "pay_time_end", PayTimeEnd },
				 { "page", Page }, 
				 { "page_size", PageSize }, 
				}; 
        }
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
	        // This must mirror the keys and values of GetBusinessParams, or the returned entries
	        // will no longer match the ones the sign was computed over.
	        return new PDDDictionary()
			{ 
				 { "access_token", token },
				 { "type", GetApiName() },
				 { "data_type", "JSON" },
				 { "client_id", appkey },
				 { "timestamp", timeStamp },
				 { "order_status", OrderStatus },
				 { "sku_id", SkuId },
				 { "order_sn", OrderSn },
				 { "mall_id", MallId },
				 { "create_time_start", CreateTimeStart },
				 { "create_time_end", CreateTimeEnd },
				 { "pay_time_start", PayTimeStart },
				 { "pay_time_end", PayTimeEnd },
				 { "page", Page }, 
				 { "page_size", PageSize }, 
				}; 
        }
		/// <summary>
		/// Uppercase hex MD5 with no separators, for example "9E107D9D...". Bytes are UTF-8, so
		/// non-ASCII values hash the same on every machine.
		/// </summary>
		public string GetMD5(string ConvertString) 
		{ 
			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider(); 
			// BitConverter.ToString gives dash-separated uppercase pairs such as "9E-10". Removing
			// the dashes leaves the 32-character form.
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
				if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value)) { 
					query.Append(key + value); 
				} 
			} 
			return query.ToString(); 
		}
		
		/// <summary>字典排序，正序</summary>
		protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
		{ 
			// Sorts by key using string.CompareTo, so "page" comes before "page_size" because a
			// prefix sorts first.
			List<KeyValuePair<string, string>> myList = new List<KeyValuePair<string, string>>(dic);
			myList.Sort(delegate(KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
			{
				return s1.Key.CompareTo(s2.Key);
			});
			// Clearing and re-adding changes the caller's dictionary itself, and GetStr relies on
			// the returned reference.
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
            // Convert.ToInt64 rounds fractional seconds to the nearest integer, with halves going
            // to even: 101.5 s gives "102" and 100.5 s gives "100".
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
