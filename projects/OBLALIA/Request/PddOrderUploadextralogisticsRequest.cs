/*
 * Builds the signed parameters for "pdd.order.upload.extra.logistics", which attaches extra
 * shipping tracks to one order. Each track pairs a shipping_id with a tracking_number, and the
 * whole list is sent as one JSON string beside order_sn. GetParameters stamps the call with Unix
 * seconds and signs the sorted, concatenated fields, wrapped in the app secret, with MD5. It then
 * calls GetBusinessParams a second time to get a fresh copy that receives "sign".
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using System.Security.Cryptography;
using OBLALIA.Response;

namespace OBLALIA.Request
{
   public class PddOrderUploadextralogisticsRequest:IPDDRequest<PddOrderUploadextralogisticsResponse>
    {
        /// <summary>
        /// Serialized with Newtonsoft's default settings, so each item appears as
        /// {"shipping_id":1,"tracking_number":"..."}, with JSON names taken from the nested class's
        /// property names.
        /// </summary>
        public List<extra_track_list> extratracklist { get; set; }

        public class extra_track_list
        {
            public int shipping_id { get; set; }

            public string tracking_number { get; set; }
        }

        public string order_sn { get; set; }

        public string GetApiName()
        {
            return "pdd.order.upload.extra.logistics";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
           

            // Local clock, converted to UTC in ConvertDateTimeInt, yields Unix seconds.
            DateTime dtime = DateTime.Now; //获取当前时间

            //获取服务器URL
            string requestUrl = AppInfo.RequestNewUrl;
            string string_before = "";
            // This single timestamp feeds both calls to GetBusinessParams, keeping the signed and
            // sent values equal.
            string timestamp = ConvertDateTimeInt(dtime);

            IDictionary<string, string> publicparams = GetBusinessParams(timestamp, token, appkey);
            // 排序
            string_before = appsecret + GetStr(publicparams) + appsecret;
            string sign = GetMD5(string_before);

            // A second build is needed because GetStr cleared and refilled the first dictionary
            // while sorting it; the list is serialized again here, giving the same JSON text.
            IDictionary<string, string> requestparams = GetBusinessParams(timestamp, token, appkey);
            requestparams.Add("sign", sign);

            return requestparams;
        }

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            PDDDictionary dict = new PDDDictionary();
            dict.Add("access_token", token);
            dict.Add("type", GetApiName());
            dict.Add("data_type", "JSON");
            dict.Add("client_id", appkey);
            dict.Add("timestamp", timeStamp);
            // A null list becomes the text "null", which is not empty and so still enters the
            // signature.
            dict.Add("extra_track_list", JsonConvert.SerializeObject(extratracklist));
            dict.Add("order_sn", order_sn);
            return dict;
        }


        public string GetMD5(string ConvertString)
        {
            MD5 md5 = MD5.Create();
            byte[] t = md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < t.Length; i++)
            {
                // Lowercase "x2" digits are uppercased on return, giving the same 32-character
                // uppercase form the other request classes produce.
                sb.Append(t[i].ToString("x2"));
            }

            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// 将key和value直连
        /// </summary>
        /// <param name="parameters">需要连接的字典数组</param>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder sb = new StringBuilder();
            parameters = SortDictionary_Asc(parameters);
            foreach (KeyValuePair<String, String> kv in parameters)
            {
                string key = kv.Key;
                string value = kv.Value;
                // Pairs with a null or empty key or value are skipped, so an empty order_sn adds
                // nothing to the signed text.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    sb.Append(key + value);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 将Dictionary字典按键升序
        /// </summary>
        /// <param name="dic">Dictionary字典类型</param>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            List<KeyValuePair<string, string>> myList = new List<KeyValuePair<string, string>>(dic);
            myList.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                // Keys are ordered with string.CompareTo, which uses the current culture.
                return s1.Key.CompareTo(s2.Key);
            });
            // The dictionary passed in is emptied and refilled in sorted order, changing the
            // caller's object.
            dic.Clear();
            foreach (KeyValuePair<string, string> val in myList)
            {
                dic.Add(val.Key, val.Value);
            }
            return dic;
        }

        private string ConvertDateTimeInt(DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The time is treated as local unless its kind is UTC, and fractional seconds are
            // rounded to whole seconds.
            return Convert.ToInt64((time.ToUniversalTime()-startTime).TotalSeconds).ToString();
        }
    }
}
