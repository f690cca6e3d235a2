/*
 * Builds and posts the pdd.order.information.get request for one order, and turns the JSON reply
 * into an OrderGetNewResponse whose Body also keeps the raw text. The forwarding path posts to
 * AppInfo.RenrafenRequestUrl through PostDateFunc.GetRENRAFENParams. The direct path stamps
 * timeStampTime once and posts to AppInfo.RequestNewUrl with an MD5 sign computed over the fields
 * sorted by key, retrying while the parse gives null. GetStr and SortDictionary_Asc produce the
 * signed string, and GetJObject lets a third entry fill mall id, secret and order number from an
 * encrypted JSON payload before one signed post.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.CommonUtil;
using System.Security.Cryptography;

namespace OBLALIA
{
    public class OrderGetNewRequest
    {
        /// <summary>
        /// 商户PId
        /// </summary>
        public string UCode { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderSN { get; set; }

        /// <summary>
        /// 商户通信密钥
        /// </summary>
        public string Secret { get; set; }

        /// <summary>
        /// 时间戳
        /// </summary>
        public DateTime timeStampTime { get; set; }

        /// <summary>
        /// 方法类型
        /// </summary>
        private string _mType = "pdd.order.information.get";

        /// <summary>
        /// 订单转推
        /// </summary>
        /// <returns></returns>
        public OrderGetNewResponse GetOrder(bool isTurn)
        {
            string result = string.Empty;
            // When isTurn is true, the request posts through the forwarding parameters with an
            // empty timestamp and no sign; when false, the call goes to the signed direct path.
            if (isTurn)
            {
                string userUrl = AppInfo.RenrafenRequestUrl;
                string password = PostDateFunc.GetSszgpassword();
                var parapms = PostDateFunc.GetRENRAFENParams(password, _mType, Secret, GetBusinessParams(""));
                result = PostDateFunc.PostDate(userUrl, parapms);//调用请求获取返回回来的json值
            }
            else
            {
                return GetOrder();
            }
            OrderGetNewResponse obj = null;
            try
            {
                // A null parse returns null with no retry; a parse exception gives an empty
                // response that still holds the raw reply in Body.
                obj = (OrderGetNewResponse)JsonClassDic.JsonStringToEntity(result, typeof(OrderGetNewResponse));//通过自定义的JOSN解析方法，解析返回过来的JSON串
                if (obj == null)
                {
                    return null;
                }
            }
            catch
            {
                obj = new OrderGetNewResponse();
            }
            obj.Body = result;
            return obj;
        }

        /// <summary>
        /// 订单转推
        /// </summary>
        /// <returns></returns>
        public OrderGetNewResponse GetOrder()
        {
            // Fixing the time once here means every retry reuses one timestamp and one sign.
            timeStampTime = DateTime.Now;
            return GetOrder(0);
        }

        public OrderGetNewResponse GetOrder(int temp)
        {
            // Attempts are numbered 0 to 4, so at most five posts are made before null is
            // returned.
            if (temp > 4)
            {
                return null;
            }
            string userUrl = AppInfo.RequestNewUrl;
           
            string parameters = "";
            //生成MD5签名
            string Timestamp = ConvertDateTimeInt(timeStampTime);
            var business_params = GetBusinessParams( Timestamp);
            // GetStr sorts business_params in place and sign is not yet in it, so the digest
            // covers Secret + sorted name/value pairs + Secret. For example, Secret "k", UCode
            // "7", OrderSN "A1" and Timestamp "100" sign
            // "kdata_typeJSONmall_id7order_snA1timestamp100typepdd.order.information.getk".
            parameters = Secret+GetStr(business_params)+Secret;
            string sign = GetMD5(parameters);
            // Rebuilds the fields into a new dictionary and appends sign, which is posted but
            // never part of the signed string.
            business_params = GetBusinessParams(Timestamp);
            business_params.Add("sign", sign);
            string result = PostDateFunc.PostDate(userUrl, business_params);//调用请求获取返回回来的json值
            OrderGetNewResponse obj;
            try
            {
                obj = (OrderGetNewResponse)JsonClassDic.JsonStringToEntity(result, typeof(OrderGetNewResponse));//通过自定义的JOSN解析方法，解析返回过来的JSON串
                if (obj == null)
                {
                    // Only a null parse retries here; a parse exception returns at once with an
                    // empty response whose Body holds the raw reply.
                    return GetOrder(temp + 1);
                }
            }
            catch
            {
                obj = new OrderGetNewResponse();
                obj.Body = result;
                return obj;
            }
            obj.Body = result;
            return obj;
        }
        /// <summary>
        /// 转推订单请求解密 返回订单信息
        /// </summary>
        /// <returns></returns>
        public string GetOrder(string context)
        {
          
            try 
            {
                timeStampTime = DateTime.Now;
                string userUrl = AppInfo.RequestNewUrl;
                 // GetJObject swallows its own errors, so a payload that fails to decrypt or parse
                 // leaves mall id, secret and order number unchanged and the post still goes out;
                 // any exception in this method returns an empty string.
                 GetJObject(context);
                string parameters = "";
                //生成MD5签名
                string Timestamp = ConvertDateTimeInt(timeStampTime);
                var business_params = GetBusinessParams(Timestamp);
                parameters = Secret + GetStr(business_params) + Secret;
                string sign = GetMD5(parameters);
                business_params = GetBusinessParams(Timestamp);
                business_params.Add("sign", sign);
                string result = PostDateFunc.PostDate(userUrl, business_params);//调用请求获取返回回来的json值
                
                
                return result;
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// An empty OrderSN is still posted, but GetStr then leaves it out of the signed string.
        /// </summary>
        private IDictionary<string, string> GetBusinessParams(string timeStamp)
        {
            return new LDictionary {
                { "type", _mType },
                { "data_type", "JSON" },
                { "mall_id", UCode },
                { "timestamp", timeStamp },
                { "order_sn", OrderSN },
            };
        }
        /// <summary>
        /// Appends the name and then the value of each pair after sorting by key, with no
        /// separators. Pairs with a null or empty name or value are skipped, so an empty dictionary
        /// gives an empty string.
        /// </summary>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            parameters = SortDictionary_Asc(parameters);
            foreach (KeyValuePair<string, string> kv in parameters)
            {
                string name = kv.Key;
                string value = kv.Value;
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    query.Append(name + value);
                }
            }
            return query.ToString();
        }
        /// <summary>
        /// Sorts the given dictionary in place and returns the same instance: the pairs are copied
        /// out, sorted by key with culture-aware string.CompareTo, then cleared and re-added. Later
        /// enumeration follows this order only if the dictionary type keeps insertion order.
        /// </summary>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            //key重新排序的一个泛型列表
            List<KeyValuePair<string, string>> myList = new List<KeyValuePair<string, string>>(dic);
            myList.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)//对取出的Key进行排序
            {
                return s1.Key.CompareTo(s2.Key);//CompareTo升序
            });
            dic.Clear();
            foreach (KeyValuePair<string, string> pair in myList)
            {
                dic.Add(pair.Key, pair.Value);
            }
            return dic;
        }

            /// <summary>
            /// 获取时间戳
            /// </summary>
            /// <returns></returns>
        private string GetTimeStamp()
        {
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        /// <summary>
        /// DateTime时间格式转换为Unix时间戳格式
        /// </summary>
        /// <param name="time"> DateTime时间格式</param>
        /// <returns>Unix时间戳格式</returns>
        private string ConvertDateTimeInt(System.DateTime time)
        {
            // Subtracts the epoch expressed in local time, giving Unix seconds rounded to the
            // nearest second; at UTC+8, 08:01:40 local on 1970-01-01 gives "100".
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            return Convert.ToInt64((time - startTime).TotalSeconds).ToString();
        }

        /// <summary>
        /// 时间戳转为C#格式时间
        /// </summary>
        /// <param name=”timeStamp”></param>
        /// <returns></returns>
        private DateTime StampToDateTime(string timeStamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }

        public string GetMD5(string ConvertString)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // Hashes the Encoding.Default bytes and strips the dashes from BitConverter's
            // uppercase hex, giving a 32-character digest.
            string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.Default.GetBytes(ConvertString)));
            t2 = t2.Replace("-", "");
            return t2;
        }
        protected   void GetJObject(string context)
        {
            try
            {
                // Decrypts the payload with a fixed key and IV, parses it as a JSON object, then
                // overwrites UCode, Secret and OrderSN from mall_id, secret and order_sn. Errors
                // are swallowed, and fields set before an error keep their new values.
                RijndaelCryptThreaSafe rcxt = new RijndaelCryptThreaSafe("YOUR_32_CHARACTER_RIJNDAEL_KEY__", "YOUR_16_CHAR_IV_");
                context = rcxt.DecryptTo(context);
                JObject o = (JObject)JsonConvert.DeserializeObject(context);
                UCode = PostDateFunc.GetStringValue(o, "mall_id");
                Secret = PostDateFunc.GetStringValue(o, "secret");
                OrderSN = PostDateFunc.GetStringValue(o, "order_sn");
            }
            catch (Exception) { }
        }

    }
}
