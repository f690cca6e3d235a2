/*
 * Builds the signed parameter set for cancelling a waybill identified by its company code and
 * waybill number. GetParameters builds the fields once to sign and once more to send, because the
 * sort during signing refills the dictionary it is handed. The signed text is the secret, then the
 * sorted non-empty key and value pairs joined, then the secret again. It is hashed with MD5 and
 * returned as uppercase hex. The sign entry is added to the sent copy afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using OBLALIA.Response.dzmd;
using System.Linq;
using System.Security.Cryptography;

namespace OBLALIA.Request.dzmd
{
    /// <summary>
    /// 运单取消
    /// </summary>
    public class PddWaybillCancelRequest : IPDDRequest<PddWaybillCancelResponse>
    {

        /// <summary>
        /// WpCode and WaybillCode are sent as wp_code and waybill_code. If either is empty, it is
        /// still sent but is not signed.
        /// </summary>
        public string WpCode { get; set; }

        public string WaybillCode { get; set; }

        public string GetApiName()
        {
            return "pdd.waybill.cancel";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime nowTime = System.DateTime.Now;
            string serverUrl = AppInfo.RequestNewUrl;
            string sign = "";
            // A single timestamp is used for both copies, so the signed and sent values match.
            string timeStamp = ConvertDateTimeInt(nowTime);
            IDictionary<string, string> businessParams = GetBusinessParams(timeStamp, token, appkey);
            sign = appsecret + GetStr(businessParams) + appsecret;
            string sign3 = GetMD5(sign);
            IDictionary<string, string> parameters = GetRequestParams(timeStamp, token, appkey);
            parameters.Add("sign", sign3);
            return parameters;
        }

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            return new PDDDictionary { { "access_token", token }, { "type", GetApiName() }, { "data_type", "JSON" }, { "client_id", appkey }, { "timestamp", timeStamp }, { "wp_code", WpCode }, { "waybill_code", WaybillCode } };
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            // The entries must stay identical to GetBusinessParams, or the signature will cover
            // different values from those sent.
            return new PDDDictionary { { "access_token", token }, { "type", GetApiName() }, { "data_type", "JSON" }, { "client_id", appkey }, { "timestamp", timeStamp }, { "wp_code", WpCode }, { "waybill_code", WaybillCode } };
        }

        /// <summary>
        /// 获取MD5
        /// </summary>
        public string GetMD5(string ConvertString)
        {
            // This uses MD5.Create with a manual hex loop instead of BitConverter. The output has
            // the same uppercase 32-character form.
            MD5 md5Hash = MD5.Create();

            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(ConvertString));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                // Each byte becomes two lowercase hex digits, and ToUpper then turns them
                // uppercase. For example, byte 0x0F gives "0f", which ends up as "0F".
                sb.Append(data[i].ToString("x2"));
            }
            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// 获取拼接后的字符串
        /// </summary>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder strRequest = new StringBuilder();


            //构造签名函数
            parameters = SortDictionary_Asc(parameters);

            foreach (KeyValuePair<string, string> temp in parameters)
            {
                string key = temp.Key;
                string value = parameters[temp.Key];
                // An entry with a null or empty key or value adds nothing to the signed text.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    strRequest.Append(key + value);
                }
            }
            return (strRequest.ToString());
        }



        /// <summary>  
        /// 升序  
        /// </summary>  
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // CompareTo is culture-sensitive, so the order follows the current culture's string
            // rules.
            var comparison = new Comparison<KeyValuePair<string, string>>((s1, s2) => s1.Key.CompareTo(s2.Key));
            var list = new List<KeyValuePair<string, string>>(dic);
            list.Sort(comparison);
            // The dictionary passed in is cleared and refilled in sorted order. GetStr relies on
            // it being enumerated in that order.
            dic.Clear();
            foreach (var item in list)
            {
                dic.Add(item.Key, item.Value);
            }
            return dic;
        }

        private string GetTimeStamp()
        {
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        private string ConvertDateTimeInt(System.DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The seconds are rounded to the nearest whole number with ties to even. So 41.5
            // becomes 42, and 40.5 becomes 40.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }


    }
}
