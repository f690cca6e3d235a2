/*
 * Builds the signed parameter set for the dq.outorder.sync call, which carries an order number
 * together with outside-order goods, amounts, receiver and platform values. GetParameters turns
 * the current local time into Unix seconds and passes it to two builders that produce identical
 * dictionaries of common and order fields. The first builder's dictionary is sorted and
 * concatenated into the string that is wrapped in the app secret and MD5-hashed. The second
 * builder's dictionary receives that hash as "sign" and is returned unencrypted.
 */
using OBLALIA.Response;
using OBLALIA.Util;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Newtonsoft.Json;

using System.Text;

namespace OBLALIA.Request
{   
    public class DqOutOrderSyncRequest : IPDDRequest<DqOutOrderSyncResponse>
    {

        public string OrderSn { get; set; }


        public string OutOrderSn { get; set; }


        public string OutGoodsId { get; set; }


        public string OutSpecs { get; set; }


        /// <summary>
        /// This and the other int properties default to 0 when not set, and that 0 is still passed
        /// to both builders.
        /// </summary>
        public int OutGoodsCount { get; set; }


        public int OutGoodsAmount { get; set; }


        public int OutPostage { get; set; }


        public int OutPayAmount { get; set; }


        public string OutReceiverName { get; set; }


        public string OutReceiverPhone { get; set; }


        public string OutAddress { get; set; }


        /// <summary>
        /// An int like the amounts; unlike the string fields it is never null, so GetStr's empty
        /// check does not drop it.
        /// </summary>
        public int OrderPlatform { get; set; }


        public string GetApiName()
        {
            return "dq.outorder.sync";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime systime = DateTime.Now;
            string url = AppInfo.RequestNewUrl;
            string sign = "";
            //验签
            //计算业务参数
            string timestamp = ConvertDateTimeInt(systime);
            // GetStr sorts this instance in place before joining it, so it is only used for
            // signing.
            IDictionary<string, string> jbusinessParams = GetBusinessParams(timestamp, token, appkey);
            // With secret S and only a=1 and b=2 present, the hashed input is "Sa1b2S".
            sign = appsecret + GetStr(jbusinessParams) + appsecret;
            string sign2 = GetMD5(sign);
            // Gets its own dictionary with the same entries as the signed one; both builders must
            // keep the same keys and values or the sent parameters will differ from the signed
            // ones.
            IDictionary<string, string> aparameters1 = GetRequestParams(timestamp, token, appkey);
            // Added after hashing, so "sign" never appears in the signed string.
            aparameters1.Add("sign", sign2);
            return aparameters1;
        }

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            // Mixes the common parameters with the order fields. String properties left null are
            // dropped from the signed string by GetStr.
            IDictionary<string, string> parameters1 = new PDDDictionary
            {
                { "access_token",token},
                { "type", GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey },
				{ "timestamp", timeStamp },
                { "order_sn", OrderSn},
                { "out_order_sn", OutOrderSn},
                { "out_goods_id", OutGoodsId},
                { "out_specs", OutSpecs},
                { "out_goods_count", OutGoodsCount},
                {"out_goods_amount",OutGoodsAmount},
                {"out_postage",OutPostage },
                {"out_pay_amount",OutPayAmount },
                {"out_receiver_name",OutReceiverName },
                {"out_receiver_phone",OutReceiverPhone },
                    {"out_address",OutAddress },
                    {"order_platform",OrderPlatform }


            };
            return parameters1;
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            // Must match GetBusinessParams entry for entry, because that copy is the one the sign
            // is computed from.
            IDictionary<string, string> parameters1 = new PDDDictionary
            {
                { "access_token",token},
                { "type", GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey },
				{ "timestamp", timeStamp },
                { "order_sn", OrderSn},
                { "out_order_sn", OutOrderSn},
                { "out_goods_id", OutGoodsId},
                { "out_specs", OutSpecs},
                { "out_goods_count", OutGoodsCount},
                {"out_goods_amount",OutGoodsAmount},
                {"out_postage",OutPostage },
                {"out_pay_amount",OutPayAmount },
                {"out_receiver_name",OutReceiverName },
                {"out_receiver_phone",OutReceiverPhone },
                    {"out_address",OutAddress },
                    {"order_platform",OrderPlatform }
            };
            return parameters1;
        }
        
        public string GetMD5(string ConvertString)
        {
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] s = md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString));
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                // Two uppercase hex digits per byte; 16 MD5 bytes give a 32-character sign.
                sb.Append(s[i].ToString("X2"));
            }
            return sb.ToString();
        }

        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            // The passed dictionary is cleared and refilled in key order, so the caller sees it
            // sorted afterwards.
            parameters = SortDictionary_Asc(parameters);
            foreach (var item in parameters)
            {
                string key = item.Key;
                string value = item.Value;
                // Null or empty keys and values are skipped, e.g. an empty OutSpecs adds nothing,
                // not even "out_specs".
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    query.Append(key + value);
                }
            }
            return query.ToString();
        }
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // The list copy holds the entries while the dictionary is cleared; keys are unique, so
            // sort stability does not matter.
            List<KeyValuePair<string, string>> listdic = new List<KeyValuePair<string, string>>(dic);
            listdic.Sort((KeyValuePair<string, string> s1, KeyValuePair<string, string> s2) =>
            {
                // Culture-aware string comparison, not ordinal.
                return s1.Key.CompareTo(s2.Key);
            });
            dic.Clear();
            foreach (var item in listdic)
            {
                dic.Add(item.Key, item.Value);
            }
            return dic;
        }
        private string GetTimeStamp()
        {
            // Subtracting DateTimes ignores Kind, so an Unspecified epoch still gives Unix seconds
            // from UtcNow.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }
        private string ConvertDateTimeInt(System.DateTime time)
        {
            // The time is converted to UTC, so the difference from the UTC epoch is Unix
            // seconds.
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 rounds to the nearest second (ties to even) instead of truncating.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
