/*
 * Builds the signed POST parameters for the pdd.ddk.goods.search call from the search properties,
 * each sent as a string exactly as the caller set it. GetParameters takes one Unix-second
 * timestamp and builds the entries with GetBusinessParams. It sorts and concatenates them with
 * GetStr, then MD5-hashes the text wrapped in the app secret. GetRequestParams builds the same
 * fourteen search entries plus type, data_type, client_id and timestamp, and the sign is added
 * last. No access token is placed in either set, so the token argument does not reach the output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using OBLALIA.Request;
using OBLALIA.Response;

namespace OBLALIA.Request
{

    /// <summary>
    /// pdd.ddk.goods.search
    /// </summary>
    public class PddDdkGoodsSearchRequest : IPDDRequest<PddDdkGoodsSearchResponse>
    {

        #region 请求参数
        /// <summary>
        /// 商品关键词
        /// </summary>
        public string KeyWord { get; set; }


        /// <summary>
        /// 商品多多进宝频道类型 , 
        /// 1  百亿补贴 , 
        /// 3  潮牌超市 , 
        /// 4  精选爆款 , 
        /// 5  大促活动 , 
        /// 6  领劵购物 , 
        /// 7  断码清仓 , 
        /// 8  多多视频 , 
        /// 9  电器城 , 
        /// 10  9块9特卖 , 
        /// 11  周末闲逛 , 
        /// 12  万人拼团 , 
        /// 13  金融会场 , 
        /// 14  领劵中心 , 
        /// 15  好店推荐 , 
        /// 16  为你推荐 , 
        /// 17  实时热销 , 
        /// 18  今日爆款 , 
        /// 19  udc1的商品筛选
        /// </summary>
        public string OptId { get; set; }

        /// <summary>
        /// int | 必传 | 1 | 第几页，从1到100,默认1
        /// </summary>
        public string page { get; set; }

        /// <summary>
        /// int | 必传 | 10 | 每页数量，默认20，最大500
        /// </summary>
        public string pageSize { get; set; }

        /// <summary>
        /// int | 必传 | 按商品佣金比例降序，1- 2- ；  490.佣金比例降序 491 - 1.佣金比例升序；4.价格升序 5.价格降序；6 - 10.销量升序 7 - 11.销量降序；12-15.优惠券金额 or面额升序15 - 13.优惠券金额 or面额降序16.券后价升序17.券后价降序18.佣金金额升序19.佣金金额降序26.店铺描述评分前降序27.店铺描述评分前升序28店铺物流评分前降序29 - 店铺物流评分前升序;30 - 店铺服务评分前降序;31 - 店铺服务评分前升序
        /// </summary>
        public string SortType { get; set; }


        /// <summary>
        /// bool | 必传 | true | true-有优惠券的商品;false-所有商品.
        /// </summary>
        public string WithCoupon { get; set; }

        /// <summary>
        /// string | 非必传 | [{"min":20.0,"max":100.0},{"min":150.0,"max":200.0}] | 商品券后价区间，输入单位为分，左区间必须大于等于0，存在入参大对象with_coupon=true,且是pc授权的情况下可传。
        /// </summary>
        public string RangeList { get; set; }

        /// <summary>
        /// String	非必传	1015	商品频道类目ID
        /// </summary>
        public string CatId { get; set; }

        /// <summary>
        /// String | 非必传 | 1015 | 商品goodsID列表，英文逗号分开，查找指定goods_id
        /// </summary>
        public string GoodsIdList { get; set; }

        /// <summary>
        /// long | 非必传 | 1015 | 店铺ID
        /// </summary>
        public string ZsDuoId { get; set; }

        /// <summary>
        /// String | 非必传 | pop | 商家类型，pop：只返回POP商品，self：只返回自营商品，不传则都返回。
        /// </summary>
        public string MerchantType { get; set; }

        /// <summary>
        /// 推广位ID
        /// </summary>
        public string Pid { get; set; }

        /// <summary>
        /// string | 非必传 | 1015 | 多多客多多进宝subCategory标识 特殊appId必传，例如10008
        /// </summary>
        public string duo_id { get; set; }

        /// <summary>
        /// String | 非必传 | {'mall_id_list':[6212]},{"match_merchant_name":"拼多多","mall_id_list":[123,456],"cat_ids":[678,910]}} | 自定义参数 , 
        /// mall_id_list：店铺id列表；
        /// match_merchant_name：匹配mall_name；
        /// cat_ids:goods_name下的类目，如[678,910]。
        /// -若取值为mall_id_list，数据结构 {‘mall_id_list’:[6212]}
        /// -若取值为match_merchant_name或cat_ids，数据结构中可包含一个或多个条件，
        ///    例子：{"match_merchant_name":"拼多多","mall_id_list":[123,456],"cat_ids":[678,910]}
        /// </summary>
        public string CustomParameters { get; set; }




        #endregion

        #region Implementation of IPDDRequest

        /// <summary>
        /// The API name is also the value of the "type" entry, so changing it changes the signed
        /// text as well.
        /// </summary>
        public string GetApiName()
        {
            return "pdd.ddk.goods.search";
        }



        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters(string appkey, string appsecret, string token)
        {
            // DateTime.Now is local; ConvertDateTimeInt turns it into UTC seconds, so the
            // machine's time zone does not shift the timestamp.
            DateTime startTime = DateTime.Now;
            string getUrl = AppInfo.RequestNewUrl;
            string sign = "";
            string timeStamp = ConvertDateTimeInt(startTime);
            // This dictionary exists only to be signed; GetStr sorts it in place and it is not
            // returned.
            IDictionary<string, string> sPara_temp = GetBusinessParams(timeStamp, token, appkey);
            // Example: with secret s, client_id k, keyword shoe, page 1, timestamp 5 and every
            // other search field null, the hashed text is
            // "sclient_idkdata_typeJSONkeywordshoepage1timestamp5typepdd.ddk.goods.searchs".
            sign = appsecret + GetStr(sPara_temp) + appsecret;//md5(client_secret + Parameters_name +Parameters_name2==+ client_secret)
            string sign2 = GetMD5(sign);
            // The sent set must hold the same keys and values as the signed set; a field added to
            // only one builder breaks the match.
            IDictionary<string, string> sPara = GetRequestParams(timeStamp, token, appkey);
            // Adding sign after the hash keeps it out of its own input.
            sPara.Add("sign", sign2);
            return sPara;
        }

        #endregion

        /// <summary>
        /// The token argument is not added here, unlike in the after-sale and pid requests.
        /// </summary>
        private IDictionary<string, string> GetBusinessParams(string timeStamp, string token, string appkey)
        {
            IDictionary<string, string> sPara = new PDDDictionary();
            //调用类型
            sPara.Add("type", GetApiName());
            sPara.Add("data_type", "JSON");
            sPara.Add("client_id", appkey);
            //时间戳
            sPara.Add("timestamp", timeStamp);
            // The search fields go in unchecked: no defaults or range limits are applied, so page,
            // page_size and the rest are signed as set.
            sPara.Add("keyword", this.KeyWord);
            sPara.Add("opt_id", this.OptId);
            sPara.Add("page", this.page);
            sPara.Add("page_size", this.pageSize);
            sPara.Add("sort_type", this.SortType);
            // The signature uses the text verbatim, so "True" and "true" hash differently.
            sPara.Add("with_coupon", this.WithCoupon);
            // range_list and custom_parameters hold JSON text; any change in spacing or key order
            // inside it changes the signature.
            sPara.Add("range_list", this.RangeList);
            sPara.Add("cat_id", this.CatId);
            sPara.Add("goods_id_list", this.GoodsIdList);
            sPara.Add("zs_duo_id", this.ZsDuoId);
            sPara.Add("merchant_type", this.MerchantType);
            sPara.Add("pid", this.Pid);
            sPara.Add("duo_id", this.duo_id);
            sPara.Add("custom_parameters", this.CustomParameters);
            #region 系统参数

            #endregion


            return sPara;
        }

        /// <summary>
        /// Mirror of GetBusinessParams; keep the two key lists identical when adding or removing a
        /// field.
        /// </summary>
        private IDictionary<string, string> GetRequestParams(string timeStamp, string token, string appkey)
        {
            IDictionary<string, string> sPara = new PDDDictionary();
            //调用类型
            sPara.Add("type", GetApiName());
            sPara.Add("data_type", "JSON");
            sPara.Add("client_id", appkey);
            //时间戳
            sPara.Add("timestamp", timeStamp);
            sPara.Add("keyword", this.KeyWord);
            sPara.Add("opt_id", this.OptId);
            sPara.Add("page", this.page);
            sPara.Add("page_size", this.pageSize);
            sPara.Add("sort_type", this.SortType);
            sPara.Add("with_coupon", this.WithCoupon);
            sPara.Add("range_list", this.RangeList);
            sPara.Add("cat_id", this.CatId);
            sPara.Add("goods_id_list", this.GoodsIdList);
            sPara.Add("zs_duo_id", this.ZsDuoId);
            sPara.Add("merchant_type", this.MerchantType);
            sPara.Add("pid", this.Pid);
            sPara.Add("duo_id", this.duo_id);
            sPara.Add("custom_parameters", this.CustomParameters);
            #region 系统参数

            #endregion
            return sPara;
        }

        #region others
        //制作签名

        public string GetMD5(string ConvertString)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                // UTF-8 bytes are hashed, so Chinese keywords hash the same regardless of the
                // machine's default encoding.
                byte[] data = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ConvertString));
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < data.Length; i++)
                    sb.Append(data[i].ToString("x2"));
                // Uppercasing gives the same 32-character form as the BitConverter-based GetMD5 in
                // the other request classes.
                return sb.ToString().ToUpper();
            }
        }


        /// <summary>
        /// 转换为key-value对格式
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            // Sorting reorders the passed dictionary itself, since SortDictionary_Asc clears and
            // refills it.
            parameters = SortDictionary_Asc(parameters);
            var dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string key = dem.Current.Key;
                string value = dem.Current.Value;
                // Null search fields are skipped here, so optional filters left unset leave the
                // signed text unchanged.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    // There is no separator between key and value or between pairs, e.g. page_size
                    // 20 adds "page_size20".
                    query.Append(key + value);
                }
            }
            return query.ToString();
        }

        /// <summary> 
        /// 指定Key 的正排序 
        /// </summary> 
        /// <param name="dic"></param> 
        /// <returns></returns> 
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            List<KeyValuePair<string, string>> myList = new List<KeyValuePair<string, string>>(dic);
            // String.CompareTo uses the current culture; the list is copied first because the
            // dictionary is cleared before refilling.
            myList.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2) { return s1.Key.CompareTo(s2.Key); });
            dic.Clear();
            foreach (KeyValuePair<string, string> pair in myList)
            {
                dic.Add(pair.Key, pair.Value);
            }
            // Returns the same object it was given, now refilled in key order.
            return dic;
        }


        /// <summary>
        /// 获得当前时间戳
        /// 时间戳秒数
        /// </summary>
        /// <returns></returns>
        private string GetTimeStamp()
        {
            // Same value as ConvertDateTimeInt(DateTime.Now): UtcNow minus the epoch in rounded
            // whole seconds.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }

        private string ConvertDateTimeInt(System.DateTime time)
        {
            // The time is converted to UTC and measured from midnight 1970-01-01 UTC.
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Convert.ToInt64 rounds to nearest, so 89.5 and 90.4 seconds both give "90".
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalSeconds).ToString();
        }
        #endregion
    }
}
