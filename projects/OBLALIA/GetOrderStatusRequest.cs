/*
 * Builds and sends an order-logistics status query and turns the JSON reply into a
 * GetOrderStatusResponse. The signed path sets a Unix-second timestamp from timeStampTime and an
 * uppercase-hex MD5 of the secret-wrapped parameter string. It posts the business parameters and
 * retries by recursion until a reply parses. The isTurn path posts through PostDateFunc's own
 * parameter builder with no signature. The string overload first fills UCode, Secret and orderSNs
 * from a decrypted JSON context, then returns the raw reply text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Newtonsoft.Json;

namespace OBLALIA
{
    /// <summary>
    /// 获取订单物流信息
    /// </summary>
    public class GetOrderStatusRequest
    {
         /// <summary>
         /// Sent as mType and also hashed into the signature, so both must change together.
         /// </summary>
         private string _mType = "mGetOrderStatus";

        /// <summary>
        /// 订单号（多个订单号用"|"分隔，目前最大支持30个订单 ）
        /// </summary>
        public string orderSNs { get; set; }
        /// <summary>
        /// 分配密钥
        /// </summary>
        public string Secret { get; set; }
        /// <summary>
        /// 分配单位识别码
        /// </summary>
        public string UCode { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public DateTime timeStampTime { get; set; }



        #region 物流公司推送订单状态量嗖平台 不需要有MD5加密
        public GetOrderStatusResponse GetOrderStatus(bool isTurn)
        {
            string toutbodystr = string.Empty;
            if (isTurn)
            {
                //发送url 量嗖提供的url 即可
                string _turnUrl = AppInfo.RenrafenRequestUrl;
                string ssid = PostDateFunc.GetSszgpassword();
                // Business parameters go out with an empty timestamp and sign, because this path
                // adds no MD5 signature.
                var turnDics = PostDateFunc.GetRENRAFENParams(ssid, this._mType, this.Secret, this.GetBusinessParams("", ""));

                toutbodystr = PostDateFunc.PostDate(_turnUrl, turnDics);
            }
            else
            {
                // With isTurn false, the call is handed to the signed path with its retry loop.
                return this.GetOrderStatus();
            }
            GetOrderStatusResponse getorderstatusRsp = null;
            try
            {
                // A null parse ends the call with null. Any exception still returns an empty
                // response whose Body holds the raw reply.
                getorderstatusRsp = (GetOrderStatusResponse)JsonClassDic.JsonStringToEntity(toutbodystr, typeof(GetOrderStatusResponse));
                if (getorderstatusRsp == null)
                {
                    return null;
                }

                getorderstatusRsp.Body = toutbodystr;
                return getorderstatusRsp;
            }
            catch
            {
                getorderstatusRsp = new GetOrderStatusResponse();
                getorderstatusRsp.Body = toutbodystr;
                return getorderstatusRsp;
            }
        }
        #endregion



        #region 物流公司推送订单状态量嗖平台
        /// <summary>
        /// 获取物流公司推送订单状态量嗖平台
        /// </summary>
        /// <returns></returns>
        public GetOrderStatusResponse GetOrderStatus()
        {
            return GetOrderStatus(0);
        }

        public GetOrderStatusResponse GetOrderStatus(int temp)
        {
            // Starting from 0, attempts 0 through 4 each post once, so at most five requests are
            // made before null is returned.
            if (temp > 4)
            {
                return null;
            }

            string _url = AppInfo.RequestUrl;
            string tempmd = "";

            // Reads timeStampTime as set by the caller; this path does not assign it.
            string timeStamp = ConvertDateTimeInt(timeStampTime);

            // Concatenation order is fixed: secret, then each key and value in alphabetical key
            // order, then the secret again.
            string _msignkey = tempmd + Secret + "mType" + _mType + "timeStamp" + timeStamp + "uCode" + UCode + Secret;

            string _sign = GetMD5(_msignkey);

            IDictionary<string, string> Dics = GetBusinessParams(timeStamp, _sign);

            string toutbodystr = PostDateFunc.PostDate(_url, Dics);

            GetOrderStatusResponse getorderstatusRsp = null;
            try
            {
                getorderstatusRsp = (GetOrderStatusResponse)JsonClassDic.JsonStringToEntity(toutbodystr, typeof(GetOrderStatusResponse));
                if (getorderstatusRsp == null)
                {
                    // Both a null parse and a parse exception lead to a fresh signed request with
                    // the counter raised by one.
                    return GetOrderStatus(temp + 1);
                }

                getorderstatusRsp.Body = toutbodystr;
                return getorderstatusRsp;
            }
            catch
            {
                getorderstatusRsp = new GetOrderStatusResponse();
                getorderstatusRsp.Body = toutbodystr;
                return GetOrderStatus(temp + 1);
            }
        }
        #endregion




        public string GetOrderStatus(string context)
        {
            try
            {
                // Stamps the current local time, so each call signs with a new timestamp.
                this.timeStampTime = System.DateTime.Now;

                //获取请求地址（量嗖）
                string _url = AppInfo.RequestUrl;
                //获取传递业务参数
                GetJObject(context);
                string tempmd = "";

                string timeStamp = ConvertDateTimeInt(timeStampTime);

                string _msignkey = tempmd + Secret + "mType" + _mType + "timeStamp" + timeStamp + "uCode" + UCode + Secret;

                string _sign = GetMD5(_msignkey);

                IDictionary<string, string> Dics = GetBusinessParams(timeStamp, _sign);

                return PostDateFunc.PostDate(_url, Dics);
            }
            catch (Exception)
            {
                // Callers get an empty string for any failure, including network errors inside
                // PostDate.
                return "";
            }
            
            
        }


        /// <summary>
        /// 获取业务相关参数
        /// </summary>
        /// <returns></returns>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string sign)
        {
            // These six fields make up the posted form. Only mType, timeStamp and uCode, plus the
            // secret, go into the signature.
            return new LDictionary{
                    { "mType", _mType },
                    { "dType", "JSON" },
                    { "uCode",this.UCode  },
                    { "timeStamp", timeStamp },
                    { "sign", sign },
                    { "orderSNs", orderSNs }
                };
        }
        /// <summary>
        /// 得到时间戳
        /// 时间戳内容：从1970年1月1日00:00:00至今的总秒数（Unix系列时间）
        /// </summary>
        /// <returns></returns>
        private string GetTimeStamp()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }




        private string ConvertDateTimeInt(System.DateTime time)
        {
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); // 当地时区
            // Seconds are counted from the epoch converted to local time, so a local timeStampTime
            // gives a UTC-based count. Convert.ToInt64 rounds: 90.6 seconds gives "91".
            return Convert.ToInt64((time - startTime).TotalSeconds).ToString();
        }

        private DateTime StampToDateTime(string timeStamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); // 当地时区
            // Appending seven zeros multiplies the seconds by 10^7 to get 100-ns ticks: "5"
            // becomes 50000000 ticks, which is 5 seconds.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow); // 得到换算结果
        }





        /// <summary>
        /// 获取物流跟踪请求md5签名
        /// </summary>
        /// <param name="ConvertString">待加密请求参数</param>
        /// <returns>加密结果</returns>
        public string GetMD5(string ConvertString)
        {
            var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // The hash is taken over Encoding.Default bytes. BitConverter gives pairs like
            // "AB-01", and removing the dashes leaves 32 uppercase hex characters.
            string t20 = BitConverter.ToString(md5.ComputeHash(Encoding.Default.GetBytes(ConvertString)));
            t20 = t20.Replace("-", "");
            return t20;
        }

        protected void GetJObject(string context)
        {
            try
            {
                RijndaelCryptThreaSafe rij = new RijndaelCryptThreaSafe("YOUR_SECRET_KEY", "YOUR_INIT_VECTOR");

                context = rij.DecryptTo(context);

                // The decrypted text must be a JSON object. A JSON array or scalar makes the cast
                // throw, and the catch below swallows it.
                JObject jo = (JObject)JsonConvert.DeserializeObject(context);
                this.UCode = PostDateFunc.GetStringValue(jo, "uCode");
                this.Secret = PostDateFunc.GetStringValue(jo, "secret");
                this.orderSNs = PostDateFunc.GetStringValue(jo, "orderSNs");
            }
            catch (Exception)
            { 
                
            }

        }

    }
}
