/*
 * Requests a page of order numbers for a mall, filtered by order status, and parses the JSON reply
 * into OrderListGetNewResponse. Fields are set directly or filled from an encrypted JSON string by
 * GetJObject. GetBusinessParams clamps Page and PageSize and writes them back; the direct path
 * then signs the sorted parameters with MD5 between two copies of Secret, posts them and retries
 * while parsing yields null. The isTurn path hands the parameters to PostDateFunc's token wrapper
 * and posts once to another URL.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OBLALIA
{
    public class OrderListGetNewRequest
    {
        /// <summary>
        /// 商城编码
        /// </summary>
        public string UCode { get; set; }
        /// <summary>
        /// 页码 提交订单 小于1最小及为1
        /// </summary>
        public int Page { get; set; }
        /// <summary>
        /// 每页数量 提交订单 （小于0 等于0 大于100 ）最大及为100
        /// </summary>
        public int PageSize { get; set; }
        /// <summary>
        /// 订单的状态 全部, 枚举值：-1:全部, 0:未付款, 1:已付款到担保方, 2:退款中, 3:退款成功
        /// </summary>
        public int OrderStatus { get; set; }
        /// <summary>
        /// 密钥
        /// </summary>
        public string Secret { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public DateTime timeStampTime { get; set; }
        /// <summary>
        /// Sent as the "type" parameter on the signed path and as the method type on the wrapper
        /// path.
        /// </summary>
        private string _mType = "pdd.order.number.list.get";
        /// <summary>
        /// Key and IV for RijndaelCryptThreaSafe when GetJObject decrypts the string overload's
        /// input.
        /// </summary>
        private const string _memCode = "YOUR_DECRYPT_KEY";
        private const string _mtype = "YOUR_DECRYPT_IV";

        /// <summary>
        /// With isTurn, a single wrapper post: a null parse returns null, and a parse exception
        /// returns an empty response holding the raw Body. Without isTurn, control moves to the
        /// timestamped, signed path.
        /// </summary>
        public OrderListGetNewResponse GetOrderList(bool isTurn)
        {
            string Body = string.Empty;
            if (isTurn)
            {

                string surl = AppInfo.RenrafenRequestUrl;
                string token = PostDateFunc.GetSszgpassword();
                // The empty timestamp is still added to the business set, and Page and PageSize
                // are clamped here too.
                var parameters = PostDateFunc.GetRENRAFENParams(token, _mType, Secret, GetBusinessParams(""));
                Body = PostDateFunc.PostDate(surl, parameters);
            }
            else
            {
                return GetOrderList();
            }
            OrderListGetNewResponse respone;
            try
            {
                respone = (OrderListGetNewResponse)JsonClassDic.JsonStringToEntity(Body, typeof(OrderListGetNewResponse));
                if (respone == null)
                {
                    return null;
                }
                respone.Body = Body;
                return respone;
            }
            catch
            {
                respone = new OrderListGetNewResponse();
                respone.Body = Body;
                return respone;
            }
        }
        /// <summary>
        /// Fixes timeStampTime before the first attempt; retries keep it, so each resend carries
        /// the same timestamp and sign.
        /// </summary>
        public OrderListGetNewResponse GetOrderList()
        {
            timeStampTime = System.DateTime.Now;
            return GetOrderList(0);
        }
        /// <summary>
        /// temp counts attempts: 0 to 4 post, 5 returns null, giving at most five posts. Only a
        /// null entity retries; a thrown parse error returns immediately with Body alone.
        /// </summary>
        public OrderListGetNewResponse GetOrderList(int temp)
        {
            if (temp > 4)
            {
                return null;
            }
            string url = AppInfo.RequestNewUrl;
            string Body = "";
            string ts = ConvertDateTimeInt(timeStampTime);
            var parameters = GetBusinessParams(ts);
            // Signed keys in order are data_type, mall_id, order_status, page, page_size,
            // timestamp, type, each name followed directly by its value, all wrapped in Secret.
            Body = Secret + GetStr(parameters) + Secret;
            var sign = GetMD5(Body);
            // Rebuilt instead of reused because GetStr reorders the first set in place; sign is
            // added only to the posted copy, so it is not part of its own hash.
            var parameters2 = GetBusinessParams(ts);
            parameters2.Add("sign", sign);
            Body = PostDateFunc.PostDate(url, parameters2);

            OrderListGetNewResponse respone;
            try
            {
                respone = (OrderListGetNewResponse)JsonClassDic.JsonStringToEntity(Body, typeof(OrderListGetNewResponse));
                if (respone == null)
                {
                    return GetOrderList(temp+1);
                }
                respone.Body = Body;
                return respone;
            }
            catch
            {
                respone = new OrderListGetNewResponse();
                respone.Body = Body;
                return respone;
            }
        }
        /// <summary>
        /// Decrypts context into the request fields, then signs and posts once, returning the raw
        /// reply. An exception here returns its message text in place of a reply.
        /// </summary>
        public string GetOrderList(string context)
        {
            try
            {

                this.timeStampTime = DateTime.Now;
                string url = AppInfo.RequestNewUrl;
                GetJObject(context);
                string Body = "";
                string ts = ConvertDateTimeInt(timeStampTime);
                var parameters = GetBusinessParams(ts);
                Body = Secret + GetStr(parameters) + Secret;
                var sign = GetMD5(Body);
                var parameters2 = GetBusinessParams(ts);
                parameters2.Add("sign", sign);
                Body = PostDateFunc.PostDate(url, parameters2);
                return Body;
            }
            catch (Exception ex)
            {
                return ex.Message; ;
            }
        }

        /// <summary>
        /// New set on each call. Page below 1 becomes 1; PageSize at or below 0 or above 100
        /// becomes 100, e.g. 0 gives 100, 150 gives 100, 50 stays 50. The clamped values are stored
        /// back on the properties.
        /// </summary>
        private IDictionary<string, string> GetBusinessParams(string timeStamp)
        {
            LDictionary parameters = new LDictionary();

            parameters.Add("type", _mType);
            parameters.Add("data_type", "JSON");
            parameters.Add("mall_id", UCode);
            parameters.Add("timestamp", timeStamp);
            // Integer values are passed as object, so LDictionary's Add overload taking object
            // handles them.
            parameters.Add("order_status", (object)OrderStatus);
            if (this.Page < 1)
            {
                this.Page = 1;
            }
            if (this.PageSize > 100 || this.PageSize <= 0)
            {
                this.PageSize = 100;
            }
            parameters.Add("page", (object)this.Page);
            parameters.Add("page_size", (object)this.PageSize);
            return parameters;
        }
        /// <summary>
        /// Concatenates name and value for each pair in key order, skipping null or empty names and
        /// values.
        /// </summary>
        private string GetStr(IDictionary<string, string> parameters)
        {
            var builder = new StringBuilder();

            parameters = SortDictionary_Asc(parameters);
            foreach (KeyValuePair<string, string> kv in parameters)
            {
                string name = kv.Key;
                string value = kv.Value;
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    builder.Append(name + value);
                }
            }
            return builder.ToString();
        }
        /// <summary>
        /// Sorts with culture-sensitive string.CompareTo, then clears and refills the same
        /// dictionary, which is returned.
        /// </summary>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>(dic);
            pairs.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                return s1.Key.CompareTo(s2.Key);
            });
            dic.Clear();

            foreach (KeyValuePair<string, string> pair in pairs)
            {
                dic.Add(pair.Key, pair.Value);
            }
            return dic;
        }

        /// <summary>
        /// Unix seconds from UTC now, rounded to a whole number by Convert.ToInt64.
        /// </summary>
        private string GetTimeStamp()
        {
            TimeSpan ts = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0));
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        /// <summary>
        /// The epoch is shifted to local time before subtracting, so local DateTime.Now gives Unix
        /// seconds; ties round to even, e.g. 90.5 gives 90.
        /// </summary>
        private string ConvertDateTimeInt(DateTime time)
        {
            var start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            return Convert.ToInt64((time - start).TotalSeconds).ToString();
        }

        /// <summary>
        /// Seconds plus seven zeros equals ticks (one second is 10,000,000 ticks), added to the
        /// local-time epoch; non-numeric input throws.
        /// </summary>
        private DateTime StampToDateTime(string timeStamp)
        {
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return startTime.Add(toNow);
        }
        /// <summary>
        /// MD5 over the Encoding.Default bytes, returned as 32 uppercase hex digits with
        /// BitConverter's dashes removed.
        /// </summary>
        public string GetMD5(string ConvertString)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.Default.GetBytes(ConvertString)));
            t2 = t2.Replace("-", "");
            return t2;
        }

        /// <summary>
        /// Decrypts and parses context, then copies mall_id, secret, page, page_size and
        /// order_status. Failures are swallowed, so the earlier values remain; Page and PageSize
        /// are clamped later in GetBusinessParams.
        /// </summary>
        protected void GetJObject(string context)
        {
            try
            {
                RijndaelCryptThreaSafe des = new RijndaelCryptThreaSafe(_memCode, _mtype);

                context = des.DecryptTo(context);

                var jsonObj = (JObject)JsonConvert.DeserializeObject(context);
                this.UCode = PostDateFunc.GetStringValue(jsonObj, "mall_id");
                this.Secret = PostDateFunc.GetStringValue(jsonObj, "secret");
                this.Page = (DataConvert.ToInt(PostDateFunc.GetStringValue(jsonObj, "page")));
                this.PageSize = DataConvert.ToInt(PostDateFunc.GetStringValue(jsonObj, "page_size"));
                this.OrderStatus = DataConvert.ToInt(PostDateFunc.GetStringValue(jsonObj, "order_status"));
            }
            catch (Exception)
            {
            }
        }
    }
}
