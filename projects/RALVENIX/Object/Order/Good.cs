using Newtonsoft.Json;
using System.Collections.Generic;

namespace RALVENIX.Object.Order
{
    /// <summary>
    /// A catalogue product, not to be confused with Goods, which is an order line in the same
    /// namespace. Every field is a string even where it holds a number or a flag, so parse before
    /// comparing or calculating. Prices are in fen: a market_price of "1990" is 19.90 yuan.
    /// order_limit and buy_limit use -1 for no limit and 0 for blocked, so a check such as limit
    /// &gt; 0 would treat unlimited as blocked.
    /// </summary>
    public class Good
    {
        /// <summary>
        /// 商品ID（系统分配）
        /// </summary>
        [JsonProperty("goods_id")]
        public string GoodsId { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }
        /// <summary>
        /// 商品图片地址
        /// </summary>
        [JsonProperty("thumb_url")]
        public string ThumbUrl { get; set; }

        /// <summary>
        /// 外部编码（编号）
        /// </summary>
        [JsonProperty("out_goods_sn")]
        public string OutGoodsSn { get; set; }

        /// <summary>
        /// 是否上架状态，0-下架，1-上架，3-在售
        /// </summary>
        [JsonProperty("is_onsale")]
        public string IsOnsale { get; set; }

        /// <summary>
        /// 是否多规格(SKU)，0-单规格，1-多规格
        /// </summary>
        [JsonProperty("is_more_sku")]
        public string IsMoreSku { get; set; }

        /// <summary>
        /// 商品总库存（单位：份）
        /// </summary>
        [JsonProperty("goods_quantity")]
        public string GoodsQuantity { get; set; }

        /// <summary>
        /// SKU集合
        /// </summary>
        [JsonProperty("sku_list")]
        public List<Skus> SkuList { get; set; }

        /// <summary>
        /// 商品短标题
        /// </summary>
        [JsonProperty("short_name")]
        public string ShortName { get; set; }

        /// <summary>
        /// 商品重量（单位：克）
        /// </summary>
        [JsonProperty("weight")]
        public string Weight { get; set; }

        /// <summary>
        /// 美团管理后台中定义的类目ID
        /// </summary>
        [JsonProperty("cat_id")]
        public string CatId { get; set; }

        /// <summary>
        /// 运费模板ID，配送收费关联ID
        /// </summary>
        [JsonProperty("cost_template_id")]
        public string CostTemplateId { get; set; }

        /// <summary>
        /// 商品市场价 （单位：分）
        /// </summary>
        [JsonProperty("market_price")]
        public string MarketPrice { get; set; }

        /// <summary>
        /// 出货时间要求, 单位秒, 是指离出货到用户拿到预计的时间 （不需要出货传0）
        /// </summary>
        [JsonProperty("shipment_limit_second")]
        public string ShipmentLimitSecond { get; set; }

        /// <summary>
        /// 是否支持退款，0-不支持，1-支持
        /// </summary>
        [JsonProperty("is_refundable")]
        public string IsRefundable { get; set; }

        /// <summary>
        /// 是否预售，0-否， 1-是
        /// </summary>
        [JsonProperty("is_pre_sale")]
        public string IsPreSale { get; set; }

        /// <summary>
        /// 预售发货时间
        /// </summary>
        [JsonProperty("pre_sale_time")]
        public string PreSaleTime { get; set; }

        /// <summary>
        /// 轮播图片，图片链接用“,” 分隔
        /// </summary>
        [JsonProperty("carousel_pics")]
        public string CarouselPics { get; set; }

        /// <summary>
        /// 详情图片，图片链接用“,” 分隔
        /// </summary>
        [JsonProperty("detail_pics")]
        public string DetailPics { get; set; }

        /// <summary>
        /// 购买限制：-1 不限购，0 禁止购买，1-n 最大可购买数
        /// </summary>
        [JsonProperty("order_limit")]
        public string OrderLimit { get; set; }

        /// <summary>
        ///  购物车购买限制：-1 不限购，0 禁止购买，1-n 最大可购买数
        /// </summary>
        [JsonProperty("buy_limit")]
        public string BuyLimit { get; set; }

        /// <summary>
        /// 商品标题+详细说明
        /// </summary>
        [JsonProperty("goods_desc")]
        public string GoodsDesc { get; set; }
    }


    /// <summary>
    /// One variant in Good.SkuList, read with the same JSON keys (thumb_url, out_sku_sn, is_onsale)
    /// as the product. is_onsale lists 0, 1 and 3 with no 2, so match exact values rather than
    /// ranges. sku_quantity is per variant, while goods_quantity on Good is the product total.
    /// </summary>
    public class Skus
    {
        /// <summary>
        /// SKU 的id(系统分配)
        /// </summary>
        [JsonProperty("sku_id")]
        public string SkuId { get; set; }

        /// <summary>
        /// SKU图片地址
        /// </summary>
        [JsonProperty("thumb_url")]
        public string ThumbUrl { get; set; }

        /// <summary>
        /// 外部编码（编号）
        /// </summary>
        [JsonProperty("out_sku_sn")]
        public string OutSkuSn { get; set; }

        /// <summary>
        /// 是否上架状态，0-下架，1-上架，3-在售
        /// </summary>
        [JsonProperty("is_onsale")]
        public string IsOnsale { get; set; }

        /// <summary>
        /// SKU衡量单位
        /// </summary>
        [JsonProperty("specs")]
        public string Specs { get; set; }

        /// <summary>
        /// SKU库存（单位：份）
        /// </summary>
        [JsonProperty("sku_quantity")]
        public string SkuQuantity { get; set; }
    }



}
