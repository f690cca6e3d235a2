/*
 * Builds and sends a goods-list query of type pdd.goods.list.get and turns the reply into a
 * GetGoodsNewResponse. GetGoods(bool) either posts to the RenrafenRequestUrl route with parameters
 * from PostDateFunc or falls back to GetGoods(). GetGoods() stamps timeStampTime and starts the
 * retrying GetGoods(int). The signed calls share one path: GetBusinessParams builds the fields
 * from the public properties, GetStr sorts and concatenates them, and GetMD5 hashes Secret +
 * string + Secret. The sign is then added to a fresh parameter set before posting.
 * GetGoods(string) first fills the properties from a decrypted JSON payload and returns the raw
 * reply text.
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
    /// 拼多多商品采集（内部调用）
    /// </summary>
    public class GetGoodsNewRequest
    {
        /// <summary>
        /// Sent as the "type" field, so it is part of the signed string, and it is also handed to
        /// PostDateFunc.GetRENRAFENParams.
        /// </summary>
        private string _mType = "pdd.goods.list.get";

        #region 属性

        /// <summary>
        /// 是否在架
        /// </summary>
        public string IsOnsale { get; set; }

        /// <summary>
        /// 商城代码
        /// </summary>
        public string outerID { get; set; }

        /// <summary>
        /// 商品名称（模糊查询）
        /// </summary>
        public string goodsName { get; set; }

        /// <summary>
        /// 当前页
        /// </summary>
        public string page { get; set; }

        /// <summary>
        /// 每页记忆数
        /// </summary>
        public string pageSize { get; set; }

        /// <summary>
        /// 密钥
        /// </summary>
        public string Secret { get; set; }

        /// <summary>
        /// 商城唯一标识
        /// </summary>
        public string UCode { get; set; }

        /// <summary>
        /// 公共参数 )时间戳，UNIX标准时间戳，10位数字格式
        /// </summary>
        public DateTime timeStampTime { get; set; }
        #endregion

        /// <summary>
        /// 2017-8-14  是否代理商城获取商品
        /// </summary>
        /// <returns></returns>
        public GetGoodsNewResponse GetGoods(bool isTurn)
        {
            string body = String.Empty;

            // True posts to AppInfo.RenrafenRequestUrl; false takes the signed route of
            // GetGoods(), which is the only branch with retries.
            if (isTurn)
            {
                string RequestUrl = AppInfo.RenrafenRequestUrl;

                string password = PostDateFunc.GetSszgpassword();

                // Business parameters are built here with an empty timestamp, and no sign is
                // computed in this method; Secret and the type go to the parameter builder
                // instead.
                var param = PostDateFunc.GetRENRAFENParams(password, _mType, Secret , GetBusinessParams(""));

                body = PostDateFunc.PostDate(RequestUrl, param);
            }
            else
            {
                return GetGoods();
            }

            GetGoodsNewResponse responsemodel;
            try
            {
                //反序列化对象
                responsemodel = (GetGoodsNewResponse)JsonClassDic.JsonStringToEntity(body, typeof(GetGoodsNewResponse));

                // Unlike GetGoods(int), a null result on this route is returned as null at once,
                // with no further request.
                if (responsemodel == null)
                {
                    return null;
                }

                responsemodel.Body = body;

                return responsemodel;
            }
            catch
            {
                // If deserialization throws, the caller still gets a response object, and only its
                // Body is filled with the raw reply.
                responsemodel = new GetGoodsNewResponse();
                responsemodel.Body = body;

                return responsemodel;
            }
        }

        /// <summary>
        /// 2017-8-8 拼多多商品采集接口（新方式，共同商城调用）
        /// </summary>
        /// <returns></returns>
        public GetGoodsNewResponse GetGoods()
        {
            // The time is stamped once here, and GetGoods(int) reuses it on each retry, so every
            // attempt sends the same timestamp and sign.
            timeStampTime = DateTime.Now;

            return GetGoods(0);
        }

        /// <summary>
        /// 2017-8-8 拼多多商品采集接口（新方式，共同商城调用）
        /// </summary>
        /// <returns></returns>
        public GetGoodsNewResponse GetGoods(int temp)
        {
            //防止死循环 出现时间戳超时
            if (temp > 4)
            {
                // temp counts attempts from 0, so levels 0 through 4 each post once; that makes at
                // most five requests before a sixth level returns null.
                return null;
            }

            string RequestUrl = AppInfo.RequestNewUrl;

            //公共参数
            string sign = "";
            string new_timeStamp = ConvertDateTimeInt(timeStampTime);

            //业务参数
            var parameters = GetBusinessParams(new_timeStamp);

            // Example: for the pairs data_type=JSON, mall_id=12 and page=1, the sorted fragment
            // between the two Secret copies contains data_typeJSONmall_id12page1.
            sign = Secret + GetStr(parameters) + Secret;
            //得到MD5密钥           
            sign = GetMD5(sign);

            // A second dictionary is built because GetStr reorders the first one in place. The one
            // posted keeps every key, empty values included, and sign is added only to it.
            var param = GetBusinessParams(new_timeStamp);
            param.Add("sign", sign);

            //获取关联商城的商品列表
            string body = PostDateFunc.PostDate(RequestUrl, param);

            GetGoodsNewResponse responsemodel;
            try
            {
                //反序列化对象
                responsemodel = (GetGoodsNewResponse)JsonClassDic.JsonStringToEntity(body, typeof(GetGoodsNewResponse));

                // A null result triggers another full post one level deeper, whereas an exception
                // ends the attempts at once.
                if (responsemodel == null)
                {
                    //2017-9-3 添加序列化失败，重新请求5次
                    return GetGoods(temp + 1);
                }

                responsemodel.Body = body;

                return responsemodel;
            }
            catch
            {
                responsemodel = new GetGoodsNewResponse();
                responsemodel.Body = body;

                return responsemodel;
            }
        }

        /// <summary>
        /// 2017-8-14  是否代理商城获取商品
        /// </summary>
        /// <returns></returns>
        public string GetGoods(string context)
        {
            // Exceptions from signing or posting yield an empty string. Failures inside GetJObject
            // are already swallowed there, so the request still goes out with whatever property
            // values remain.
            try
            {
                // Every call takes a fresh timestamp and posts once, with no deserialization and
                // no retry.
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

        #region 方法

        /// <summary>
        /// 业务参数
        /// </summary>
        /// <returns></returns>
        private IDictionary<string, string> GetBusinessParams(string timeStamp)
        {
            // A new dictionary is built on each call from the current property values, so the
            // properties must be set before signing.
            return new LDictionary {
                { "type", _mType},
                { "data_type", "JSON" },
                { "mall_id", UCode},
                { "timestamp", timeStamp},
                { "is_onsale", IsOnsale},
                { "outer_id", outerID},
                { "goods_name", goodsName},
                { "page", page},
                { "page_size", pageSize},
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
                // A pair enters the string only when both key and value are non-empty, so unset
                // filters such as goodsName do not change the sign. Pairs are joined with no
                // separator.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                    stringBuilder.Append(key + value);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Copies the pairs to a list and sorts them by key with string.CompareTo, which uses the
        /// current culture. It then clears the given dictionary, refills it in that order and
        /// returns that same instance, so the caller's dictionary is changed.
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
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 rounds the double to the nearest second, e.g. 1500000000.6 becomes
            // "1500000001".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }

        /// <summary>
        /// 将时间戳转换为DateTime时间格式
        /// </summary>
        /// <param name="timeStamp">Unix时间戳格式</param>
        /// <returns>DateTime时间格式</returns>
        private DateTime StampToDateTime(string timeStamp)
        {
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // The epoch above is shifted to local time. Appending seven zeros turns seconds into
            // 100 ns ticks, e.g. "60" becomes 600000000 ticks, one minute past that epoch; a
            // non-numeric string makes long.Parse throw.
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

            // UTF-8 bytes are hashed, so non-ASCII values hash the same on every host.
            string MyStr = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString)));

            // BitConverter gives upper-case hex pairs joined by dashes, so removing the dashes
            // leaves a 32-character upper-case digest.
            MyStr = MyStr.Replace("-", "");

            return MyStr;
        }
        #endregion

        /// <summary>
        /// 解析获取插入数据
        /// </summary>
        /// <param name="context"></param>
        protected void GetJObject(string context)
        {
            // Every exception is swallowed. On a bad payload, the properties assigned before the
            // failure keep their new values and the rest keep their old ones.
            try
            {
                //解密
                RijndaelCryptThreaSafe rcrypt = new RijndaelCryptThreaSafe("YOUR_RIJNDAEL_KEY", "YOUR_RIJNDAEL_IV");
                // The decrypted text must parse to a JSON object; any other JSON value makes the
                // cast throw, and that exception is caught below.
                context = rcrypt.DecryptTo(context);

                JObject joData = (JObject)JsonConvert.DeserializeObject(context);

                //商城标识

                UCode = PostDateFunc.GetStringValue(joData, "mall_id");

                //加密秘钥 和 商品 ID
                Secret = PostDateFunc.GetStringValue(joData, "secret");
                IsOnsale = PostDateFunc.GetStringValue(joData, "is_onsale");
                outerID = PostDateFunc.GetStringValue(joData, "outer_id");
                goodsName = PostDateFunc.GetStringValue(joData, "goods_name");
                page = PostDateFunc.GetStringValue(joData, "page");
                pageSize = PostDateFunc.GetStringValue(joData, "page_size");
            }
            catch (Exception)
            {
            }
        }
    }
    #endregion
}
