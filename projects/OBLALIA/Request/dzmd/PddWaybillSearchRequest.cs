/*
 * Builds the signed form parameters for querying waybill service subscription information for one
 * courier code. GetParameters computes one Unix-seconds timestamp and builds the business
 * parameters. It sorts them ascending by key in place and concatenates the non-empty key/value
 * pairs. It wraps that text in the app secret and hashes it to uppercase MD5 hex. A separately
 * built dictionary with the same entries then receives "sign" and is returned for sending.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace OBLALIA.Request.dzmd
{
    /// <summary>
    /// 查询面单服务订购信息
    /// </summary>
    public class PddWaybillSearchRequest : IPDDRequest<Response.dzmd.PddWaybillSearchResponse>
    {
        /// <summary>
        /// 快递公司编码
        /// </summary>
        public String WpCode { get; set; }

        #region IPDDRequest<PddWaybillSearchResponse> 成员



        /// <summary>
        /// API名字
        /// </summary>
        /// <returns></returns>
        public String GetApiName()
        {
            // Sent as the "type" parameter and so included in the signed text.
            return "pdd.waybill.search";
        }

        /// <summary>
        /// 请求方式
        /// </summary>
        /// <returns></returns>
        public string GetMethod()
        {
            return "POST";
        }

        /// <summary>
        /// 获得提交请求
        /// </summary>
        /// <param name="appkey">应用key</param>
        /// <param name="appsecret">应用密钥</param>
        /// <param name="token">访问令牌</param>
        /// <returns>The get parameters.</returns>
        public IDictionary<String, String> GetParameters(String appkey, String appsecret, String token)
        {
            // The same timestamp string is used for the signed and the sent dictionaries, keeping
            // the signature valid.
            DateTime dtNow = DateTime.Now;
            String Signtxt = "";
            string timeStamp = ConvertDateTimeInt(dtNow);

            var parameters = GetBusinessParams(timeStamp, token, appkey);
            // Example: secret S, pairs sorted as "access_tokenT…wp_codeX" become "S…S" before MD5.
            Signtxt = appsecret + GetStr(parameters) + appsecret;
            //生成sign
            String sign = GetMD5(Signtxt);
            // "sign" goes into a fresh dictionary after hashing, so the signature never covers
            // itself.
            var request = GetRequestParams(timeStamp, token, appkey);
            request.Add("sign", sign);
            return request;
        }

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // If WpCode is null or empty, GetStr omits wp_code from the signed text.
            IDictionary<string, string> dicParameters = new PDDDictionary{
                {"access_token", token},
                {"type",GetApiName()},
                {"data_type","JSON"},
                {"client_id", appkey},
                {"timestamp",timeStamp},
                {"wp_code", WpCode}

            };

            return dicParameters;
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            IDictionary<string, string> dicParameters = new PDDDictionary{
                {"access_token", token},
                {"type",GetApiName()},
                {"data_type","JSON"},
                {"client_id", appkey},
                {"timestamp",timeStamp},
                {"wp_code", WpCode}
            };


            return dicParameters;
        }

        /// <summary>
        /// 生成MD5摘要
        /// </summary>
        /// <param name="ConvertString">数据源</param>
        /// <returns>摘要</returns>
        public string GetMD5(string ConvertString)
        {
            // Lowercase "x2" hex is uppercased at the end, giving 32 uppercase hex characters for
            // the 16-byte digest.
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] t2 = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < t2.Length; i++)
            {
                sb.Append(t2[i].ToString("x2"));
            }
            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// 以拼多多的签名规则将数据拼接成字符串
        /// </summary>
        /// <param name="parameters">字典类</param>
        /// <returns>字符串</returns>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            // Sorting clears and refills the caller's dictionary rather than making a copy.
            parameters = SortDictionary_Asc(parameters);
            foreach (KeyValuePair<String, String> kvp in parameters)
            {
                String key = kvp.Key;
                String value = kvp.Value;
                // A pair is joined only when both its key and its value are non-empty.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    query.Append(key + value);
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// 对Dictionary进行升序排序
        /// </summary>
        /// <param name="dic">Dictionary集合</param>
        /// <returns>排序后的字符串</returns>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {

            List<KeyValuePair<string, string>> myList = new List<KeyValuePair<string, string>>(dic);

            // Culture-sensitive CompareTo decides the key order, which can differ from an ordinal
            // order for some characters.
            myList.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                return s1.Key.CompareTo(s2.Key);
            }
            );
            // The sorted order is kept only if the dictionary enumerates entries in the order they
            // were added.
            dic.Clear();
            foreach (KeyValuePair<string, string> para in myList)
            {
                dic.Add(para.Key, para.Value);
            }
            return dic;
        }

        /// <summary>      
        /// 时间戳      
        /// </summary>     
        /// <returns></returns>        
        private string GetTimeStamp()
        {            //方法的返回值只是秒，并非精度为1秒，此处需要注意            
            // Convert.ToInt64 rounds the fractional seconds to the nearest integer, for example
            // 12.7 s gives "13".
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

        private String ConvertDateTimeInt(DateTime time)
        {
            DateTime Jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            // ToUniversalTime treats Unspecified as local, so 1970-01-01 08:00 on a UTC+8 machine
            // gives "0".
            return System.Convert.ToInt64((time.ToUniversalTime() - Jan1st1970).TotalSeconds).ToString();

        }

        #endregion
    }
}
