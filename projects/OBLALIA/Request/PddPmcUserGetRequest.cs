/*
 * Builds the signed parameters for the pdd.pmc.user.get call, which carries one seller id as
 * owner_id. GetParameters computes a Unix-second timestamp and fills a dictionary with the common
 * fields plus owner_id. It signs that dictionary by sorting it, concatenating keys and values and
 * hashing the text with MD5 between two copies of the app secret. It then returns a second
 * dictionary with the same entries and the hash under "sign". The class's type argument names
 * PddPmcUserGetResponse as the matching response.
 */
using OBLALIA.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OBLALIA.Request
{
    public class PddPmcUserGetRequest : IPDDRequest<PddPmcUserGetResponse>
    {
        /// <summary>
        /// 需要查询的卖家id
        /// </summary>
        public string OwnerId { get; set; }
        /// <summary>
        /// Stored under "type", so the API name is covered by the sign.
        /// </summary>
        public string GetApiName()
        {
            return "pdd.pmc.user.get";
        }

        public string GetMethod()
        {
            return "POST";
        }

        /// <summary>
        /// The returned dictionary has six entries: type, data_type, client_id, timestamp, owner_id
        /// and sign.
        /// </summary>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            // The local clock converted to UTC in ConvertDateTimeInt gives Unix
            // seconds; GetTimeStamp is not called.
            var Timestamp = DateTime.Now;
            var url=AppInfo.RequestNewUrl;//接口地址
            string sign = "";
            // Shared by both builders so the signed timestamp equals the sent one.
            var timeStamp = ConvertDateTimeInt(Timestamp);
            IDictionary<string, string> Business_dic = GetBusinessParams(timeStamp, token, appkey);
            // The keys sort to client_id, data_type, owner_id, timestamp, type. The text is S +
            // "client_id" + appkey + "data_type" + "JSON" + "owner_id" + OwnerId + "timestamp" +
            // ts + "type" + "pdd.pmc.user.get" + S.
            sign = appsecret +GetStr(Business_dic) + appsecret;//调用加密算法得出秘钥
            var signValue = GetMD5(sign);
            IDictionary<string, string> Request_dic = GetRequestParams(timeStamp, token, appkey);
            // Added after hashing, so the sign never covers itself.
            Request_dic.Add("sign", signValue);
            return Request_dic;
        }
        /// <summary>
        /// GetStr reorders this instance in place, so a fresh set is built for sending.
        /// </summary>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // When OwnerId is null or empty, GetStr skips it, and the signed text then holds only
            // the four common entries.
            PDDDictionary PDDDictionary = new PDDDictionary
            {
                {"type",GetApiName()},                            //除公共参数外每个接口具有自己独立的业务参数。可在接口说明中查看关于该接口的业务参数说明。该接口的业务参数信息参见下方请求代码示例内容（sign参数除外）。
                {"data_type","JSON"},        //应返回的响应数据格式。为可选项，默认为JSON格式。
                {"client_id",appkey},//POP分配给应用的AppKey。
                {"timestamp",timeStamp}, //时间戳。若请求中携带此参数，有效时间5分钟，超出有效期的时间戳将返回请求非法错误。

                {"owner_id",OwnerId},
             
            };

            return PDDDictionary;
        }
        /// <summary>
        /// Must list the same entries as GetBusinessParams, or the sign no longer matches the sent
        /// data.
        /// </summary>
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            PDDDictionary PDDDictionary = new PDDDictionary
            {
                {"type",GetApiName()},                            //除公共参数外每个接口具有自己独立的业务参数。可在接口说明中查看关于该接口的业务参数说明。该接口的业务参数信息参见下方请求代码示例内容（sign参数除外）。
                {"data_type","JSON"},        //应返回的响应数据格式。为可选项，默认为JSON格式。
                {"client_id",appkey},//POP分配给应用的AppKey。
                {"timestamp",timeStamp}, //时间戳。若请求中携带此参数，有效时间5分钟，超出有效期的时间戳将返回请求非法错误。

                {"owner_id",OwnerId},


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

            // With the dashes removed from BitConverter's "AB-CD-..." form, the result is 32
            // upper-case hex characters.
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
            // Concatenates key then value for each sorted entry, with no separator and no empty or
            // null parts.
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
            // Copying first lets the same dictionary be cleared and refilled; callers see the
            // sorted order in their own object afterwards.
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
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 rounds half to even, so 100.5 seconds becomes "100" while 100.6
            // becomes "101".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
