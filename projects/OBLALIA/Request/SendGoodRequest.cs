/*
 * Produces the signed parameters for the pdd.logistics.online.send call, which records shipment of
 * an order with a tracking number and logistics company. GetParameters stamps the request with
 * Unix seconds and gathers the common keys and the shipping fields into a dictionary. GetStr sorts
 * it and joins every non-empty pair, the app secret is placed on both ends, and GetMD5 turns that
 * into a 32-character upper-case hex string. A fresh dictionary with the same entries then
 * receives the hash under sign and is returned to the caller.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using System.Text;
using OBLALIA.Response;
using RenrafenCommonUtil;
using System.Security.Cryptography;

namespace OBLALIA.Request
{
    /// <summary>
    /// An instance holds one shipment's fields; GetParameters reads them when called, so values set
    /// before the call are the ones signed and sent.
    /// </summary>
    public class SendGoodRequest : IPDDRequest<SendGoodResponse>
    {

        /// <summary>
        /// 物流单号 备注:1.订单如果是免物流或者虚拟发货，则无需填写物流单号，不传；
        /// 2.当物流公司选择"其他"， 物流单号需写公司名加单号名，如"华夏1234"
        /// </summary>
        public string TrackingNumber { get; set; }

        /// <summary>
        /// 物流公司ID。物流公司ID，请参考pdd.logistics.companies.get
        /// </summary>
        public string LogisticsId { get; set; }

        /// <summary>
        /// 订单编号  订单编号，原字段为order_sn，拆分后可以一次对一个或多个订单号进行发货。
        /// </summary>
        public string OrderSn { get; set; }

        /// <summary>
        /// 发件地址 ID。如果有多个发货地址，请填写正确的 ID，获取快递公司与发件地址关联关系使用pdd.logistics.online.refund.address.get获取。
        /// 若只有一个发货地址可不填。
        /// </summary>
        public string RefundAddressId { get; set; }


        /// <summary>
        /// 消息模板类型 取值为：0短信+物流消息，1物流消息
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 发货时附加服务标志符
        /// 京邦达（jiangsu）
        /// </summary>
        public string Feature { get; set; }

        /// <summary>
        /// 补寄类型 RESHIP_ORDERREDELIVERY_SAME_REFUND 换货补寄、REDELIVERY_SAME_REFUND 奖励补寄
        /// </summary>
        public int RedeliveryType { get; set; }

        /// <summary>
        /// API接口名称
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            // Goes into both dictionaries under the type key and so is part of the signature.
            return "pdd.logistics.online.send";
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
        /// 获取请求参数字典
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            // Local time is converted to UTC inside ConvertDateTimeInt, so the host's time zone
            // does not shift the timestamp.
            DateTime now = DateTime.Now;
            string newUrl = AppInfo.RequestNewUrl;
            string sBefore = "";
            string timestamp = ConvertDateTimeInt(now);
            // This dictionary is only for signing; GetStr reorders it in place.
            IDictionary<string, string> parameters = GetBusinessParams(timestamp, token, appkey);

            // The secret wraps the joined pairs on both sides: secret S and pairs "client_idK…"
            // give S + "client_idK…" + S.
            sBefore = appsecret + GetStr(parameters) + appsecret;//获取加签后的字符串.
            string sbFormToken = GetMD5(sBefore);//MD5加密.

            // Built after the hash, so sign is not in the signed text; it shares the timestamp
            // with the signed dictionary.
            IDictionary<string, string> RequestParams = GetRequestParams(timestamp, token, appkey);
            RequestParams.Add("sign", sbFormToken);
            return RequestParams;
        }

        /// <summary>
        /// 业务参数 名键对
        /// </summary>
        /// <returns></returns>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // Null or empty string fields, such as TrackingNumber for goods sent without
            // logistics, are skipped by GetStr and so do not enter the signature.
            return new PDDDictionary
            {
                { "access_token", token},
                { "type", this.GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey},
                { "timestamp", timeStamp},
                { "tracking_number", this.TrackingNumber },
                { "logistics_id", this.LogisticsId },
                { "order_sn",this.OrderSn },
                { "refund_address_id", this.RefundAddressId },
                { "feature", this.Feature },
                { "redelivery_type", this.RedeliveryType },
            };
        }

        /// <summary>
        /// 请求参数 名键对 带JSON
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            // Has to match GetBusinessParams key for key; an entry added only here would be sent
            // unsigned.
            return new PDDDictionary
            {
                { "access_token", token},
                { "type", this.GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey},
                { "timestamp", timeStamp},
                { "tracking_number", this.TrackingNumber },
                { "logistics_id", this.LogisticsId },
                { "order_sn",this.OrderSn },
                { "refund_address_id", this.RefundAddressId },
                { "feature", this.Feature },
                { "redelivery_type", this.RedeliveryType },
            };
        }

        ///<summary>
        /// MD5签名
        /// </summary>
        /// <param name="ConvertString"></param>
        /// <returns></returns>
        public String GetMD5(String ConvertString)
        {
            //声明一个MD5CryptoService
            MD5CryptoServiceProvider md5CryptoService = new MD5CryptoServiceProvider();

            //把字符串放到byte数组中
            byte[] originalBytes = Encoding.UTF8.GetBytes(ConvertString);
            // ComputeHash over the UTF-8 bytes always returns 16 bytes, whatever the input length,
            // empty input included.
            byte[] encodedBytes = md5CryptoService.ComputeHash(originalBytes);

            //转换为字符串
            string md5 = BitConverter.ToString(encodedBytes);
            //BitConverter转换出来的字符串会在每个字符中间产生一个分隔符，需要去除掉
            md5 = md5.Replace("-", "");
            // BitConverter writes upper-case byte pairs joined by dashes, e.g. "0A-FF-…"; with the
            // dashes removed the result is 32 upper-case hex characters such as "0AFF…".
            return md5;
        }

        /// <summary>
        /// 拼接Str
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private String GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder batchResult = new StringBuilder();
            // SortDictionary_Asc empties and refills this same dictionary object, so the caller's
            // dictionary is reordered as well.
            parameters = this.SortDictionary_Asc(parameters);
            foreach (KeyValuePair<string, string> kvp in parameters)
            {
                String key = kvp.Key;
                String value = kvp.Value;
                // A pair with a null or empty value adds nothing, not even its key: feature null
                // and order_sn "123" add only "order_sn123".
                if (!(String.IsNullOrEmpty(key)) && !(String.IsNullOrEmpty(value)))
                {
                    // No separator is placed between key and value or between pairs, so
                    // "logistics_id" with "5" becomes "logistics_id5".
                    batchResult.Append(String.Format("{0}{1}", key, value));
                }
            }
            return batchResult.ToString();
        }

        /// <summary>
        /// 排序List集合 升序
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // Copying to a list allows the dictionary to be cleared and refilled in sorted order;
            // the keys are unique because they came from one dictionary.
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(dic);
            //List转回字典
            list.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
                        {
                            // CompareTo on strings uses the current culture, not an ordinal
                            // comparison, to decide key order.
                            return s1.Key.CompareTo(s2.Key);
                        });
            dic.Clear();
            foreach (KeyValuePair<string, string> kp in list)
            {
                // GetStr later enumerates the pairs in this re-added order.
                dic.Add(kp.Key, kp.Value);
            }
            return dic;
        }


        /// <summary>
        /// 获取秒级时间戳
        /// </summary>
        /// <returns></returns>
        private string GetTimeStamp()
        {
            // Convert.ToInt64 rounds the seconds to the nearest whole number, ties to even, rather
            // than truncating.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

        /// <summary>
        /// 返回秒级时间戳
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        private string ConvertDateTimeInt(System.DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Rounding applies here too: TotalSeconds of 1000.6 yields "1001", while 1000.5 yields
            // "1000".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();//相差秒数
        }

    }
}
