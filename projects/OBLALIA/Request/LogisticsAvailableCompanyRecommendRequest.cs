/*
 * Builds the signed parameter set for the pdd.logistics.available.company.recommend call from a
 * list of city ids. GetParameters takes one local timestamp and converts it to Unix seconds. It
 * passes that value, with the token and app key, to two builders that produce the same six
 * entries. The first set is sorted by key, flattened into key-value text, wrapped in the app
 * secret and hashed with MD5. The second set is built fresh, receives that hash as "sign" and is
 * returned. Both sets must come from the same timestamp and property values, or the sign will not
 * describe what is sent.
 */
using OBLALIA.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace OBLALIA.Request
{
    public class LogisticsAvailableCompanyRecommendRequest : IPDDRequest<LogisticsAvailableCompanyRecommendResponse>
    {
        /// <summary>
        /// 城市列表
        /// </summary>
        public Int64[] CityId { get; set; }
        /// <summary>
        /// Returned as the "type" value in both dictionaries, so the API name is also part of the
        /// signed text.
        /// </summary>
        public string GetApiName()
        {
            return "pdd.logistics.available.company.recommend";
        }

        public string GetMethod()
        {
            return "POST";
        }

        /// <summary>
        /// appsecret never enters either dictionary; it only wraps the signed text. The result
        /// holds the six builder entries plus "sign".
        /// </summary>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            // Local now, converted to UTC, minus the UTC epoch yields Unix seconds, rounded to the nearest second.
            var Timestamp = DateTime.Now;
            var url=AppInfo.RequestNewUrl;//接口地址
            string sign = "";
            // One string feeds both builders, so the signed timestamp and the sent timestamp stay
            // identical even if the clock ticks between the two builder calls.
            var timeStamp = ConvertDateTimeInt(Timestamp);
            IDictionary<string, string> Business_dic = GetBusinessParams(timeStamp, token, appkey);
            // Example with secret S and CityId {1,2}: S + "access_token" + token + "client_id" +
            // appkey + "city_id" + "[1,2]" + "data_type" + "JSON" + "timestamp" + ts + "type" +
            // api name + S.
            sign = appsecret + GetStr(Business_dic) + appsecret;//调用加密算法得出秘钥
            // The hash comes back as 32 upper-case hex characters, the form sent as sign.
            var signValue = GetMD5(sign);
            IDictionary<string, string> Request_dic = GetRequestParams(timeStamp, token, appkey);
            // Added only after hashing, so the sign value itself never takes part in the text it
            // signs.
            Request_dic.Add("sign", signValue);
            return Request_dic;
        }
        /// <summary>
        /// Builds the set that is signed; GetStr reorders this instance in place, which is why a
        /// separate set is built for sending.
        /// </summary>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // CityId is sent as JSON text: {1,2} becomes "[1,2]", and a null array becomes "null",
            // which is non-empty and so is still signed.
            PDDDictionary PDDDictionary = new PDDDictionary
            {
                {"access_token",token},
                {"type",GetApiName()},                            //除公共参数外每个接口具有自己独立的业务参数。可在接口说明中查看关于该接口的业务参数说明。该接口的业务参数信息参见下方请求代码示例内容（sign参数除外）。
                {"data_type","JSON"},        //应返回的响应数据格式。为可选项，默认为JSON格式。
                {"client_id",appkey},//POP分配给应用的AppKey。
                {"timestamp",timeStamp}, //时间戳。若请求中携带此参数，有效时间5分钟，超出有效期的时间戳将返回请求非法错误。
                {"city_id", JsonConvert.SerializeObject(CityId)},                    //查询城市列表。
            };

            return PDDDictionary;
        }
        /// <summary>
        /// Must hold exactly the same keys and values as GetBusinessParams; an entry added to only
        /// one of them makes the sign cover different data from what is sent.
        /// </summary>
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            PDDDictionary PDDDictionary = new PDDDictionary
            {
                 {"access_token",token},
                {"type",GetApiName()},                            //除公共参数外每个接口具有自己独立的业务参数。可在接口说明中查看关于该接口的业务参数说明。该接口的业务参数信息参见下方请求代码示例内容（sign参数除外）。
                {"data_type","JSON"},        //应返回的响应数据格式。为可选项，默认为JSON格式。
                {"client_id",appkey},//POP分配给应用的AppKey。
                {"timestamp",timeStamp}, //时间戳。若请求中携带此参数，有效时间5分钟，超出有效期的时间戳将返回请求非法错误。
                {"city_id", JsonConvert.SerializeObject(CityId)},                    //查询城市列表。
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

            // BitConverter.ToString yields upper-case byte pairs joined by dashes ("AB-CD-...");
            // with the dashes removed, 32 hex characters remain.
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
            // Keys and values are joined with no separator, and an entry whose key or value is
            // null or empty adds nothing to the text.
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
            // Copies the entries to a list first, because the dictionary cannot be changed while
            // it is being enumerated, then clears and refills the caller's own object. The sorted
            // order holds only if the dictionary enumerates in insertion order.
            List<KeyValuePair<string, string>> myList = new List<KeyValuePair<string, string>>(dic);
            // string.CompareTo compares using the current culture. For these keys it gives
            // access_token, client_id, city_id, data_type, timestamp, type; client_id comes before
            // city_id because 'l' sorts before 't'.
            myList.Sort((s1, s2) => s1.Key.CompareTo(s2.Key));
            dic.Clear();
            foreach (KeyValuePair<string, string> pair in myList)
            {
                dic.Add(pair.Key, pair.Value);
            }
            return dic;
        }
        /// <summary>
        /// 获取当前Unix时间戳
        /// </summary>
        /// <returns></returns>
        private string GetTimeStamp()
        {
            TimeSpan cha = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0));
            return Convert.ToInt64(cha.TotalSeconds).ToString();
        }
        /// <summary>
        /// 将c# DateTime时间格式转换为Unix时间戳格式
        /// </summary>
        /// <param name="time">时间</param>
        /// <returns>时间戳字符串</returns>
        private string ConvertDateTimeInt(System.DateTime time)
        {
            // The time passed in is converted to UTC and offset by the UTC epoch, giving UTC-based seconds.
            DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // ToUniversalTime shifts a Local value by the machine offset; a host 8 hours ahead of
            // UTC subtracts 8 hours. Convert.ToInt64 rounds half to even, so 100.6 seconds gives
            // "101" and 100.5 gives "100".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
