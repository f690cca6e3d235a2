/*
 * Builds and sends an order-status query of type pdd.order.status.get for a comma-joined list of
 * order numbers and maps the reply to GetOrderStatusNewResponse. GetOrderStatus(bool) either posts
 * to the RenrafenRequestUrl route or falls back to GetOrderStatus(). GetOrderStatus() stamps
 * timeStampTime and starts the retrying GetOrderStatus(int). On the signed route,
 * GetBusinessParams supplies the fields and GetStr sorts and joins them. GetMD5 then hashes them
 * between two copies of Secret, and the sign goes into a fresh parameter set.
 * GetOrderStatus(string) first fills UCode, Secret and orderSNs from an encrypted JSON payload and
 * returns the raw reply.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace OBLALIA
{
    #region Model

    /// <summary>
    /// 获取订单状态
    /// </summary>
    public class GetOrderStatusNewRequest
    {
        /// <summary>
        /// Fixed type value; it enters the signed string as "type" and is also passed to
        /// PostDateFunc.GetRENRAFENParams.
        /// </summary>
        private string _mType = "pdd.order.status.get";

        #region 属性

        /// <summary>
        /// Sent as mall_id; GetJObject fills it from the payload's mall_id field.
        /// </summary>
        public string UCode { get; set; }

        /// <summary>
        /// 订单ID集合，使用逗号组合
        /// </summary>
        public string orderSNs { get; set; }

        /// <summary>
        /// Placed before and after the sorted parameter string before hashing. On the signed route
        /// it is not posted as a field of its own; GetJObject reads it from the payload's secret
        /// field.
        /// </summary>
        public string Secret { get; set; }

        /// <summary>
        /// 公共参数 )时间戳，UNIX标准时间戳，10位数字格式
        /// </summary>
        public DateTime timeStampTime { get; set; }
        #endregion

        #region 方法

        /// <summary>
        /// 2017-8-14  是否代理商城获取订单状态
        /// </summary>
        /// <returns></returns>
        public GetOrderStatusNewResponse GetOrderStatus(bool isTurn)
        {
            string body = String.Empty;

            // True posts to AppInfo.RenrafenRequestUrl with business parameters built from an
            // empty timestamp. False falls back to GetOrderStatus(), the signed route with
            // retries.
            if (isTurn)
            {
                string RequestUrl = AppInfo.RenrafenRequestUrl;

                string password = PostDateFunc.GetSszgpassword();

                var param = PostDateFunc.GetRENRAFENParams(password, _mType ,Secret ,GetBusinessParams(""));

                body = PostDateFunc.PostDate(RequestUrl, param);
            }
            else
            {
                return GetOrderStatus();
            }

            GetOrderStatusNewResponse responsemodel ;
            try
            {
                //反序列化对象
                responsemodel = (GetOrderStatusNewResponse)JsonClassDic.JsonStringToEntity(body, typeof(GetOrderStatusNewResponse));

                // On this route a null result is returned directly; only GetOrderStatus(int)
                // retries.
                if (responsemodel == null)
                {
                    return null;
                }

                responsemodel.Body = body;

                return responsemodel;
            }
            catch
            {
                responsemodel = new GetOrderStatusNewResponse();
                responsemodel.Body = body;

                return responsemodel;
            }
        }

        /// <summary>
        /// 2017-8-8 拼多多订单状态查询接口（新方式，共同商城调用）
        /// </summary>
        /// <returns></returns>
        public GetOrderStatusNewResponse GetOrderStatus()
        {
            // The time is stamped once per call; the retry chain reuses it, so repeated attempts
            // carry the same timestamp and sign.
            timeStampTime = DateTime.Now;

            return GetOrderStatus(0);
        }

        /// <summary>
        /// 2017-8-8 拼多多订单状态查询接口（新方式，共同商城调用）
        /// </summary>
        /// <returns></returns>
        public GetOrderStatusNewResponse GetOrderStatus(int temp)
        {
            //防止死循环 出现时间戳超时
            if (temp > 4)
            {
                // Levels 0 to 4 each post once, so at most five requests are sent before null is
                // returned.
                return null;
            }

            string RequestUrl = AppInfo.RequestNewUrl;

            //公共参数
            string sign = "";
            string new_timeStamp = ConvertDateTimeInt(timeStampTime);

            //业务参数
            var parameters = GetBusinessParams(new_timeStamp);

            // Example: with mall_id=12, order_sns=a,b and timestamp 1500000000, the hashed text is
            // Secret +
            // data_typeJSONmall_id12order_snsa,btimestamp1500000000typepdd.order.status.get +
            // Secret.
            sign = Secret + GetStr(parameters) + Secret;
            //得到MD5密钥           
            sign = GetMD5(sign);

            // Rebuilt because GetStr sorted and refilled the first dictionary in place; sign is
            // added only to this copy, so it never becomes part of its own input.
            var param = GetBusinessParams(new_timeStamp);
            param.Add("sign", sign);

            //获取订单状态
            string body = PostDateFunc.PostDate(RequestUrl, param);

            GetOrderStatusNewResponse responsemodel;
            try
            {
                //反序列化对象
                responsemodel = (GetOrderStatusNewResponse)JsonClassDic.JsonStringToEntity(body, typeof(GetOrderStatusNewResponse));

                // A null result leads to a new post one level deeper; an exception instead returns
                // a response that only holds Body.
                if (responsemodel == null)
                {
                    //2017-9-3 添加序列化失败，重新请求5次
                    return GetOrderStatus(temp + 1);
                }

                responsemodel.Body = body;

                return responsemodel;
            }
            catch
            {
                responsemodel = new GetOrderStatusNewResponse();
                responsemodel.Body = body;

                return responsemodel;
            }
        }

        /// <summary>
        /// 2017-8-14  是否代理商城获取订单状态
        /// </summary>
        /// <returns></returns>
        public string GetOrderStatus(string context)
        {
            try
            {
                // Every call decrypts the payload into the properties, signs once with a fresh
                // timestamp and returns the reply text as is, with no retry. An exception outside
                // GetJObject yields an empty string.
                timeStampTime = DateTime.Now;

                string RequestUrl = AppInfo.RequestNewUrl;

                //解析并获取属性值
                GetJObject(context);

                //公共参数
                string sign = "";
                string new_timeStamp = ConvertDateTimeInt(timeStampTime);

                //业务参数
                var parameters = GetBusinessParams(new_timeStamp);

                sign = Secret + GetStr(parameters) + Secret;
                //得到MD5密钥           
                sign = GetMD5(sign);

                var param = GetBusinessParams(new_timeStamp);
                param.Add("sign", sign);

                string body = PostDateFunc.PostDate(RequestUrl, param);

                return body;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 业务参数
        /// </summary>
        /// <returns></returns>
        private IDictionary<string, string> GetBusinessParams(string timeStamp)
        {
            // A new dictionary is built on each call. An unset orderSNs drops out of the sign
            // string but stays as a key in the posted set.
            return new LDictionary {
                { "type", _mType},
                { "data_type", "JSON" },
                { "mall_id", UCode},
                { "timestamp", timeStamp},
                { "order_sns", orderSNs}
            };
        }

        /// <summary>
        /// 得到字典值用于加密
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder stringBuilder = new StringBuilder();

            //排序
            parameters = SortDictionary_Asc(parameters);

            foreach (var item in parameters)
            {
                string key = item.Key;
                string value = item.Value;
                // Pairs are joined as key then value with no separator, and a pair with an empty
                // key or value is skipped.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                    stringBuilder.Append(key + value);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Sorts by key with culture-aware string.CompareTo, then clears and refills the passed
        /// dictionary in sorted order. It returns that same instance, so the caller's dictionary
        /// changes.
        /// </summary>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(dic);
            list.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                return s1.Key.CompareTo(s2.Key);
            });

            dic.Clear();
            foreach (KeyValuePair<string, string> pair in list)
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
            // Counts the seconds from the epoch to UtcNow and rounds them to the nearest whole
            // second.
            TimeSpan ts = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0));
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        /// <summary>
        /// DateTime时间格式转换为Unix时间戳格式
        /// </summary>
        /// <param name="time"> DateTime时间格式</param>
        /// <returns>Unix时间戳格式</returns>
        private string ConvertDateTimeInt(System.DateTime time)
        {
            // Measures from 1970-01-01 shifted to local time by the current time zone.
            // Convert.ToInt64 rounds to the nearest second, e.g. 1500000000.4 gives "1500000000".
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            return Convert.ToInt64((time - startTime).TotalSeconds).ToString();
        }

        /// <summary>
        /// 将时间戳转换为DateTime时间格式
        /// </summary>
        /// <param name="timeStamp">Unix时间戳格式</param>
        /// <returns>DateTime时间格式</returns>
        private DateTime StampToDateTime(string timeStamp)
        {
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // Seven appended zeros turn seconds into 100 ns ticks, e.g. "60" becomes 600000000
            // ticks, one minute past the local epoch; non-numeric input makes long.Parse throw.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return startTime.Add(toNow);
        }

        /// <summary>    
        /// MD5   
        /// </summary>  
        /// <param name="ConvertString"></param>    
        /// <returns></returns>    
        public string GetMD5(string ConvertString)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

            // Encoding.Default supplies the bytes, so for non-ASCII text the digest follows the
            // host's default encoding. Removing BitConverter's dashes then leaves 32 upper-case
            // hex characters.
            string MyStr = BitConverter.ToString(md5.ComputeHash(Encoding.Default.GetBytes(ConvertString)));

            MyStr = MyStr.Replace("-", "");

            return MyStr;
        }
        #endregion

        #region 解析获取插入数据

        /// <summary>
        /// 解析获取插入数据
        /// </summary>
        /// <param name="context"></param>
        protected void GetJObject(string context)
        {
            // Every exception is swallowed, so already assigned properties stay changed, the
            // others keep their old values, and the caller signs with them.
            try
            {
                //解密
                RijndaelCryptThreaSafe rcrypt = new RijndaelCryptThreaSafe("YOUR_RIJNDAEL_KEY", "YOUR_RIJNDAEL_IV");
                context = rcrypt.DecryptTo(context);

                // The decrypted text must parse to a JSON object; otherwise the cast throws and
                // the exception is caught below.
                JObject joData = (JObject)JsonConvert.DeserializeObject(context);

                //商城标识
                UCode = PostDateFunc.GetStringValue(joData, "mall_id");

                //加密秘钥 和 订单 ID
                Secret = PostDateFunc.GetStringValue(joData, "secret");
                orderSNs = PostDateFunc.GetStringValue(joData, "order_sns");
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
    #endregion
}
