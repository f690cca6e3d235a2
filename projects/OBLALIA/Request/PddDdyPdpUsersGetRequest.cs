/*
 * Builds the signed POST parameters for the pdd.ddy.pdp.users.get call, which pages through
 * records for one owner within a modified-time window. GetParameters takes one timestamp and fills
 * a business dictionary. It sorts that dictionary and joins its non-empty key/value pairs, wraps
 * the string in the app secret on both sides, and MD5-hashes it. It then builds a second,
 * identical dictionary and appends the hash as "sign", so the signed fields and the sent fields
 * carry the same timestamp.
 */
using Newtonsoft.Json;
using OBLALIA.Response;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace OBLALIA.Request
{
	public class PddDdyPdpUsersGetRequest : IPDDRequest<PddDdyPdpUsersGetResponse>
	{
		public string OwnerId { get; set; }

		public string Start_Modified { get; set; }

		public string End_Modified { get; set; }

		public int Page_No { get; set; }

		public int Page_Size { get; set; }

		public string GetApiName()
		{
			return "pdd.ddy.pdp.users.get";
		}

		public string GetMethod()
		{
			return "POST";
		}

		/// <summary>
		/// The token argument is passed along, but neither dictionary here includes it, so it
		/// reaches neither the signature nor the request.
		/// </summary>
		public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
		{
			DateTime now = DateTime.Now;
			_ = AppInfo.RequestNewUrl;
			string signSource = "";
			// One timestamp feeds both dictionaries. Computing it twice could put the two values
			// in different seconds, and the sign would then cover a timestamp other than the one
			// sent.
			string timeStamp = ConvertDateTimeInt(now);
			IDictionary<string, string> businessParams = GetBusinessParams(timeStamp, token, appkey);
			signSource = appsecret + GetStr(businessParams) + appsecret;
			string sign = GetMD5(signSource);
			// A fresh dictionary is built because GetStr reorders the business one in place.
			// "sign" is added last so it is never part of its own input.
			IDictionary<string, string> requestParams = GetRequestParams(timeStamp, token, appkey);
			requestParams.Add("sign", sign);
			return requestParams;
		}

		private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
		{
            PDDDictionary pDDDictionary = new PDDDictionary();
            pDDDictionary.Add("type", this.GetApiName());
			pDDDictionary.Add("data_type", "JSON");
			pDDDictionary.Add("client_id", appkey);
			pDDDictionary.Add("timestamp", timeStamp);
			pDDDictionary.Add("owner_id", OwnerId);
			pDDDictionary.Add("start_modified", Start_Modified);
			pDDDictionary.Add("end_modified", End_Modified);
			pDDDictionary.Add("page_no", this.Page_No);
			pDDDictionary.Add("page_size", this.Page_Size);
			return pDDDictionary;
		}

		private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
		{
            PDDDictionary pDDDictionary = new PDDDictionary();
            pDDDictionary.Add("type", this.GetApiName());
			pDDDictionary.Add("data_type", "JSON");
			pDDDictionary.Add("client_id", appkey);
			pDDDictionary.Add("timestamp", timeStamp);
			pDDDictionary.Add("owner_id", OwnerId);
			pDDDictionary.Add("start_modified", Start_Modified);
			pDDDictionary.Add("end_modified", End_Modified);
			pDDDictionary.Add("page_no", this.Page_No);
			pDDDictionary.Add("page_size", this.Page_Size);
			return pDDDictionary;
		}

		public string GetMD5(string ConvertString)
		{
			MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();
			string md5Hex = BitConverter.ToString(md5Provider.ComputeHash(Encoding.UTF8.GetBytes(ConvertString)));
			md5Hex = md5Hex.Replace("-", "");
			return md5Hex;
		}

		/// <summary>
		/// Example: {type:"t", client_id:"k", timestamp:"100"} sorts to client_id, timestamp, type
		/// and yields "client_idktimestamp100typet". A null or empty value, such as an unset
		/// Start_Modified, drops its key from the string entirely.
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
        /// Sorts by key with string.CompareTo, which is culture-aware rather than ordinal. It then
        /// clears and refills the same dictionary instance, so the caller's dictionary is changed
        /// as well as returned.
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
			// Convert.ToInt64 rounds the fractional seconds to the nearest whole second instead of
			// truncating.
			DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			return Convert.ToInt64((time.ToUniversalTime() - dateTime).TotalSeconds).ToString();
		}
	}
}
