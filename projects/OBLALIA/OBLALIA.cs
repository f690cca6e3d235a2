/*
 * Builds, signs and posts three kinds of form requests: send goods ("mSndGoods"), fetch an order
 * ("mGetOrder") and list goods ("mGetGoods"). It then maps the JSON reply onto response classes
 * whose properties are bound to JSON keys by Json.NET attributes. Each request class takes one of
 * two paths. With isTurn true it posts to AppInfo.RenrafenRequestUrl through
 * PostDateFunc.GetRENRAFENParams with empty timeStamp and sign. Otherwise it posts to
 * AppInfo.RequestUrl with an MD5 sign built from Secret, _mType, a Unix timestamp from
 * timeStampTime, and UCode. The string overloads first fill the properties from an encrypted JSON
 * context via GetJObject, then return the raw reply text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;

namespace OBLALIA
{
    /// <summary>
    /// 拼多多发货
    /// </summary>
    public class SendGoodRequest
    {

        /// <summary>
        /// Fixed operation name. It is sent as the "mType" parameter and is also part of the signed
        /// string, so changing it changes every signature.
        /// </summary>
        private string _mType = "mSndGoods";

        private string _OrderSN;

        private string _SndStyleId;

        private string _BillID;

        /// <summary>
        /// Source of the signed "timeStamp" value. If it is never set, it stays default(DateTime),
        /// and ConvertDateTimeInt then yields a large negative number of seconds.
        /// </summary>
        private DateTime _timeStampTime;

        /// <summary>
        /// On the direct path this value is sent only inside the MD5 sign, where it wraps the
        /// signed string at both ends. On the relay path it is handed to GetRENRAFENParams instead.
        /// </summary>
        private string _Secret;

        private string _UCode;

        public string OrderSN
        {
            set { _OrderSN = value; }
            get { return _OrderSN; }
        }

        //物流方式 0在线 10自配送
        public string SndStyleId
        {
            set { _SndStyleId = value; }
            get { return _SndStyleId; }
        }

        //物流单号
        public string BillID
        {
            set { _BillID = value; }
            get { return _BillID; }
        }

        public DateTime timeStampTime
        {
            set { _timeStampTime = value; }
            get { return _timeStampTime; }
        }

        public string Secret
        {
            set { _Secret = value; }
            get { return _Secret; }
        }

        public string UCode
        {
            set { _UCode = value; }
            get { return _UCode; }
        }

        /// <summary>
        /// Chooses the path. With isTurn false the work goes entirely to the parameterless
        /// SendGood. With isTurn true the relay reply is parsed here. An empty body or unparsable
        /// text comes back as Rsp.Result "0" with a cause. A deserializer result of null is
        /// returned as null.
        /// </summary>
        public SendGoodResponse SendGood(bool isTurn)
        {
            string strhtm = string.Empty;
            if (isTurn)
            {
                string url = AppInfo.RenrafenRequestUrl;
                // On the relay path, timeStamp and sign are sent empty. Secret travels through
                // GetRENRAFENParams together with the relay password instead of being hashed here.
                string sszgpassword = PostDateFunc.GetSszgpassword();
                IDictionary<string, string> dics = PostDateFunc.GetRENRAFENParams(sszgpassword, _mType, Secret,
                                                      GetBusinessParams("", ""));//获取统一传递参数信息
                strhtm = PostDateFunc.PostDate(url, dics);
            }
            else
            {
                return SendGood();
            }

            // Checked before parsing, so an empty reply becomes a readable failure instead of a
            // deserializer exception.
            if (string.IsNullOrEmpty(strhtm))
            {
                SendGoodResponse sendGood1 = new SendGoodResponse();
                sendGood1.Rsp = new Rsp();
                sendGood1.Rsp.Result = "0";
                sendGood1.Rsp.Cause = "返回body为空！";
                return sendGood1;
            }
            try
            {
                SendGoodResponse sendGood = (SendGoodResponse)JsonClassDic.JsonStringToEntity(strhtm, typeof(SendGoodResponse));
                if (sendGood == null)
                {
                    return null;
                }
                // Keeps the raw reply next to the parsed fields so callers can log or re-read what
                // the server actually sent.
                sendGood.Body = strhtm;
                return sendGood;
            }
            catch
            {
                // When parsing throws, the raw text becomes both Body and Cause. Callers checking
                // Rsp.Result then see "0" and the server's own message.
                SendGoodResponse sendGood1 = new SendGoodResponse();
                sendGood1.Body = strhtm;
                sendGood1.Rsp = new Rsp();
                sendGood1.Rsp.Result = "0";
                sendGood1.Rsp.Cause = strhtm;
                return sendGood1;
            }
        }

        /// <summary>
        /// Direct path: signs with timeStampTime and posts to AppInfo.RequestUrl. Empty and
        /// unparsable replies are handled as in the relay branch above. There is no retry here,
        /// unlike GetOrder and GetGoods.
        /// </summary>
        public SendGoodResponse SendGood()
        {
            string url = AppInfo.RequestUrl;
            string OriVer = "";
            string timeStamp1 = ConvertDateTimeInt(timeStampTime);
            // Concatenation order is Secret, "mType", type, "timeStamp", seconds, "uCode", code,
            // Secret. For example, Secret "s", seconds "1700000000" and uCode "u" give
            // "smTypemSndGoodstimeStamp1700000000uCodeus". The "timeStamp" parameter must carry
            // the same seconds value, which is why timeStamp1 is passed on to GetBusinessParams.
            OriVer = OriVer + Secret + "mType" + _mType + "timeStamp" + timeStamp1 + "uCode" + UCode + Secret;
            string sign = GetMD5(OriVer);
            IDictionary<string, string> dics = GetBusinessParams(timeStamp1, sign);//获取统一传递参数信息
            string strhtm = PostDateFunc.PostDate(url, dics);
            if (string.IsNullOrEmpty(strhtm))
            {
                SendGoodResponse sendGood1 = new SendGoodResponse();
                sendGood1.Rsp = new Rsp();
                sendGood1.Rsp.Result = "0";
                sendGood1.Rsp.Cause = "返回body为空！";
                return sendGood1;
            }
            try
            {
                SendGoodResponse sendGood = (SendGoodResponse)JsonClassDic.JsonStringToEntity(strhtm, typeof(SendGoodResponse));
                if (sendGood == null)
                {
                    return null;
                }
                sendGood.Body = strhtm;
                return sendGood;
            }
            catch
            {
                SendGoodResponse sendGood1 = new SendGoodResponse();
                sendGood1.Body = strhtm;
                sendGood1.Rsp = new Rsp();
                sendGood1.Rsp.Result = "0";
                sendGood1.Rsp.Cause = strhtm;
                return sendGood1;
            }
        }

        /// <summary>
        /// Entry point for an encrypted request string. GetJObject sets timeStampTime to now and
        /// fills the properties, then the same direct signing runs. The raw reply is returned
        /// without parsing, and any exception yields "".
        /// </summary>
        public string SendGood(string context)
        {
            try
            {
                string url = AppInfo.RequestUrl;
                GetJObject(context);

                string OriVer = "";
                string timeStamp1 = ConvertDateTimeInt(timeStampTime);
                OriVer = OriVer + Secret + "mType" + _mType + "timeStamp" + timeStamp1 + "uCode" + UCode + Secret;
                string sign = GetMD5(OriVer);
                IDictionary<string, string> dics = GetBusinessParams(timeStamp1, sign);//获取统一传递参数信息
                return PostDateFunc.PostDate(url, dics);
            }
            catch (Exception ex)
            {
            }
            return "";
        }


        private IDictionary<string, string> GetBusinessParams(string timeStamp, string sign)
        {
            // Parameter set shared by both paths. The relay path passes "" for timeStamp and sign,
            // so those keys are present but empty.
            IDictionary<string, string> dics = new LDictionary();
            dics.Add("mType", _mType);
            dics.Add("dType", "JSON");
            dics.Add("uCode", UCode);
            dics.Add("timeStamp", timeStamp);
            dics.Add("sign", sign);
            dics.Add("orderSN", OrderSN);
            dics.Add("sndStyleId", SndStyleId);
            // consignTime is always the current UTC second from GetTimeStamp. It is independent of
            // timeStampTime, so it can differ from the signed timeStamp.
            dics.Add("consignTime", GetTimeStamp());
            dics.Add("billID", BillID);
            return dics;
        }


        private string GetTimeStamp()
        {
            // Whole seconds since the Unix epoch in UTC. Convert.ToInt64 rounds the fractional
            // seconds to the nearest integer rather than truncating.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }


        /// 将c# DateTime时间格式转换为Unix时间戳格式
        /// </summary>
        /// <param name="time"> DateTime时间格式</param>
        /// <returns>Unix时间戳格式</returns>
        private string ConvertDateTimeInt(DateTime time)
        {
            // The epoch is an Unspecified-kind value, which TimeZone.ToLocalTime treats as UTC and
            // shifts into local time. Subtracting it from a local time such as DateTime.Now
            // therefore gives UTC-based Unix seconds; in a UTC+8 zone both sides carry the same
            // eight-hour offset, so it cancels.
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            return Convert.ToInt64((time - startTime).TotalSeconds).ToString();
        }

        /// <summary>
        /// 10位时间戳（int）转换成泛型日期 (后台格式日期)
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        private DateTime StampToDateTime(string timeStamp)
        {
            //转为本地时间
            DateTime origin = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

            //转为.net时间，需要添加7个0
            long ticks = long.Parse(timeStamp + "0000000");

            //转为TimeSpan格式
            TimeSpan timeSpan = new TimeSpan(ticks);

            //返回时间
            return origin.Add(timeSpan);
        }

        /// <summary>
        /// Hashes the bytes of Encoding.Default, so any non-ASCII character in the input hashes
        /// according to the platform's default encoding. BitConverter produces uppercase pairs
        /// joined by "-". Removing the dashes leaves 32 uppercase hex characters.
        /// </summary>
        public string GetMD5(string ConvertString)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            string t2 = BitConverter.ToString(md5.ComputeHash(Encoding.Default.GetBytes(ConvertString)));
            t2 = t2.Replace("-", "");
            return t2;
        }

        /// <summary>
        /// Sets timeStampTime to now before decrypting, so even a failed decrypt refreshes the time
        /// used for the sign. Any exception is swallowed. Properties assigned before the failure
        /// keep their new values, and the rest keep their old ones.
        /// </summary>
        protected void GetJObject(string context)
        {
            try
            {
                timeStampTime = DateTime.Now;
                //内部通讯密钥
                Renrafen.CommonUtil.RijndaelCryptThreaSafe ric = new Renrafen.CommonUtil.RijndaelCryptThreaSafe("YOUR_RIJNDAEL_KEY", "YOUR_RIJNDAEL_IV");
                context = ric.DecryptTo(context);
                // The decrypted text must be a JSON object; any other JSON shape makes this cast
                // throw, and that exception is swallowed by the catch below.
                JObject jo = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(context);
                UCode = PostDateFunc.GetStringValue(jo, "uCode");
                Secret = PostDateFunc.GetStringValue(jo, "secret");
                OrderSN = PostDateFunc.GetStringValue(jo, "orderSN");
                SndStyleId = PostDateFunc.GetStringValue(jo, "sndStyleId");
                BillID = PostDateFunc.GetStringValue(jo, "billID");
            }
            catch (Exception ex)
            {
            }
        }
    }

    /// <summary>
    /// Reply to "mGetOrder". Order comes from the "order" key. Body is filled by the request code
    /// with the raw reply text.
    /// </summary>
    public class OrderGetResponse
    {
       private Order _order;[Newtonsoft.Json.JsonPropertyAttribute("order")]
        public Order Order
        {
            get { return _order; }
            set { _order = value; }
        }

        private string _Body;

        public string Body
        {
            get { return _Body; }
            set { _Body = value; }
        }
    }

    /// <summary>
    /// One order line. Every field is a string, so numeric values such as price and count arrive as
    /// text. Per-variant details sit in skuList.
    /// </summary>
    public class Item
    {
       private string _goodsID;[Newtonsoft.Json.JsonPropertyAttribute("goodsID")]
        public string GoodsID
        {
            get { return _goodsID; }
            set { _goodsID = value; }
        }

        private string _skuCode;
[Newtonsoft.Json.JsonPropertyAttribute("skuCode")]
        public string SkuCode
        {
            get { return _skuCode; }
            set { _skuCode = value; }
        }


       private string _goodsName;[Newtonsoft.Json.JsonPropertyAttribute("goodsName")]
        public string GoodsName
        {
            get { return _goodsName; }
            set { _goodsName = value; }
        }

       private string _goodsPrice;[Newtonsoft.Json.JsonPropertyAttribute("goodsPrice")]
        public string GoodsPrice
        {
            get { return _goodsPrice; }
            set { _goodsPrice = value; }
        }

       private string _goodsSpec;[Newtonsoft.Json.JsonPropertyAttribute("goodsSpec")]
        public string GoodsSpec
        {
            get { return _goodsSpec; }
            set { _goodsSpec = value; }
        }

       private string _goodsCount;[Newtonsoft.Json.JsonPropertyAttribute("goodsCount")]
        public string GoodsCount
        {
            get { return _goodsCount; }
            set { _goodsCount = value; }
        }

       private string _goodsRemark;[Newtonsoft.Json.JsonPropertyAttribute("goodsRemark")]
        public string GoodsRemark
        {
            get { return _goodsRemark; }
            set { _goodsRemark = value; }
        }

       private string _goodsImg;[Newtonsoft.Json.JsonPropertyAttribute("goodsImg")]
        public string GoodsImg
        {
            get { return _goodsImg; }
            set { _goodsImg = value; }
        }

       private string _skuId;[Newtonsoft.Json.JsonPropertyAttribute("skuId")]
        public string SkuId
        {
            get { return _skuId; }
            set { _skuId = value; }
        }

       private string _Quantity;[Newtonsoft.Json.JsonPropertyAttribute("quantity")]
        public string Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; }
        }

       private string _isSku;[Newtonsoft.Json.JsonPropertyAttribute("isSku")]
        public string isSku
        {
            get { return _isSku; }
            set { _isSku = value; }
        }

       private string _num;[Newtonsoft.Json.JsonPropertyAttribute("num")]
        public string num
        {
            get { return _num; }
            set { _num = value; }
        }

       private string _outerGoodsCode;[Newtonsoft.Json.JsonPropertyAttribute("outerGoodsCode")]
        public string OuterGoodsCode
        {
            get { return _outerGoodsCode; }
            set { _outerGoodsCode = value; }
        }

        private IList<Sku> _skulist;
        [Newtonsoft.Json.JsonPropertyAttribute("skuList")]
        public IList<Sku> skuList
        {
            get { return _skulist; }
            set { _skulist = value; }
        }
    }
    /// <summary>
    /// Variant entry inside Item.skuList, bound to the "spec", "skuID", "Num" and "outerID" keys.
    /// </summary>
    public class Sku
    {
        private string _spec;[Newtonsoft.Json.JsonPropertyAttribute("spec")]public string spec
        {
            get { return _spec; }
            set { _spec = value; }
        }
        private string _skuID;[Newtonsoft.Json.JsonPropertyAttribute("skuID")]public string skuID
        {
            get { return _skuID; }
            set { _skuID = value; }
        }
        private string _Num;[Newtonsoft.Json.JsonPropertyAttribute("Num")]public string Num
        {
            get { return _Num; }
            set { _Num = value; }
        }
        private string _outerID;[Newtonsoft.Json.JsonPropertyAttribute("outerID")]public string outerID
        {
            get { return _outerID; }
            set { _outerID = value; }
        }
    }

    /// <summary>
    /// Request for a single order, keyed by OrderSN. Its direct path retries until it gets a reply
    /// that carries an order with no error cause.
    /// </summary>
    public class OrderGetRequest
    {
        private string _mType = "mGetOrder";

        private string _OrderSN;
        private string _Secret;
        private string _UCode;
        private DateTime _timeStampTime;

        public string OrderSN
        {
            set { _OrderSN = value; }
            get { return _OrderSN; }
        }

        public string Secret
        {
            set { _Secret = value; }
            get { return _Secret; }
        }

        public string UCode
        {
            set { _UCode = value; }
            get { return _UCode; }
        }

        public DateTime timeStampTime
        {
            set { _timeStampTime = value; }
            get { return _timeStampTime; }
        }

        /// <summary>
        /// With isTurn false this calls GetOrder(), which has a retry limit. The relay path posts
        /// once. An unparsable reply returns an OrderGetResponse with only Body set, and a null
        /// parse returns null.
        /// </summary>
        public OrderGetResponse GetOrder(bool isTurn)
        {
            string strhtm = string.Empty;
            if (isTurn)
            {
                string url = AppInfo.RenrafenRequestUrl;
                string sszgpassword = PostDateFunc.GetSszgpassword();
                IDictionary<string, string> dics = PostDateFunc.GetRENRAFENParams(sszgpassword, _mType, Secret,
                                                      GetBusinessParams("", ""));//获取统一传递参数信息
                strhtm = PostDateFunc.PostDate(url, dics);
            }
            else
            {
                return GetOrder();
            }

            try
            {
                OrderGetResponse order = (OrderGetResponse)JsonClassDic.JsonStringToEntity(strhtm, typeof(OrderGetResponse));
                if (order == null)
                {
                    return null;
                }
                order.Body = strhtm;
                return order;
            }
            catch
            {
                OrderGetResponse order = new OrderGetResponse();
                order.Body = strhtm;
                return order;
            }
        }

        public OrderGetResponse GetOrder()
        {
            // Starts the retry count at zero. With every attempt failing, calls with temp 0 to 4
            // each post once and temp 5 returns null, giving at most five posts.
            return GetOrder(0);
        }

        private OrderGetResponse GetOrder(int temp)
        {
            if (temp > 4)
            {
                return null;
            }
            string url = AppInfo.RequestUrl;
            string OriVer = "";
            // timeStampTime is not refreshed between retries, so every attempt sends the same
            // timestamp and the same sign.
            string timeStamp1 = ConvertDateTimeInt(timeStampTime);
            OriVer = OriVer + Secret + "mType" + _mType + "timeStamp" + timeStamp1 + "uCode" + UCode + Secret;
            string sign = GetMD5(OriVer);
            IDictionary<string, string> dics = GetBusinessParams(timeStamp1, sign);//获取统一传递参数信息
            string strhtm = PostDateFunc.PostDate(url, dics);


            try
            {
                OrderGetResponse order = (OrderGetResponse)JsonClassDic.JsonStringToEntity(strhtm, typeof(OrderGetResponse));
                // Success requires both a parsed Order and an empty Cause. The IsNullOrEmpty test
                // already rejects any non-empty Cause, including the three named messages. So any
                // reported cause, or a missing order, uses up an attempt.
                if (order != null
                   && order.Order != null //成功情况
                   && order.Order.Cause != "签名验证失败！" //签名有问题
                   && order.Order.Cause != "请设置SECRET！"
                   && order.Order.Cause != "缺少参数或者参数格式有误！"
                   && string.IsNullOrEmpty(order.Order.Cause)
                    )
                {
                    order.Body = strhtm;
                    return order;
                }
                else
                {
                    return GetOrder(temp + 1);
                }
            }
            catch
            {
                OrderGetResponse order = new OrderGetResponse();
                order.Body = strhtm;
                // A parse exception also uses up an attempt. The raw text of the failed reply is
                // not passed to the next call.
                return GetOrder(temp + 1);
            }
        }

        /// <summary>
        /// Unlike SendGood's version, GetJObject here does not touch the timestamp, so it is set to
        /// now first. The raw reply text is returned, with "" on any exception and no retry.
        /// </summary>
        public string GetOrder(string context)
        {
            try
            {
                timeStampTime = DateTime.Now;
                string url = AppInfo.RequestUrl;
                GetJObject(context);

                string OriVer = "";
                string timeStamp1 = ConvertDateTimeInt(timeStampTime);
                OriVer = OriVer + Secret + "mType" + _mType + "timeStamp" + timeStamp1 + "uCode" + UCode + Secret;
                string sign = GetMD5(OriVer);
                IDictionary<string, string> dics = GetBusinessParams(timeStamp1, sign);//获取统一传递参数信息
                return PostDateFunc.PostDate(url, dics);
            }
            catch (Exception ex)
            {
            }
            return "";
        }

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string sign)
        {
            // Only the order number is sent besides the common keys; unset properties are added as
            // null values.
            IDictionary<string, string> dics = new LDictionary();
            dics.Add("mType", _mType);
            dics.Add("dType", "JSON");
            dics.Add("uCode", UCode);
            dics.Add("timeStamp", timeStamp);
            dics.Add("sign", sign);
            dics.Add("orderSN", OrderSN);
            return dics;
        }


        private string GetTimeStamp()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }


        /// 将c# DateTime时间格式转换为Unix时间戳格式
        /// </summary>
        /// <param name="time"> DateTime时间格式</param>
        /// <returns>Unix时间戳格式</returns>
        private string ConvertDateTimeInt(DateTime time)
        {
            // Same local-epoch conversion as in SendGood. A local time such as DateTime.Now gives
            // UTC-based Unix seconds.
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            return Convert.ToInt64((time - startTime).TotalSeconds).ToString();
        }

        /// <summary>
        /// 10位时间戳（int）转换成泛型日期 (后台格式日期)
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        private DateTime StampToDateTime(string timeStamp)
        {
            //转为本地时间
            DateTime origin = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

            //转为.net时间，需要添加7个0
            long ticks = long.Parse(timeStamp + "0000000");

            //转为TimeSpan格式
            TimeSpan timeSpan = new TimeSpan(ticks);

            //返回时间
            return origin.Add(timeSpan);
        }

        public string GetMD5(string ConvertString)
        {
            // Same signing hash as SendGood: uppercase hex of the MD5 of the Encoding.Default
            // bytes.
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            string t2 = BitConverter.ToString(md5.ComputeHash(Encoding.Default.GetBytes(ConvertString)));
            t2 = t2.Replace("-", "");
            return t2;
        }

        /// <summary>
        /// 解密请求字符串并读取参数
        /// </summary>
        /// <param name="context">加密的请求字符串</param>
        protected void GetJObject(string context)
        {
            try
            {
                //内部通讯密钥
                Renrafen.CommonUtil.RijndaelCryptThreaSafe ric = new Renrafen.CommonUtil.RijndaelCryptThreaSafe("YOUR_RIJNDAEL_KEY", "YOUR_RIJNDAEL_IV");
                // Decrypts with fixed internal key material before parsing. If decryption or
                // parsing fails, the properties keep their previous values.
                context = ric.DecryptTo(context);
                JObject jo = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(context);
                UCode = PostDateFunc.GetStringValue(jo, "uCode");
                Secret = PostDateFunc.GetStringValue(jo, "secret");
                OrderSN = PostDateFunc.GetStringValue(jo, "orderSN");
            }
            catch (Exception ex)
            {
            }
        }
    }

    /// <summary>
    /// 拼多多发货
    /// </summary>
    public class SendGoodNewResponse:BaseResponse
    {
        /// <summary>
        /// Bound to the "logistics_online_send_response" object of the reply. Body holds the raw
        /// text.
        /// </summary>
        private LogisticsOnlineSendResponse _Response;

        [Newtonsoft.Json.JsonPropertyAttribute("logistics_online_send_response")]
        public LogisticsOnlineSendResponse Response
        {
            set { _Response = value; }
            get { return _Response; }
        }

        private string _Body;

        public string Body
        {
            set { _Body = value; }
            get { return _Body; }
        }


    }

    public class LogisticsOnlineSendResponse
    {
        private int _Is_Success;
        private string _Order_Sn;

        /// <summary>
        /// Success flag parsed as an int, so a non-integer value in "is_success" makes
        /// deserialization fail.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("is_success")]
        public int Is_Success
        {
            get { return _Is_Success; }
            set { _Is_Success = value; }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("order_sn")]
        public string Order_Sn
        {
            get { return _Order_Sn; }
            set { _Order_Sn = value; }
        }
    }

    /// <summary>
    /// Paged goods query filtered by type, outer ID and name. All filter and paging values are sent
    /// as strings exactly as set.
    /// </summary>
    public class GetGoodsRequest
    {

        private string _mType = "mGetGoods";

        private string _goodsType;

        private string _outerID;
        private string _goodsName;

        //页码
        private string _page;

        private string _pageSize;
        private string _Secret;
        private string _UCode;
        private DateTime _timeStampTime;

        public string goodsType
        {
            set { _goodsType = value; }
            get { return _goodsType; }
        }
        public string outerID
        {
            set { _outerID = value; }
            get { return _outerID; }
        }

        public string goodsName
        {
            set { _goodsName = value; }
            get { return _goodsName; }
        }

        public string page
        {
            set { _page = value; }
            get { return _page; }
        }

        public string pageSize
        {
            set { _pageSize = value; }
            get { return _pageSize; }
        }

        public string Secret
        {
            set { _Secret = value; }
            get { return _Secret; }
        }

        public string UCode
        {
            set { _UCode = value; }
            get { return _UCode; }
        }

        public DateTime timeStampTime
        {
            set { _timeStampTime = value; }
            get { return _timeStampTime; }
        }

        /// <summary>
        /// With isTurn false this calls GetGoods(), which retries. The relay path posts once. Parse
        /// failures return a GetGoodsResponse holding only Body, and a null parse returns null.
        /// </summary>
        public GetGoodsResponse GetGoods(bool isTurn)
        {
            string strhtm = string.Empty;
            if (isTurn)
            {
                string url = AppInfo.RenrafenRequestUrl;
                string sszgpassword = PostDateFunc.GetSszgpassword();
                IDictionary<string, string> dics = PostDateFunc.GetRENRAFENParams(sszgpassword, _mType, Secret,
                                                      GetBusinessParams("", ""));//获取统一传递参数信息
                strhtm = PostDateFunc.PostDate(url, dics);
            }
            else
            {
                return GetGoods();
            }

            try
            {
                GetGoodsResponse getGoods = (GetGoodsResponse)JsonClassDic.JsonStringToEntity(strhtm, typeof(GetGoodsResponse));
                if (getGoods == null)
                {
                    return null;
                }
                getGoods.Body = strhtm;
                return getGoods;
            }
            catch
            {
                GetGoodsResponse getGoods = new GetGoodsResponse();
                getGoods.Body = strhtm;
                return getGoods;
            }
        }

        public GetGoodsResponse GetGoods()
        {
            return GetGoods(0);
        }
        /// <summary>
        /// Public retry counter with the same limit of five posts. A call with temp above 4 returns
        /// null without posting. Any non-null parse is accepted at once, even if the reply reports
        /// an error, so only null results and exceptions cause another attempt.
        /// </summary>
        public GetGoodsResponse GetGoods(int temp)
        {
            if (temp > 4)
            {
                return null;
            }
            string url = AppInfo.RequestUrl;
            string OriVer = "";
            // The same timeStampTime is reused on every attempt, so retries repeat the same sign.
            string timeStamp1 = ConvertDateTimeInt(timeStampTime);
            OriVer = OriVer + Secret + "mType" + _mType + "timeStamp" + timeStamp1 + "uCode" + UCode + Secret;
            string sign = GetMD5(OriVer);
            IDictionary<string, string> dics = GetBusinessParams(timeStamp1, sign);//获取统一传递参数信息
            string strhtm = PostDateFunc.PostDate(url, dics);
            try
            {
                GetGoodsResponse getGoods = (GetGoodsResponse)JsonClassDic.JsonStringToEntity(strhtm, typeof(GetGoodsResponse));
                if (getGoods != null)
                {
                    getGoods.Body = strhtm;
                    return getGoods;
                }
                else
                {
                    return GetGoods(temp + 1);
                }
            }
            catch
            {
                GetOrderStatusResponse getGoods = new GetOrderStatusResponse();
                getGoods.Body = strhtm;
                // A parse exception also moves on to the next attempt. The raw reply is not
                // carried forward.
                return GetGoods(temp + 1);
            }
        }

        /// <summary>
        /// Sets the timestamp to now, fills the filters from the decrypted context, signs, and
        /// returns the raw reply. Any exception gives "", without retry.
        /// </summary>
        public string GetGoods(string context)
        {
            try
            {
                timeStampTime = DateTime.Now;
                string url = AppInfo.RequestUrl;
                GetJObject(context);

                string OriVer = "";
                string timeStamp1 = ConvertDateTimeInt(timeStampTime);
                OriVer = OriVer + Secret + "mType" + _mType + "timeStamp" + timeStamp1 + "uCode" + UCode + Secret;
                string sign = GetMD5(OriVer);
                IDictionary<string, string> dics = GetBusinessParams(timeStamp1, sign);//获取统一传递参数信息
                return PostDateFunc.PostDate(url, dics);
            }
            catch (Exception ex)
            {
            }
            return "";
        }


        private IDictionary<string, string> GetBusinessParams(string timeStamp, string sign)
        {
            // Filters left unset are added with null values. How those are encoded is up to
            // PostDateFunc.PostDate.
            IDictionary<string, string> dics = new LDictionary();
            dics.Add("mType", _mType);
            dics.Add("dType", "JSON");
            dics.Add("uCode", UCode);
            dics.Add("timeStamp", timeStamp);
            dics.Add("sign", sign);
            dics.Add("goodsType", goodsType);
            dics.Add("outerID", outerID);
            dics.Add("goodsName", goodsName);
            dics.Add("page", page);
            dics.Add("pageSize", pageSize);
            return dics;
        }

        private string GetTimeStamp()
        {
            // Unix seconds in UTC, rounded to the nearest whole second.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }


        /// 将c# DateTime时间格式转换为Unix时间戳格式
        /// </summary>
        /// <param name="time"> DateTime时间格式</param>
        /// <returns>Unix时间戳格式</returns>
        private string ConvertDateTimeInt(DateTime time)
        {
            // Local-time epoch, so a local DateTime.Now converts to UTC-based Unix seconds.
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            return Convert.ToInt64((time - startTime).TotalSeconds).ToString();
        }

        /// <summary>
        /// 10位时间戳（int）转换成泛型日期 (后台格式日期)
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        private DateTime StampToDateTime(string timeStamp)
        {
            //转为本地时间
            DateTime origin = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

            //转为.net时间，需要添加7个0
            long ticks = long.Parse(timeStamp + "0000000");

            //转为TimeSpan格式
            TimeSpan timeSpan = new TimeSpan(ticks);

            //返回时间
            return origin.Add(timeSpan);
        }

        public string GetMD5(string ConvertString)
        {
            // 32 uppercase hex characters from the MD5 of the Encoding.Default bytes, matching the
            // signing in the other request classes.
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            string t2 = BitConverter.ToString(md5.ComputeHash(Encoding.Default.GetBytes(ConvertString)));
            t2 = t2.Replace("-", "");
            return t2;
        }

        /// <summary>
        /// 解密请求字符串并读取参数
        /// </summary>
        /// <param name="context">加密的请求字符串</param>
        protected void GetJObject(string context)
        {
            try
            {
                //内部通讯密钥
                Renrafen.CommonUtil.RijndaelCryptThreaSafe ric = new Renrafen.CommonUtil.RijndaelCryptThreaSafe("YOUR_RIJNDAEL_KEY", "YOUR_RIJNDAEL_IV");
                // Decrypts the context, then copies the credentials and all five query fields. A
                // missing key is read through PostDateFunc.GetStringValue, and a failure part-way
                // leaves the later fields unchanged.
                context = ric.DecryptTo(context);
                JObject jo = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(context);
                UCode = PostDateFunc.GetStringValue(jo, "uCode");
                Secret = PostDateFunc.GetStringValue(jo, "secret");
                goodsType = PostDateFunc.GetStringValue(jo, "goodsType");
                outerID = PostDateFunc.GetStringValue(jo, "outerID");
                goodsName = PostDateFunc.GetStringValue(jo, "goodsName");
                page = PostDateFunc.GetStringValue(jo, "page");
                pageSize = PostDateFunc.GetStringValue(jo, "pageSize");
            }
            catch (Exception ex)
            {
            }
        }
    }
}
