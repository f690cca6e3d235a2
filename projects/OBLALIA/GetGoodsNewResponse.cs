using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA
{
    #region 商品获取

    /// <summary>
    /// 商品获取
    /// </summary>
    public class GetGoodsNewResponse : BaseResponse
    {
        /// <summary>
        /// Mapped from goods_list_get_response. It stays null on an absent key or a failed parse.
        /// </summary>
        private GoodsGetResponse response;
        [JsonProperty("goods_list_get_response")]
        public GoodsGetResponse Response
        {
            get { return response; }
            set { response = value; }
        }

        /// <summary>
        /// 返回json
        /// </summary>
        private string body;

        /// <summary>
        /// 返回json
        /// </summary>
        public string Body
        {
            // Raw reply text, set even when deserialization fails.
            get { return body; }
            set { body = value; }
        }
    }
    #endregion

    #region 商品状态批量接口

    /// <summary>
    /// 商品状态批量接口
    /// </summary>
    public class GoodsGetResponse
    {
        /// <summary>
        /// 商品列表
        /// </summary>
        private List<Goods_List> goodsList;

        /// <summary>
        /// 商品列表
        /// </summary>
        [JsonProperty("goods_list")]
        public List<Goods_List> Goods_List
        {
            // Holds one page only. Use TotalCount with page and page_size to know whether more
            // remain.
            get { return goodsList; }
            set { goodsList = value; }
        }

        /// <summary>
        /// 总共数据行数
        /// </summary>
        private string totalCount;

        /// <summary>
        /// 总共数据行数
        /// </summary>
        [JsonProperty("total_count")]
        public string TotalCount
        {
            // A string, so it must be parsed before paging arithmetic.
            get { return totalCount; }
            set { totalCount = value; }
        }
    }

    /// <summary>
    /// 商品状态信息
    /// </summary>
    public class Goods_List
    {
        /// <summary>
        /// 商品编码
        /// </summary>
        private string outerID;

        /// <summary>
        /// 商品编码
        /// </summary>
        [JsonProperty("outer_id")]
        public string OuterID
        {
            // Merchant-side item code, distinct from the platform goods_id.
            get { return outerID; }
            set { outerID = value; }
        }

        /// <summary>
        /// 商品ID
        /// </summary>
        private string goodsID;

        /// <summary>
        /// 商品ID
        /// </summary>
        [JsonProperty("goods_id")]
        public string GoodsID
        {
            get { return goodsID; }
            set { goodsID = value; }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        private string goodsName;

        /// <summary>
        /// 商品名称
        /// </summary>
        [JsonProperty("goods_name")]
        public string GoodsName
        {
            get { return goodsName; }
            set { goodsName = value; }
        }

        /// <summary>
        /// 商品详情 URL
        /// </summary>
        private string goodsLink;

        /// <summary>
        /// 商品详情 URL
        /// </summary>
        [JsonProperty("goods_link")]
        public string GoodsLink
        {
            get { return goodsLink; }
            set { goodsLink = value; }
        }

        /// <summary>
        /// 商品图片 URL
        /// </summary>
        private string thumbUrl;

        /// <summary>
        /// 商品图片 URL
        /// </summary>
        [JsonProperty("thumb_url")]
        public string ThumbUrl
        {
            get { return thumbUrl; }
            set { thumbUrl = value; }
        }

        /// <summary>
        /// 商品价格 单 位为分
        /// </summary>
        private string normalPrice;

        /// <summary>
        /// 商品价格 单 位为分
        /// </summary>
        [JsonProperty("normal_price")]
        public string NormalPrice
        {
            // Prices are in fen as strings. For example, "1990" means 19.90 yuan.
            get { return normalPrice; }
            set { normalPrice = value; }
        }

        /// <summary>
        /// 商品拼团价格 单 位为分
        /// </summary>
        private string groupPrice;

        /// <summary>
        /// 商品拼团价格 单 位为分
        /// </summary>
        [JsonProperty("group_price")]
        public string GroupPrice
        {
            // In fen, like the other prices.
            get { return groupPrice; }
            set { groupPrice = value; }
        }

        /// <summary>
        /// 商品单买价格 单 位为分
        /// </summary>
        private string singlePrice;

        /// <summary>
        /// 商品单买价格 单 位为分
        /// </summary>
        [JsonProperty("single_price")]
        public string SinglePrice
        {
            // In fen.
            get { return singlePrice; }
            set { singlePrice = value; }
        }

        /// <summary>
        /// 成团价格 单 位为分
        /// </summary>
        private string twoPrice;

        /// <summary>
        /// 成团价格 单 位为分
        /// </summary>
        [JsonProperty("two_price")]
        public string TwoPrice
        {
            // In fen.
            get { return twoPrice; }
            set { twoPrice = value; }
        }

        /// <summary>
        /// 商品团购价格 单 位为分
        /// </summary>
        private string tuangouPrice;

        /// <summary>
        /// 商品团购价格 单 位为分
        /// </summary>
        [JsonProperty("tuangou_price")]
        public string TuangouPrice
        {
            // In fen.
            get { return tuangouPrice; }
            set { tuangouPrice = value; }
        }

        /// <summary>
        /// 商品大团拼团价 单 位为分
        /// </summary>
        private string tuangouPrice2;

        /// <summary>
        /// 商品大团拼团价 单 位为分
        /// </summary>
        [JsonProperty("tuangou_price2")]
        public string TuangouPrice2
        {
            // In fen.
            get { return tuangouPrice2; }
            set { tuangouPrice2 = value; }
        }

        /// <summary>
        /// 商品销量
        /// </summary>
        private string buyQuantity;

        /// <summary>
        /// 商品销量
        /// </summary>
        [JsonProperty("buy_quantity")]
        public string BuyQuantity
        {
            get { return buyQuantity; }
            set { buyQuantity = value; }
        }

        /// <summary>
        /// 商品交易评价是否开始
        /// </summary>
        private string feedbackStatus;

        /// <summary>
        /// 商品交易评价是否开始
        /// </summary>
        [JsonProperty("feedback_status")]
        public string FeedbackStatus
        {
            get { return feedbackStatus; }
            set { feedbackStatus = value; }
        }

        /// <summary>
        /// 商品描述评分 保留 4 位小数
        /// </summary>
        private string goodsDescRating;

        /// <summary>
        /// 商品描述评分 保留 4 位小数
        /// </summary>
        [JsonProperty("goods_desc_rating_avg")]
        public string GoodsDescRating
        {
            // Ratings keep four decimals as text, e.g. "4.8123". Parse them with an invariant
            // culture if needed.
            get { return goodsDescRating; }
            set { goodsDescRating = value; }
        }

        /// <summary>
        /// 卖家服务评分 保留 4 位小数
        /// </summary>  
        private string servDescRating;

        /// <summary>
        /// 卖家服务评分 保留 4 位小数
        /// </summary>  
        [JsonProperty("serv_desc_rating_avg")]
        public string ServDescRating
        {
            get { return servDescRating; }
            set { servDescRating = value; }
        }

        /// <summary>
        /// 物流时效符合程度 保留 4 位小数
        /// </summary>
        private string logistDescRating;

        /// <summary>
        /// 物流时效符合程度 保留 4 位小数
        /// </summary>
        [JsonProperty("logist_desc_rating_avg")]
        public string LogistDescRating
        {
            get { return logistDescRating; }
            set { logistDescRating = value; }
        }

        /// <summary>
        /// 商品评价数
        /// </summary>
        private string commentCount;

        /// <summary>
        /// 商品评价数
        /// </summary>
        [JsonProperty("comment_count")]
        public string CommentCount
        {
            get { return commentCount; }
            set { commentCount = value; }
        }

        /// <summary>
        /// 商品超过评价数
        /// </summary>
        private string commentPercentage;

        /// <summary>
        /// 商品超过评价数
        /// </summary>
        [JsonProperty("comment_percentage")]
        public string CommentPercentage
        {
            get { return commentPercentage; }
            set { commentPercentage = value; }
        }

        /// <summary>
        /// 商品得分趋势
        /// </summary>
        private string goodsScoreTrend;

        /// <summary>
        /// 商品得分趋势
        /// </summary>
        [JsonProperty("goods_score_trend")]
        public string GoodsScoreTrend
        {
            get { return goodsScoreTrend; }
            set { goodsScoreTrend = value; }
        }

        /// <summary>
        /// 参团人数
        /// </summary>
        private string groupTotal;

        /// <summary>
        /// 参团人数
        /// </summary>
        [JsonProperty("group_total")]
        public string GroupTotal
        {
            get { return groupTotal; }
            set { groupTotal = value; }
        }

        /// <summary>
        /// 抢拼团人数
        /// </summary>
        private string groupTotal2;
        /// <summary>
        /// 抢拼团人数
        /// </summary>
        [JsonProperty("group_total2")]
        public string GroupTotal2
        {
            get { return groupTotal2; }
            set { groupTotal2 = value; }
        }

        /// <summary>
        /// 库存量
        /// </summary>
        private string hasStock;

        /// <summary>
        /// 库存量
        /// </summary>
        [JsonProperty("has_stock")]
        public string HasStock
        {
            // Stock level as a string. It is not a boolean despite the name.
            get { return hasStock; }
            set { hasStock = value; }
        }

        /// <summary>
        /// 是否在架
        /// </summary>
        private string isOnsale;

        /// <summary>
        /// 是否在架
        /// </summary>
        [JsonProperty("is_onsale")]
        public string IsOnsale
        {
            // Same key as the request filter is_onsale.
            get { return isOnsale; }
            set { isOnsale = value; }
        }

        /// <summary>
        /// 是否创建迷你团购（ 1 支 持 0 不支持）
        /// </summary>
        private string is_create_discount_group;

        /// <summary>
        /// 是否创建迷你团购（ 1 支 持 0 不支持）
        /// </summary>
        [JsonProperty("is_create_discount_group")]
        public string IsMinGroup
        {
            // The property name differs from the JSON key is_create_discount_group. Serialization
            // follows the attribute.
            get { return is_create_discount_group; }
            set { is_create_discount_group = value; }
        }

        /// <summary>
        /// 是否创建抽奖团
        /// </summary>
        private string is_create_glt;

        /// <summary>
        /// 是否创建抽奖团
        /// </summary>
        [JsonProperty("is_create_glt")]
        public string IsCreateGlt
        {
            get { return is_create_glt; }
            set { is_create_glt = value; }
        }

        /// <summary>
        /// 抽奖团最大人数
        /// </summary>
        private string max_glt_count;

        /// <summary>
        /// 抽奖团最大人数
        /// </summary>
        [JsonProperty("max_glt_count")]
        public string MaxGltCount
        {
            get { return max_glt_count; }
            set { max_glt_count = value; }
        }

        /// <summary>
        /// 开团一种抽奖团，几等奖的数量有限
        /// </summary>
        private string glt_prize_limit;

        /// <summary>
        /// 开团一种抽奖团，几等奖的数量有限
        /// </summary>
        [JsonProperty("glt_prize_limit")]
        public string GltPrizeLimit
        {
            get { return glt_prize_limit; }
            set { glt_prize_limit = value; }
        }

        /// <summary>
        /// 仅展示纯欧商品（ 1 为 团购;2 二人团;3 单买;4 拼团;5 预售）
        /// </summary>
        private string onlyShowEuGoods;

        /// <summary>
        /// 仅展示纯欧商品（ 1 为 团购;2 二人团;3 单买;4 拼团;5 预售）
        /// </summary>
        [JsonProperty("only_show_eu_goods")]
        public string OnlyShowEuGoods
        {
            // Per the note, codes 1 to 5 select the listing kinds. They arrive as text.
            get { return onlyShowEuGoods; }
            set { onlyShowEuGoods = value; }
        }

        /// <summary>
        /// 商品销量列表
        /// </summary>
        private string saleItemsCount;

        /// <summary>
        /// 商品销量列表
        /// </summary>
        [JsonProperty("sale_items_count")]
        public string SaleItemsCount
        {
            get { return saleItemsCount; }
            set { saleItemsCount = value; }
        }
    }
    #endregion
}
