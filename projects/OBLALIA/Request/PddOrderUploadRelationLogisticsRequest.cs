/*
 * Builds the signed POST parameters for pdd.order.upload.relation.logistics: one order number plus
 * a list of extra tracking entries. The list is serialized to a JSON string. That string and the
 * other fields go through the same sign path as the sibling requests: sort by key, concatenate
 * non-empty pairs, wrap in the app secret, then MD5. A second dictionary with identical fields and
 * the same timestamp receives the sign and is returned.
 */
using Newtonsoft.Json;
using OBLALIA.Response;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace OBLALIA.Request
{
	public class PddOrderUploadRelationLogisticsRequest : IPDDRequest<PddOrderUploadRelationLogisticsResponse>
	{
		public string order_sn { get; set; }

		public List<extra_track_list> extra_track_list_other { get; set; }

		public string GetApiName()
		{
			return "pdd.order.upload.relation.logistics";
		}

		public string GetMethod()
		{
			return "POST";
		}

		public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
		{
			DateTime now = DateTime.Now;
			_ = AppInfo.RequestNewUrl;
			string signSource = "";
			string timeStamp = ConvertDateTimeInt(now);
			IDictionary<string, string> businessParams = GetBusinessParams(timeStamp, token, appkey);
			signSource = appsecret + GetStr(businessParams) + appsecret;
			string sign = GetMD5(signSource);
			IDictionary<string, string> requestParams = GetRequestParams(timeStamp, token, appkey);
			requestParams.Add("sign", sign);
			return requestParams;
		}

		/// <summary>
		/// extra_track_list carries JSON text, so its exact characters, including Newtonsoft's
		/// property order and formatting, are what get signed. A null list serializes to "null" and
		/// an empty one to "[]"; both are non-empty, so both are signed and sent.
		/// </summary>
		private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
		{
            PDDDictionary pDDDictionary = new PDDDictionary();
			pDDDictionary.Add("access_token", token);
			pDDDictionary.Add("type", GetApiName());
			pDDDictionary.Add("data_type", "JSON");
			pDDDictionary.Add("client_id", appkey);
			pDDDictionary.Add("timestamp", timeStamp);
			pDDDictionary.Add("order_sn", order_sn);
			pDDDictionary.Add("extra_track_list", JsonConvert.SerializeObject(extra_track_list_other));
			return pDDDictionary;
		}

		/// <summary>
		/// Must mirror GetBusinessParams field for field, because the sign is computed from that
		/// dictionary while this one is sent.
		/// </summary>
		private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
		{
            PDDDictionary pDDDictionary = new PDDDictionary();
			pDDDictionary.Add("access_token", token);
			pDDDictionary.Add("type", GetApiName());
			pDDDictionary.Add("data_type", "JSON");
			pDDDictionary.Add("client_id", appkey);
			pDDDictionary.Add("timestamp", timeStamp);
			pDDDictionary.Add("order_sn", order_sn);
			pDDDictionary.Add("extra_track_list", JsonConvert.SerializeObject(extra_track_list_other));
			return pDDDictionary;
		}
		public string GetParamJson(string appkey, string appsecret, string token)
		{
			return "";
		}

        public string GetMD5(string ConvertString)
		{
			MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();
			// Hashes UTF-8 bytes, so the result is the same on every host.
			string md5Hex = BitConverter.ToString(md5Provider.ComputeHash(Encoding.UTF8.GetBytes(ConvertString)));
			md5Hex = md5Hex.Replace("-", "");
			return md5Hex;
		}

		/// <summary>
		/// Builds the signing body as each sorted key followed directly by its value, e.g. order_sn
		/// "1" and type "t" give "order_sn1typet". Pairs whose key or value is null or empty are
		/// left out.
		/// </summary>
		private string GetStr(IDictionary<string, string> parameters)
		{
			StringBuilder stringBuilder = new StringBuilder();
			parameters = SortDictionary_Asc(parameters);
			using (IEnumerator<KeyValuePair<string, string>> enumerator = parameters.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
                    KeyValuePair<string, string> pair = enumerator.Current;
					string key = pair.Key;
					string value = enumerator.Current.Value;
					if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
					{
						stringBuilder.Append(key + value);
					}
				}
			}
			return stringBuilder.ToString();
		}
        /// <summary>
        /// Culture-aware string.CompareTo sets the key order. The input dictionary is cleared,
        /// refilled in that order and returned, so callers see it changed.
        /// </summary>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            List<KeyValuePair<string, string>> results = new List<KeyValuePair<string, string>>(dic);
            results.Sort((s1, s2) => s1.Key.CompareTo(s2.Key));
            dic.Clear();
            foreach (var item in results)
            {
                dic.Add(item.Key, item.Value);
            }
            return dic;
        }

		private string GetTimeStamp()
		{
			return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
		}

		/// <summary>
		/// Unix seconds: the time converted to UTC, measured from the UTC epoch.
		/// </summary>
		private string ConvertDateTimeInt(DateTime time)
		{
			// Convert.ToInt64 rounds the seconds to the nearest whole value.
			DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			return Convert.ToInt64((time.ToUniversalTime() - dateTime).TotalSeconds).ToString();
		}

		/// <summary>
		/// Each element serializes as an object with shipping_id and tracking_number keys, named
		/// exactly as these properties.
		/// </summary>
		public class extra_track_list
		{
			public int shipping_id { get; set; }

			public string tracking_number { get; set; }
		}
	}
}
