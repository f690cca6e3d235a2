/*
 * Builds the signed request parameters for pdd.order.basic.list.get from the string filter and
 * paging properties. GetParameters and GetParamJson both turn the local time into Unix seconds and
 * sign the common and filter parameters. They sort the parameters, join each key and value, wrap
 * the result in the app secret and MD5-hash it. GetParameters puts the sign in a second, identical
 * dictionary and returns that. GetParamJson adds the sign to the signed dictionary itself and
 * returns it as one JSON string.
 */
using OBLALIA.Response.trade;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Text;

namespace OBLALIA.Request.trade
{
    /// <summary>
    /// pdd.order.basic.list.get Request
    /// </summary>
    public class pddOrderBasicListGetRequest : IPDDRequest<pddOrderBasicListGetResponse>
    {
        /// <summary>
        /// 表示截止时间的字符串到时间戳，可选
        /// </summary>
        public string end_confirm_at { get; set; }

        /// <summary>
        /// 用于筛选订单状态，可选，默认1，取值范围： 
        /// 0：不限制 
        /// 1：已发货 
        /// 14:已取消
        /// 4拼单未成功
        /// </summary>
        public string order_status { get; set; }

        /// <summary>
        /// 必选参数，第几页，从1到10000，page * page_size<=10000 必填
        /// </summary>
        public string page { get; set; }

        /// <summary>
        /// 必须参数 分页查询每页的结果数限制，取值范围：10-50。必填
        /// </summary>
        public string page_size { get; set; }

        /// <summary>
        /// 可选
        /// 用于筛选售后订单，默认为0
        /// 0：不限制 
        /// 1：已发起售后，无论是否结束
        /// 2：未发起售后
        /// </summary>

        public string refund_status { get; set; }

        /// <summary>
        /// 表示起始时间的字符串到时间戳秒，可选
        /// 必选参数，查询发货后的订单，按照发货时间升序排列，查询条件如：2016-03-0100:00:00。 
        /// 必选参数，查询发货前的订单，按照创建时间正序排序，查询条件：2016-02-3023:59:59。
        /// </summary>
        public string start_confirm_at { get; set; }

        /// <summary>
        /// 用于筛选自定义类型订单，可选，默认0
        /// 取值范围：
        /// 0 :筛选出所有订单
        /// 1 :只取自研模式(pop)订单
        /// 2 :自研现货(spop),返回ps为【自研商家现货模式】
        /// 3 :海外购(pop_post),返回ps为【自研商家代购模式】
        /// 4 :保税(zy_bbc),返回ps为【一般贸易订单】
        /// 5 :直邮(zy_sea),返回ps为【一般贸易订单】 
        /// 6 :海外直邮(zy_self),返回ps为【一般贸易订单】
        /// 7 :普通订单(自研)(spop_virtual), 返回ps为"老自研商家订单"
        /// 8:闪购(pop_group_purchase)
        /// 9:精选(pop_optimize)
        /// 11:海外直邮关务版(zy_self_gv)
        /// 12:商家管销（sp_center_delivery_node）
        /// 101:平台货源普通订单(jd_pop_platform),返回ps为【平台代发订单】
        /// 102:平台货源极速订单(jd_pop_platform_now),返回ps为【平台代发订单】
        /// 105:平台货源T+1订单(jd_pop_platform_t1),返回ps为【平台代发订单】
        /// 106：平台货源有券订单(jd_pop_platform_product_coupon),返回ps为【平台代发订单】
        /// 107：平台货源DDJ订单(jd_pop_platform_store),返回ps为【平台代发订单】
        /// </summary>
        public string trade_type { get; set; }

        /// <summary>
        /// 是否使用有较多下一页标志
        /// 1：使用, 默认不传参为不使用，这个模式下total_count = -1，false表示不再有下一页。
        /// </summary>
        public string use_has_next { get; set; }

        public string GetApiName()
        {
            return "pdd.order.basic.list.get";
        }

        public string GetMethod()
        {
            return "POST";
        }
       public  IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            DateTime systime = DateTime.Now;
            string url = AppInfo.RequestNewUrl;
            string sign = "";
            //计算业务参数
            string timestamp = ConvertDateTimeInt(systime);
            // Reordered in place by GetStr; here it is only the signing input.
            IDictionary<string, string> jbusinessParams = GetBusinessParams(timestamp, token, appkey);
            // E.g. secret S with page=1 and page_size=10 as the only entries hashes
            // "Spage1page_size10S".
            sign = appsecret + GetStr(jbusinessParams) + appsecret;
            string sign2 = GetMD5(sign);
            // Same entries as the signed set; any filter added to one builder must be added to the
            // other.
            IDictionary<string, string> aparameters1 = GetRequestParams(timestamp, token, appkey);
            // Added after hashing, so the sign is not among the hashed pairs.
            aparameters1.Add("sign", sign2);
            return aparameters1;
        }

        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token,string appkey)
        {
            // All filters are strings, so any left null are dropped from the signed string by
            // GetStr.
            IDictionary<string, string> parameters1 = new PDDDictionary
            {
                { "access_token",token},
                { "type", GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey },
				{ "timestamp", timeStamp },
                { "end_confirm_at", end_confirm_at},
                { "order_status", order_status},
                { "page", page},
                { "page_size", page_size},
                { "refund_status", refund_status},
                { "start_confirm_at", start_confirm_at},
                { "trade_type", trade_type },
                { "use_has_next", use_has_next }
            };
            return parameters1;
        }

        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            // Must stay identical to GetBusinessParams, since that copy is the one signed.
            IDictionary<string, string> parameters1 = new PDDDictionary
            {
                { "access_token",token},
                { "type", GetApiName()},
                { "data_type", "JSON"},
                { "client_id", appkey },
				{ "timestamp", timeStamp },
                { "end_confirm_at", end_confirm_at},
                { "order_status", order_status},
                { "page", page},
                { "page_size", page_size},
                { "refund_status", refund_status},
                { "start_confirm_at", start_confirm_at},
                { "trade_type", trade_type },
                { "use_has_next", use_has_next }
            };
            return parameters1;
        }
        /// <summary>
        /// Returns the same signed parameters as one JSON string instead of a dictionary. The sign
        /// is added to the dictionary that GetStr already reordered, so the JSON lists the
        /// parameters in key order with "sign" added after them.
        /// </summary>
        public string GetParamJson(string appkey, string appsecret, string token)
        {
            DateTime systime = DateTime.Now;
            string timestamp = ConvertDateTimeInt(systime);
            IDictionary<string, string> jbusinessParams = GetBusinessParams(timestamp, token, appkey);
            string sign = appsecret + GetStr(jbusinessParams) + appsecret;
            string sign2 = GetMD5(sign);
            // Keeps the sign in uppercase hex, the form GetMD5 already produces.
            sign2 = sign2.ToUpper();
            // Added after the hash is taken, so the sign is not part of its own input.
            jbusinessParams.Add("sign", sign2);
            string jsonstr = "";
            // Indented output is flattened by removing the CRLF breaks; the indentation spaces
            // between entries stay in the string.
            jsonstr = Newtonsoft.Json.JsonConvert.SerializeObject(jbusinessParams, Formatting.Indented).Replace("\r\n", "");
            return jsonstr;
        }


        public string GetMD5(string ConvertString)
        {
            // UTF-8 bytes are hashed, so non-ASCII values hash the same on every host.
            var md5 = new MD5CryptoServiceProvider();
            //32位加密
            string str_md5_out = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString)));
            // With the dashes from BitConverter.ToString removed, the 16 hash bytes become 32
            // uppercase hex characters.
            str_md5_out = str_md5_out.Replace("-", "");
            return str_md5_out;
        }
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            // The dictionary passed in is cleared and refilled in key order, so GetParamJson's
            // dictionary is sorted afterwards.
            parameters = SortDictionary_Asc(parameters);
            foreach (var item in parameters)
            {
                string key = item.Key;
                string value = item.Value;
                // Null or empty keys and values add nothing, e.g. an unset trade_type leaves no
                // "trade_type" in the signed string.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    // Key and value are joined without a separator, so "page" and "2" become
                    // "page2".
                    query.Append(key + value);
                }
            }
            return query.ToString();
        }
        /// <summary>
        /// Sorts by copying entries to a list, sorting by key, then clearing and refilling the same
        /// instance, which is also returned.
        /// </summary>
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            List<KeyValuePair<string, string>> listdic = new List<KeyValuePair<string, string>>(dic);
            listdic.Sort((KeyValuePair<string, string> s1, KeyValuePair<string, string> s2) =>
            {
                // Uses culture-aware comparison rather than ordinal.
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
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // Subtraction ignores Kind, so the Unspecified epoch still yields Unix seconds.
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }
        private string ConvertDateTimeInt(System.DateTime time)
        {
            // The time is converted to UTC and measured from the UTC epoch, giving Unix seconds.
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Fractional seconds round to the nearest whole second, ties to even.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
    }
}
