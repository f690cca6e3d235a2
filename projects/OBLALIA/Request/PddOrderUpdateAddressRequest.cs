/*
 * Builds the signed parameter set for the pdd.order.update.address call, which changes an order's
 * receiver name, phone and address. GetParameters turns the current time into Unix seconds and
 * collects the common keys plus the address fields into one dictionary. GetStr sorts that
 * dictionary and joins its pairs, the app secret is put on both ends, and GetMD5 hashes the result
 * into upper-case hex. A second dictionary with the same entries is then built, the hash is added
 * to it under sign, and it is returned, so the signature never covers itself.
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
    /// 修改订单信息API
    /// </summary>
    public class PddOrderUpdateAddressRequest : IPDDRequest<PddOrderUpdateAddressResponse>
    {
        /// <summary>
        /// 详细地址
        /// </summary>
        public string address { get; set; }


        /// <summary>
        /// 市
        /// </summary>
        public string city { get; set; }


        /// <summary>
        /// 市ID
        /// </summary>
        public int city_id { get; set; }


        /// <summary>
        /// 订单编号
        /// </summary>
        public string order_sn { get; set; }


        /// <summary>
        /// 省
        /// </summary>
        public string province { get; set; }


        /// <summary>
        /// 省ID
        /// </summary>
        public int province_id { get; set; }


        /// <summary>
        /// 收件人姓名
        /// </summary>
        public string receiver_name { get; set; }


        /// <summary>
        /// 电话号码
        /// </summary>
        public string receiver_phone { get; set; }

        /// <summary>
        /// 区
        /// </summary>
        public string town { get; set; }


        /// <summary>
        /// 区ID
        /// </summary>
        public int town_id { get; set; }


        /// <summary>
        /// API接口名称
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            // Sent under the type key in both dictionaries, so the API name is part of the signed
            // string.
            return "pdd.order.update.address";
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
            // DateTime.Now is local time; ConvertDateTimeInt moves it to UTC, so the host's time
            // zone does not change the timestamp sent.
            DateTime now = DateTime.Now;
            string newUrl = AppInfo.RequestNewUrl;
            string sBefore = "";
            string timestamp = ConvertDateTimeInt(now);
            // GetStr reorders this dictionary in place, and it is used only to produce the
            // signature.
            IDictionary<string, string> parameters = GetBusinessParams(timestamp, token, appkey);

            // With secret S and joined pairs "client_idKdata_typeJSON…", the hashed input is S +
            // "client_idKdata_typeJSON…" + S.
            sBefore = appsecret + GetStr(parameters) + appsecret;//获取加签后的字符串.
            string sbFormToken = GetMD5(sBefore);//MD5加密.

            // Built after signing, so the sign entry added next is not in the hashed string; it
            // reuses the same timestamp, so both dictionaries hold the same time.
            IDictionary<string, string> RequestParams = GetRequestParams(timestamp, token, appkey);
            RequestParams.Add("sign", sbFormToken);
            return RequestParams;
        }

        /// <summary>
        /// 业务参数 名键对
        /// </summary>
        /// <returns></returns>
        private IDictionary<string, string> GetBusinessParams(string timestamp, string token, string appkey)
        {
            // access_token is taken from the token argument, not from a property; every entry
            // here, common keys included, feeds the signed string.
            return new PDDDictionary
            {
                { "access_token", token},
                { "type", GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey},
                { "timestamp", timestamp},
                { "address", this.address },
                { "city", this.city },
                { "city_id", this.city_id },
                { "order_sn", this.order_sn },
                { "province",this.province },
                { "province_id", this.province_id },
                { "receiver_name", this.receiver_name },
                { "receiver_phone", this.receiver_phone },
                { "town", this.town },
                { "town_id",this.town_id },
            };
        }

        /// <summary>
        /// 请求参数 名键对 带JSON
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        private IDictionary<string, string> GetRequestParams(string timestamp, string token, string appkey)
        {
            // Must carry the same keys and values as GetBusinessParams; an entry present here but
            // not there would be sent without being covered by the signature.
            return new PDDDictionary
            {
                { "access_token", token},
                { "type", GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey},
                { "timestamp", timestamp},
                { "address", this.address },
                { "city", this.city },
                { "city_id", this.city_id },
                { "order_sn", this.order_sn },
                { "province",this.province },
                { "province_id", this.province_id },
                { "receiver_name", this.receiver_name },
                { "receiver_phone", this.receiver_phone },
                { "town", this.town },
                { "town_id",this.town_id },
            };
        }

        ///<summary>
        /// MD5签名
        /// </summary>
        /// <param name="ConvertString"></param>
        /// <returns></returns>
        public String GetMD5(String ConvertString)
        {
            // Hashing the UTF-8 bytes means Chinese text in the address or receiver name enters
            // the hash in its multi-byte UTF-8 form.
            MD5 md5 = MD5.Create();//实例化一个md5对像
                                   // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
            byte[] encryptdata = md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString));
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < encryptdata.Length; i++)
            {
                // X2 writes two upper-case hex digits per byte with zero padding, so byte 0x0A
                // becomes "0A" and the 16-byte hash becomes 32 characters.
                stringBuilder.Append(encryptdata[i].ToString("X2"));
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 拼接Str
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private String GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder batchResult = new StringBuilder();
            // SortDictionary_Asc clears and refills the dictionary it is given and returns that
            // same object, so the caller's dictionary ends up reordered too.
            parameters = this.SortDictionary_Asc(parameters);
            foreach (KeyValuePair<string, string> kvp in parameters)
            {
                String key = kvp.Key;
                String value = kvp.Value;
                // A pair whose value is null or empty is dropped entirely, key included: town with
                // null and city with "X" add only "cityX".
                if (!(String.IsNullOrEmpty(key)) && !(String.IsNullOrEmpty(value)))
                {
                    // Key and value are joined with no separator and pairs follow one another
                    // directly, e.g. client_id K then data_type JSON give
                    // "client_idKdata_typeJSON".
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
            // Copying into a list lets the dictionary be cleared and refilled in key order; the
            // keys came from one dictionary, so re-adding them cannot hit a duplicate.
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(dic);
            //List转回字典
            list.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
                        {
                            // string.CompareTo compares by the current culture, not ordinally, so
                            // key order follows that culture's rules.
                            return s1.Key.CompareTo(s2.Key);
                        });
            dic.Clear();
            foreach (KeyValuePair<string, string> kp in list)
            {
                // GetStr's foreach then reads the pairs back in this re-added order.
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
            // Convert.ToInt64 rounds the fractional seconds to the nearest whole second, ties to
            // even, rather than cutting them off.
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
            // Convert.ToInt64 rounds TotalSeconds: 1000.6 becomes "1001", and 1000.5 becomes
            // "1000" because ties go to the even value.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();//相差秒数
        }
    }
}
