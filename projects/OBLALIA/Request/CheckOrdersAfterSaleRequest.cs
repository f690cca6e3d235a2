/*
 * Builds the signed POST parameters for the refund status check call, carrying the access token,
 * client id, a Unix-second timestamp and the order numbers in orderSNs. GetParameters computes one
 * timestamp and has GetBusinessParams build the entries. GetStr then sorts them by key and joins
 * each key with its value. That text is wrapped in the app secret on both sides and MD5-hashed
 * into an uppercase hex sign. GetRequestParams rebuilds the same entries and the sign is added
 * last, so it is never part of what it signs. The "type" entry holds the API name from GetApiName;
 * the type property is not sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using OBLALIA.Response;

namespace OBLALIA.Request
{


    public class CheckOrdersAfterSaleRequest : IPDDRequest<CheckOrdersAfterSaleResponse>
    {


        #region 请求参数
        /// <summary>
        /// 订单编号
        /// </summary>
        public string orderSNs { set; get; }

        /// <summary>
        /// 售后状态
        /// </summary>
        public string type { set; get; }

        #endregion

        #region Implementation of IPDDRequest

        public string GetApiName()
        {
            return "pdd.refund.status.check";
        }



        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            // Local time is acceptable here because ConvertDateTimeInt moves it to UTC before
            // counting seconds.
            DateTime startTime = DateTime.Now;
            string getUrl = AppInfo.RequestNewUrl;
            string sign = "";
            // One timestamp feeds both builders, so the signed value and the sent value cannot
            // differ.
            string timeStamp = ConvertDateTimeInt(startTime);
            IDictionary<string, string> sPara_temp = GetBusinessParams(timeStamp, token, appkey);
            // Example: secret "s" and entries client_id=k, timestamp=5 give
            // "sclient_idktimestamp5s"; entries with null or empty values add nothing.
            sign = appsecret + GetStr(sPara_temp) + appsecret;//md5(client_secret + Parameters_name +Parameters_name2==+ client_secret)
            string sign2 = GetMD5(sign);
            // The set is rebuilt rather than reusing sPara_temp, which the sort has already
            // cleared and refilled; the sign is added only after hashing.
            IDictionary<string, string> sPara = GetRequestParams(timeStamp, token, appkey);
            sPara.Add("sign", sign2);
            return sPara;
        }

        #endregion

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            IDictionary<string, string> sPara = new PDDDictionary();
            //调用类型
            sPara.Add("access_token", token);
            sPara.Add("type", GetApiName());
            sPara.Add("data_type", "JSON");
            sPara.Add("client_id", appkey);
            //时间戳
            sPara.Add("timestamp", timeStamp);
            sPara.Add("order_sns", this.orderSNs);

            #region 系统参数

            #endregion


            return sPara;
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            IDictionary<string, string> sPara = new PDDDictionary();
            //调用类型
            sPara.Add("access_token", token);
            sPara.Add("type", GetApiName());
            sPara.Add("data_type", "JSON");
            sPara.Add("client_id", appkey);
            //时间戳
            sPara.Add("timestamp", timeStamp);
            sPara.Add("order_sns", this.orderSNs);

            #region 系统参数

            #endregion
            return sPara;
        }

        #region others
        //制作签名

        public string GetMD5(string ConvertString)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // This uses UTF-8 bytes with the uppercase hexadecimal of BitConverter, with
            // dashes removed below.
            string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString)));
            // The MD5 digest is 16 bytes, so the result is 32 hex characters.
            t2 = t2.Replace("-", "");
            return t2;
        }


        /// <summary>
        /// 转换为key-value对格式
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            // The sort works in place on the passed dictionary, so sPara_temp itself is reordered.
            parameters = SortDictionary_Asc(parameters);
            var dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string key = dem.Current.Key;
                string value = dem.Current.Value;
                // Unset values are skipped, so a null orderSNs adds nothing to the signed text.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    query.Append(key + value);
                }
            }
            return query.ToString();
        }

        /// <summary> 
        /// 指定Key 的正排序 
        /// </summary> 
        /// <param name="dic"></param> 
        /// <returns></returns> 
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            List<KeyValuePair<string, string>> myList = new List<KeyValuePair<string, string>>(dic);
            // String.CompareTo compares under the current culture; the sorted pairs are re-added,
            // and GetStr reads them back in the dictionary's enumeration order.
            myList.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2) { return s1.Key.CompareTo(s2.Key); });
            dic.Clear();
            foreach (KeyValuePair<string, string> pair in myList)
            {
                dic.Add(pair.Key, pair.Value);
            }
            return dic;
        }


        /// <summary>
        /// 获得当前时间戳
        /// 时间戳秒数
        /// </summary>
        /// <returns></returns>
        private string GetTimeStamp()
        {
            // UtcNow minus the epoch, rounded by Convert.ToInt64 to the nearest whole second.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        private string ConvertDateTimeInt(System.DateTime time)
        {
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 rounds rather than truncates: 90.6 seconds after the epoch becomes
            // "91".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
        #endregion
    }
}
