/*
 * Builds a signed request that checks after-sale (refund) status for a set of order numbers and
 * parses the JSON reply into CheckOrdersAfterSaleNewResponse. Callers either set UCode, orderSNs
 * and Secret directly or pass an encrypted JSON string that GetJObject decrypts into those same
 * fields. The direct path fixes timeStampTime once, signs the sorted business parameters with MD5
 * between two copies of Secret, posts them, and retries while parsing yields null. With isTurn the
 * parameters instead go once through PostDateFunc's token wrapper to another URL, with an empty
 * timestamp and no local signature.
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
    public class CheckOrdersAfterSaleNewRequest
    {
        /// <summary>
        /// 商城编码
        /// </summary>
        public string UCode { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderSNs { get; set; }
        /// <summary>
        /// 密钥
        /// </summary>
        public string Secret { get; set; }
        /// <summary>
        /// Set by the parameterless and string overloads before signing; the integer overload only
        /// reads it, so calling that overload first signs whatever value was set earlier, or the
        /// default DateTime.
        /// </summary>
        public DateTime timeStampTime { get; set; }
        /// <summary>
        /// Sent as the "type" parameter on the signed path and passed as the method type on the
        /// wrapper path.
        /// </summary>
        private string _mType = "pdd.refund.status.check";
        /// <summary>
        /// Key and IV given to RijndaelCryptThreaSafe in GetJObject to decrypt the string
        /// overload's input.
        /// </summary>
        private const string _memCode = "YOUR_DECRYPT_KEY";
        private const string _mtype = "YOUR_DECRYPT_IV";
        /// <summary>
        /// isTurn true posts once through the wrapper and returns null when the body parses to
        /// null; a parse exception yields an empty response carrying only the raw Body. isTurn
        /// false delegates to the timestamped, signed, retrying path.
        /// </summary>
        public CheckOrdersAfterSaleNewResponse CheckOrdersAfterSale(bool isTurn)
        {
            string Body = string.Empty;
            if (isTurn)
            {

                string surl = AppInfo.RenrafenRequestUrl;
                string token = PostDateFunc.GetSszgpassword();
                // The timestamp is empty here, so the business set carries no time value;
                // GetRENRAFENParams combines it with the token, method type and Secret.
                var parameters = PostDateFunc.GetRENRAFENParams(token, _mType, Secret, GetBusinessParams(""));
                Body = PostDateFunc.PostDate(surl, parameters);
            }
            else
            {
                return CheckOrdersAfterSale();
            }
            CheckOrdersAfterSaleNewResponse respone;
            try
            {
                respone = (CheckOrdersAfterSaleNewResponse)JsonClassDic.JsonStringToEntity(Body, typeof(CheckOrdersAfterSaleNewResponse));
                if (respone == null)
                {
                    return null;
                }
                // Body keeps the raw reply text next to the parsed fields.
                respone.Body = Body;
                return respone;
            }
            catch
            {
                // Malformed JSON does not reach the caller as an exception: it gets a new response
                // whose only value set here is Body.
                respone = new CheckOrdersAfterSaleNewResponse();
                respone.Body = Body;
                return respone;
            }
        }
        public CheckOrdersAfterSaleNewResponse CheckOrdersAfterSale()
        {
            // Fixed once, so every retry in the integer overload resends the same timestamp and
            // therefore the same sign.
            timeStampTime = System.DateTime.Now;
            return CheckOrdersAfterSale(0);
        }
        /// <summary>
        /// temp is the attempt number: calls with 0 to 4 post, and 5 returns null without posting,
        /// so at most five posts. Only a null entity retries; a thrown parse error returns at once.
        /// </summary>
        public CheckOrdersAfterSaleNewResponse CheckOrdersAfterSale(int temp)
        {
            if (temp > 4)
            {
                return null;
            }
            string url = AppInfo.RequestNewUrl;
            string Body = "";
            string ts = ConvertDateTimeInt(timeStampTime);
            var parameters = GetBusinessParams(ts);
            // Sign input has no separators, e.g. Secret "s", mall_id "7", order_sns "A1" gives
            // "sdata_typeJSONmall_id7order_snsA1timestamp<ts>type<type>s".
            Body = Secret + GetStr(parameters) + Secret;
            var sign = GetMD5(Body);
            // A second set is built for posting because GetStr reorders the first one in place;
            // sign goes only into the posted set, so it is never part of its own hash.
            var parameters2 = GetBusinessParams(ts);
            parameters2.Add("sign", sign);
            Body = PostDateFunc.PostDate(url, parameters2);

            CheckOrdersAfterSaleNewResponse respone;
            try
            {
                respone = (CheckOrdersAfterSaleNewResponse)JsonClassDic.JsonStringToEntity(Body, typeof(CheckOrdersAfterSaleNewResponse));
                if (respone == null)
                {
                    return CheckOrdersAfterSale(temp + 1);
                }
                respone.Body = Body;
                return respone;
            }
            catch
            {
                respone = new CheckOrdersAfterSaleNewResponse();
                respone.Body = Body;
                return respone;
            }
        }
        /// <summary>
        /// Decrypts context into UCode, Secret and orderSNs, then signs and posts once with no
        /// retry, returning the raw reply. Any exception returns an empty string; a failed decrypt
        /// is swallowed in GetJObject, leaving the fields as they were.
        /// </summary>
        public string CheckOrdersAfterSale(string context)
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
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// New dictionary on each call; null or empty values, such as the wrapper path's empty
        /// timestamp, are later skipped by GetStr.
        /// </summary>
        private IDictionary<string, string> GetBusinessParams(string timeStamp)
        {
            return new LDictionary { 
                { "type", _mType }, 
                {"data_type", "JSON"},
                {"mall_id", UCode },
                { "timestamp",timeStamp},
                { "order_sns",orderSNs}
            };
        }
        /// <summary>
        /// Joins each name directly followed by its value in sorted key order, skipping pairs whose
        /// name or value is null or empty.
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
        /// Copies the pairs, sorts them with culture-sensitive string.CompareTo, then clears and
        /// refills the same instance, which is returned.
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
        /// Seconds since the Unix epoch from UTC now, rounded by Convert.ToInt64.
        /// </summary>
        private string GetTimeStamp()
        {
            TimeSpan ts = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0));
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        /// <summary>
        /// Shifts the 1970 epoch to local time before subtracting, so a local DateTime.Now yields
        /// Unix seconds; Convert.ToInt64 rounds ties to even, e.g. 90.5 gives 90.
        /// </summary>
        private string ConvertDateTimeInt(DateTime time)
        {
            var start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            return Convert.ToInt64((time - start).TotalSeconds).ToString();
        }

        /// <summary>
        /// Appending seven zeros turns seconds into ticks, e.g. "90" becomes 900000000 ticks, 90
        /// seconds after the local epoch; non-numeric input throws.
        /// </summary>
        private DateTime StampToDateTime(string timeStamp)
        {
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return startTime.Add(toNow);
        }
        /// <summary>
        /// Hashes the Encoding.Default bytes and returns 32 uppercase hex digits, since
        /// BitConverter writes pairs like "0A-1B" and the dashes are removed.
        /// </summary>
        public string GetMD5(string ConvertString)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.Default.GetBytes(ConvertString)));
            t2 = t2.Replace("-", "");
            return t2;
        }

        /// <summary>
        /// Decrypts context, parses it as a JSON object and copies mall_id, secret and order_sns.
        /// Every failure is swallowed, so the caller continues with the earlier values.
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
                this.orderSNs = PostDateFunc.GetStringValue(jsonObj, "order_sns");
            }
            catch (Exception)
            {
            }
        }
    }


}
