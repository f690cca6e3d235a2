/*
 * Builds and posts the mCheckOrdersAfterSale request for a set of order numbers, and turns the
 * JSON reply into a CheckOrdersAfterSaleResponse whose Body also keeps the raw text. The caller
 * picks one of two paths. The forwarding path posts to AppInfo.RenrafenRequestUrl through
 * PostDateFunc.GetRENRAFENParams. The direct path stamps timeStampTime once, signs mType,
 * timeStamp and uCode with an MD5 digest wrapped in Secret, and allows up to five posts. A third
 * entry first decrypts an encrypted JSON payload into UCode, Secret and orderSNs, then makes one
 * signed post and returns the raw reply.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.CommonUtil;
using System.Security.Cryptography;

namespace OBLALIA
{
    public class CheckOrdersAfterSaleRequest
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public string orderSNs{ get; set; }

        /// <summary>
        /// 商户通信密钥
        /// </summary>
        public string Secret { get; set; }

        /// <summary>
        /// 商户 PID
        /// </summary>
        public string UCode { get; set; }

        /// <summary>
        /// 时间戳
        /// </summary>
        public DateTime timeStampTime { get; set; }

        /// <summary>
        /// 方法类型
        /// </summary>
        private string _mType = "mCheckOrdersAfterSale";

        /// <summary>
        /// 订单转推
        /// </summary>
        /// <returns></returns>
        public CheckOrdersAfterSaleResponse CheckOrdersAfterSale(bool isTurn)
        {
            string result = string.Empty;
            // When isTurn is true, the request goes through the forwarding parameters with an
            // empty timestamp and sign; when false, the call is handed to the signed direct path.
            if (isTurn)
            {
                string userUrl = AppInfo.RenrafenRequestUrl;
                string password = PostDateFunc.GetSszgpassword();
                var parapms = PostDateFunc.GetRENRAFENParams(password, _mType, Secret, GetBusinessParams("", ""));
                result = PostDateFunc.PostDate(userUrl, parapms);//调用请求获取返回回来的json值
            }
            else
            {
                return CheckOrdersAfterSale();
            }
            CheckOrdersAfterSaleResponse obj = null;
            try
            {
                // A null parse returns null with no retry, but a parse exception still yields an
                // empty response whose Body holds the raw reply, so a caller can tell the two
                // cases apart.
                obj = (CheckOrdersAfterSaleResponse)JsonClassDic.JsonStringToEntity(result, typeof(CheckOrdersAfterSaleResponse));//通过自定义的JOSN解析方法，解析返回过来的JSON串
                if (obj == null)
                {
                    return null;
                }
            }
            catch
            {
                obj = new CheckOrdersAfterSaleResponse();
            }
            obj.Body = result;
            return obj;
        }

        /// <summary>
        /// 订单转推
        /// </summary>
        /// <returns></returns>
        public CheckOrdersAfterSaleResponse CheckOrdersAfterSale()
        {
            // The time is fixed once here, so every retry in CheckOrdersAfterSale(int) reuses the
            // same timestamp and therefore the same signature.
            timeStampTime = DateTime.Now;
            return CheckOrdersAfterSale(0);
        }

        public CheckOrdersAfterSaleResponse CheckOrdersAfterSale(int temp)
        {
            // temp counts attempts starting at 0: values 0 through 4 allow five posts, and the
            // sixth call returns null.
            if (temp > 4)
            {
                return null;
            }
            string userUrl = AppInfo.RequestUrl;
           
            string parameters = "";
            //生成MD5签名
            string Timestamp = ConvertDateTimeInt(timeStampTime);
            // Only mType, timeStamp and uCode are signed, placed between two copies of Secret;
            // orderSNs is posted but not signed. For example, Secret "k", UCode "9" and Timestamp
            // "100" give "kmTypemCheckOrdersAfterSaletimeStamp100uCode9k".
            string sig = parameters + Secret + "mType" + _mType + "timeStamp" + Timestamp + "uCode" + UCode + Secret;
            string sign = GetMD5(sig);
            var business_params = GetBusinessParams(Timestamp, sign);
            string result = PostDateFunc.PostDate(userUrl, business_params);//调用请求获取返回回来的json值
            CheckOrdersAfterSaleResponse obj;
            try
            {
                obj = (CheckOrdersAfterSaleResponse)JsonClassDic.JsonStringToEntity(result, typeof(CheckOrdersAfterSaleResponse));//通过自定义的JOSN解析方法，解析返回过来的JSON串
                // A null parse and a parse exception both lead to another attempt; only a non-null
                // parse returns, with Body set to the raw reply.
                if (obj == null)
                {
                    return CheckOrdersAfterSale(temp + 1);
                }
            }
            catch
            {
                obj = new CheckOrdersAfterSaleResponse();
                obj.Body = result;
                return CheckOrdersAfterSale(temp + 1);
            }
            obj.Body = result;
            return obj;
        }
        /// <summary>
        /// 转推订单请求解密 返回订单信息
        /// </summary>
        /// <returns></returns>
        public string CheckOrdersAfterSale(string context)
        { 
            try 
            {
                timeStampTime = DateTime.Now;
                string userUrl = AppInfo.RequestUrl;
                 // GetJObject swallows its own errors, so a bad payload leaves UCode, Secret and
                 // orderSNs as they were and the post still goes out; any exception in this method
                 // returns an empty string.
                 GetJObject(context);
                string parameters = "";
                //生成MD5签名
                string Timestamp = ConvertDateTimeInt(timeStampTime);
                string sig = parameters + Secret + "mType" + _mType + "timeStamp" + Timestamp + "uCode" + UCode + Secret;
                string sign = GetMD5(sig);
                var business_params = GetBusinessParams(Timestamp, sign);
                string result = PostDateFunc.PostDate(userUrl, business_params);//调用请求获取返回回来的json值
                return result;
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// Builds the posted form fields; the forwarding path passes an empty timeStamp and sign.
        /// </summary>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string sign)
        {
            return new LDictionary {
                { "mType", _mType },
                { "dType", "JSON" },
                { "uCode", UCode },
                { "timeStamp", timeStamp },
                { "sign", sign },
                { "orderSNs", orderSNs },
            };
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
            // Converts 1970-01-01, taken as UTC, into the local clock, so subtracting it from a
            // local time gives Unix seconds. For example, at UTC+8 the epoch reads 08:00 local,
            // and 08:01:40 local on that day gives "100"; Convert.ToInt64 rounds to the nearest
            // second.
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
            // Hashes the bytes from Encoding.Default, so non-ASCII input depends on the runtime's
            // default encoding; BitConverter yields uppercase hex pairs joined by dashes, which
            // are removed next, leaving 32 characters.
            string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.Default.GetBytes(ConvertString)));
            t2 = t2.Replace("-", "");
            return t2;
        }
        protected void GetJObject(string context)
        {
            try
            {
                // The payload is decrypted with a fixed key and IV and parsed as a JSON object,
                // and its uCode, secret and orderSNs values then overwrite the request fields in
                // that order. Any failure is swallowed, and fields assigned before the failure
                // keep their new values.
                RijndaelCryptThreaSafe rcxt = new RijndaelCryptThreaSafe("YOUR_32_CHARACTER_RIJNDAEL_KEY__", "YOUR_16_CHAR_IV_");
                context = rcxt.DecryptTo(context);
                JObject o = (JObject)JsonConvert.DeserializeObject(context);
                UCode = PostDateFunc.GetStringValue(o, "uCode");
                Secret = PostDateFunc.GetStringValue(o, "secret");
                orderSNs= PostDateFunc.GetStringValue(o, "orderSNs");
            }
            catch (Exception) { }
        }

    }
}
