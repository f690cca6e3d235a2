/*
 * Builds the signed parameters for the pdd.fds.order.list.get call. The business payload is one
 * string property that goes into the request unchanged. GetParameters computes a Unix-second
 * timestamp once and builds a dictionary of token, common fields and payload. It sorts that
 * dictionary, concatenates keys and values, and hashes the result with MD5 between two copies of
 * the app secret. It then builds an identical second dictionary, adds the hash as "sign" and
 * returns it.
 */
using OBLALIA.Response.fds;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OBLALIA.Request.fds
{
    /// <summary>
    /// The type argument ties this request to FdsOrderListGetResponse.
    /// </summary>
    public class FdsOrderListGetRequest : IPDDRequest<FdsOrderListGetResponse>
    {
        /// <summary>
        /// 
        /// </summary>
        public string param_fds_order_list_get_request { get; set; }
        /// <summary>
        /// Sent under "type", so the API name is covered by the sign.
        /// </summary>
        public string GetApiName()
        {
            return "pdd.fds.order.list.get";
        }

        public string GetMethod()
        {
            return "POST";
        }

        /// <summary>
        /// The result holds access_token, type, data_type, client_id, timestamp,
        /// param_fds_order_list_get_request and sign.
        /// </summary>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            // Local time is used here, and ConvertDateTimeInt converts it to UTC before subtracting
            // the epoch, so the result is seconds since the Unix epoch.
            var Timestamp = DateTime.Now;
            var url = AppInfo.RequestNewUrl;//接口地址
            string sign = "";
            // Shared by both builders so the timestamp that is signed is the one that is sent.
            var timeStamp = ConvertDateTimeInt(Timestamp);
            IDictionary<string, string> Business_dic = GetBusinessParams(timeStamp, token, appkey);
            // The keys sort to access_token, client_id, data_type,
            // param_fds_order_list_get_request, timestamp, type. Each key is followed directly by
            // its value.
            sign = appsecret + GetStr(Business_dic) + appsecret;//调用加密算法得出秘钥
            var signValue = GetMD5(sign);
            IDictionary<string, string> Request_dic = GetRequestParams(timeStamp, token, appkey);
            // Added after hashing, so the sign is excluded from its own input.
            Request_dic.Add("sign", signValue);
            return Request_dic;
        }
        /// <summary>
        /// This instance is reordered in place by GetStr and serves only for signing.
        /// </summary>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // The payload string is used verbatim; whitespace or key order inside it changes the
            // sign.
            PDDDictionary PDDDictionary = new PDDDictionary
            {
                { "access_token", token },           //授权类型为基础的必传参数。
                { "type", GetApiName() },                            //除公共参数外每个接口具有自己独立的业务参数。可在接口说明中查看关于该接口的业务参数说明。该接口的业务参数信息参见下方请求代码示例内容（sign参数除外）。
                { "data_type", "JSON" },        //应返回的响应数据格式。为可选项，默认为JSON格式。
                { "client_id", appkey },//POP分配给应用的AppKey。
                { "timestamp", timeStamp }, //时间戳。若请求中携带此参数，有效时间5分钟，超出有效期的时间戳将返回请求非法错误。
                { "param_fds_order_list_get_request", param_fds_order_list_get_request },

            };

            return PDDDictionary;
        }
        /// <summary>
        /// Has to match GetBusinessParams entry for entry so the sign describes the data that is
        /// sent.
        /// </summary>
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            PDDDictionary PDDDictionary = new PDDDictionary
            {
                { "access_token", token },           //授权类型为基础的必传参数。
                { "type", GetApiName() },                            //除公共参数外每个接口具有自己独立的业务参数。可在接口说明中查看关于该接口的业务参数说明。该接口的业务参数信息参见下方请求代码示例内容（sign参数除外）。
                { "data_type", "JSON" },        //应返回的响应数据格式。为可选项，默认为JSON格式。
                { "client_id", appkey },//POP分配给应用的AppKey。
                { "timestamp", timeStamp }, //时间戳。若请求中携带此参数，有效时间5分钟，超出有效期的时间戳将返回请求非法错误。
                { "param_fds_order_list_get_request", param_fds_order_list_get_request },


            };

            return PDDDictionary;
        }
        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="ConvertString">待加密的字符串</param>
        /// <returns></returns>
        public string GetMD5(string ConvertString)
        {
            //实例一个MD5加密类的实例           
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            //将string类型转换为byte[]类型
            var str = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString)));

            //将MD5二进制转换为16进制字符串时会自动生成横杠形式
            str = str.Replace("-", "");

            // Removing BitConverter's dashes leaves 32 upper-case hex characters.
            return str;
        }
        /// <summary> 
        /// 对提交内容进行签名 
        ///  参数按照参数名称（ASCII码表）的升序排序
        /// </summary> 
        /// <returns>待加密字符串
        /// </returns> 
        private string GetStr(IDictionary<string, string> parameters)
        {
            // Null or empty values, such as an unset payload, are skipped and add nothing to the
            // signed text.
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            // 第1步，设定参数输入格式（升序）
            parameters = SortDictionary_Asc(parameters);
            // 第2步，把从API方法的参数名和参数值连接后，存入string里，供加密 
            foreach (var kv in parameters)
            {
                if (!string.IsNullOrEmpty(kv.Key) && !string.IsNullOrEmpty(kv.Value))
                {
                    stringBuilder.Append(kv.Key + kv.Value);
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary> 
        /// 字典排序（与参数名称（ASCII码表）的升序排序保持一致）
        /// </summary> 
        /// <param name="dic"></param>
        /// <returns>返回排序后的字典</returns> 
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // A list copy lets the dictionary be cleared and refilled in sorted order; the
            // caller's object is changed in place.
            List<KeyValuePair<string, string>> myList = new List<KeyValuePair<string, string>>(dic);
            // Uses current-culture string.CompareTo on the keys.
            myList.Sort((s1, s2) => s1.Key.CompareTo(s2.Key));
            dic.Clear();
            foreach (KeyValuePair<string, string> pair in myList)
            {
                dic.Add(pair.Key, pair.Value);
            }
            return dic;
        }
        /// <summary>
        /// 将c# DateTime时间格式转换为Unix时间戳格式
        /// </summary>
        /// <param name="time">时间</param>
        /// <returns>时间戳字符串</returns>
        private string ConvertDateTimeInt(System.DateTime time)
        {
            DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The local time is shifted to UTC before the epoch is subtracted. Convert.ToInt64
            // rounds half to even, so 100.5 seconds gives "100".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
