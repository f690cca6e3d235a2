/*
 * Describes one dq.outorder.sync call and turns its order fields into the values that are posted.
 * GetParameters takes a Unix-seconds timestamp and builds the parameter set. It signs that set by
 * sorting the keys, joining the non-empty name-value pairs between two copies of the app secret,
 * and taking the MD5 in uppercase hex. It then builds a second, identical set, adds sign,
 * serialises it to JSON and encrypts it with AesKey. The caller gets back only data (the
 * ciphertext) and dq_id, so every signed field travels inside the encrypted payload.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;

using Newtonsoft.Json;

namespace OBLALIA.Request
{
    public class DqOutOrderSyncJdRequest : IPDDRequest<OBLALIA.Response.DqOutOrderSyncResponse>
    {
        /// <summary>
        /// 拼多多订单号
        /// </summary>
        public string OrderSn { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string OutOrderSn { get; set; }
        /// <summary>
        /// 商品id
        /// </summary>
        public string OutGoodsId { get; set; }
        /// <summary>
        /// 商品规格
        /// </summary>
        public string OutSpecs { get; set; }
        /// <summary>
        /// 商品数
        /// </summary>
        public int OutGoodsCount { get; set; }
        /// <summary>
        /// 商品价格
        /// </summary>
        public int OutGoodsAmount { get; set; }
        /// <summary>
        /// 运费
        /// </summary>
        public int OutPostage { get; set; }
        /// <summary>
        /// 实付
        /// </summary>
        public int OutPayAmount { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string OutReceiverName { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        public string OutReceiverPhone { get; set; }
        /// <summary>
        /// 收货地址
        /// </summary>
        public string OutAddress { get; set; }
        /// <summary>
        /// 订单来源平台
        /// </summary>
        public int OrderPlatform { get; set; }



        /// <summary>
        /// dq_id
        /// </summary>
        public string DqId { get; set; }
        /// <summary>
        /// 加密key
        /// </summary>
        public string AesKey { get; set; }


        /// <summary>
        /// This string is also sent as the type parameter in both the signed set and the sent set.
        /// </summary>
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
            DateTime dtd = DateTime.Now;
            string requrlstring = AppInfo.RequestNewUrl;
            string strpar = "";
            // One timestamp feeds both dictionaries, so the timestamp that was signed is the same
            // one that is sent.
            string timeStamp = ConvertDateTimeInt(dtd);
            // The signed set is built separately because GetStr reorders its argument in place by
            // clearing and refilling it. The set that is serialised below has the same keys and
            // values.
            IDictionary<string, string> bussinesspar = GetBusinessParams(timeStamp, token, appkey);
            strpar = appsecret + GetStr(bussinesspar) + appsecret;
            string Authorization = GetMD5(strpar);
            IDictionary<string, string> userParam = GetRequestParams(timeStamp, token, appkey);
            // sign is added only after hashing, so it is never part of the signed string.
            userParam.Add("sign", Authorization);
            var str = JsonConvert.SerializeObject(userParam);

            IDictionary<string, string> AllRequestPar = new Dictionary<string, string>();
            // The JSON, sign included, is encrypted with AesKey and placed under data.
            str = OBLALIA.Util.AesEncodeUtil.Encrypt(str, AesKey);
            AllRequestPar.Add("data", str);
            AllRequestPar.Add("dq_id", DqId);
            return AllRequestPar;
        }

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            return new PDDDictionary()
            {
                { "access_token", token },
                { "type", GetApiName() },
                { "data_type", "JSON" },
                { "client_id", appkey },
                { "timestamp", timeStamp },
                { "order_sn", this.OrderSn },
                { "out_order_sn", this.OutOrderSn },
                { "out_goods_id", this.OutGoodsId },
                { "out_specs", this.OutSpecs },
                { "out_goods_count", this.OutGoodsCount },
                { "out_goods_amount", this.OutGoodsAmount },
                { "out_postage", this.OutPostage },
                { "out_pay_amount", this.OutPayAmount },
                { "out_receiver_name", this.OutReceiverName },
                { "out_receiver_phone", this.OutReceiverPhone },
                { "out_address", this.OutAddress },
                { "order_platform", this.OrderPlatform }
            };
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            return new PDDDictionary()
            {
                { "access_token", token },
                { "type", GetApiName() },
                { "data_type", "JSON" },
                { "client_id", appkey },
                { "timestamp", timeStamp },
                { "order_sn", this.OrderSn },
                { "out_order_sn", this.OutOrderSn },
                { "out_goods_id", this.OutGoodsId },
                { "out_specs", this.OutSpecs },
                { "out_goods_count", this.OutGoodsCount },
                { "out_goods_amount", this.OutGoodsAmount },
                { "out_postage", this.OutPostage },
                { "out_pay_amount", this.OutPayAmount },
                { "out_receiver_name", this.OutReceiverName },
                { "out_receiver_phone", this.OutReceiverPhone },
                { "out_address", this.OutAddress },
                { "order_platform", this.OrderPlatform }
            };
        }
        //加密
        public string GetMD5(string ConvertString)
        {
            // Hashes the UTF-8 bytes and writes each of the 16 result bytes as two uppercase hex
            // digits, giving 32 characters; for example, the byte 0x0f becomes "0F".
            MD5 md = System.Security.Cryptography.MD5.Create();
            byte[] s = md.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString));
            var sb = new System.Text.StringBuilder();
            for (var i = 0; i < s.Length; i++)
            {
                sb.Append(s[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Concatenates name and value with no separators, in sorted key order, skipping pairs with
        /// an empty name or value. Example: {timestamp:"1700000000", client_id:"k",
        /// access_token:""} gives "client_idktimestamp1700000000". With secret s, the string that
        /// is hashed is "sclient_idktimestamp1700000000s".
        /// </summary>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            //按着key值的ASCII码排序
            parameters = SortDictionary_Asc(parameters);

            IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string name = dem.Current.Key;
                string value = dem.Current.Value;
                // 忽略参数名或参数值为空的参数
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    query.Append(name);
                    query.Append(value);
                }
            }

            return query.ToString();
        }

        //参数名按ASCII码排序并重新分配
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            // The list is sorted with string.CompareTo, which follows the current culture rather
            // than raw code points. The argument itself is then cleared and refilled, so the
            // sorted order holds only as long as the dictionary enumerates in insertion order.
            List<KeyValuePair<string, string>> dicList = new List<KeyValuePair<string, string>>(dic);
            dicList.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                return s1.Key.CompareTo(s2.Key);
            });

            dic.Clear();

            foreach (KeyValuePair<string, string> keyValue in dicList)
            {
                dic.Add(keyValue.Key, keyValue.Value);
            }

            return dic;
        }

        // 获取时间戳 - UTC秒
        private string GetTimeStamp()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

        // 获取时间戳 - 10位秒
        private string ConvertDateTimeInt(DateTime time)
        {
            // UTC epoch against now converted to UTC gives Unix seconds with no timezone offset.
            DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 rounds the fractional seconds to the nearest whole second (ties go
            // to the even number). For example, 1700000000.6 gives "1700000001".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
