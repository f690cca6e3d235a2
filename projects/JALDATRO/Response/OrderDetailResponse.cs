/*
 * Declares the nested objects Newtonsoft.Json builds from an order-detail reply, each property
 * bound to the key in its JsonProperty attribute, so renaming a C# property keeps the binding
 * while editing a key string breaks it. SkuOrderList nests an OrderAddr made of Addr levels, Spec
 * items, a PromotionDetail split into DiscountDetail groups of coupon and campaign entries, tag
 * objects and an AfterSaleInfo. OrderLogisticsInfo nests ProductInfo and SkuSpecs, and
 * DCarShopBizData nests CouponRight. A key missing from the reply leaves its property at its
 * default: null for strings, lists and objects, and zero or false for numbers and bools.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    #region OrderAddr
    
    /// <summary>
    /// Four administrative levels share the Addr shape; detail and encrypt_detail are plain strings
    /// rather than Addr objects.
    /// </summary>
    public class OrderAddr
    {
        /// <summary>
        /// Each level is an object, so reading province.name throws NullReferenceException when the
        /// province key was absent.
        /// </summary>
        [JsonProperty(PropertyName = "province")]
        public Addr province { get; set; }

        [JsonProperty(PropertyName = "city")]
        public Addr city { get; set; }

        [JsonProperty(PropertyName = "town")]
        public Addr town { get; set; }

        [JsonProperty(PropertyName = "street")]
        public Addr street { get; set; }

        /// <summary>
        /// Null when the key is missing; the Addr levels above are not joined into this string by
        /// any code here.
        /// </summary>
        [JsonProperty(PropertyName = "detail")]
        public string detail { get; set; }

        [JsonProperty(PropertyName = "encrypt_detail")]
        public string encrypt_detail { get; set; }
    }
    #endregion


    #region Addr
    /// <summary>
    /// The name and id pair used for every level of OrderAddr.
    /// </summary>
    public class Addr
    {
        [JsonProperty(PropertyName = "name")]
        public string name { get; set; }

        /// <summary>
        /// Typed as string, so compare ids as text, not as numbers.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string id { get; set; }
    }
    #endregion


    #region OrderLogisticsInfo
    /// <summary>
    /// Groups a tracking_no and company details with the ProductInfo entries listed for that
    /// record.
    /// </summary>
    public class OrderLogisticsInfo
    {
        [JsonProperty(PropertyName = "tracking_no")]
        public string tracking_no { get; set; }

        [JsonProperty(PropertyName = "company")]
        public string company { get; set; }

        /// <summary>
        /// The only numeric field here; it is 0 when ship_time is missing, which reads the same as
        /// a real zero.
        /// </summary>
        [JsonProperty(PropertyName = "ship_time")]
        public long ship_time { get; set; }

        [JsonProperty(PropertyName = "delivery_id")]
        public string delivery_id { get; set; }

        [JsonProperty(PropertyName = "company_name")]
        public string company_name { get; set; }

        /// <summary>
        /// Null, not empty, when product_info is absent, so guard before iterating.
        /// </summary>
        [JsonProperty(PropertyName = "product_info")]
        public List<ProductInfo> product_info { get; set; }
    }
    #endregion


    #region ProductInfo
    /// <summary>
    /// Mixes string and long identifiers: outer_sku_id and sku_order_id are strings, while sku_id
    /// and product_id are longs.
    /// </summary>
    public class ProductInfo
    {
        [JsonProperty(PropertyName = "product_name")]
        public string product_name { get; set; }

        /// <summary>
        /// Price and product_count are separate fields with no total here; 2 units at price 1500
        /// give 3000 in the same unit as price, computed by the caller.
        /// </summary>
        [JsonProperty(PropertyName = "price")]
        public long price { get; set; }

        /// <summary>
        /// Bound to outer_sku_id, while SkuOrderList binds out_sku_id, so the two keys differ even
        /// though both are strings.
        /// </summary>
        [JsonProperty(PropertyName = "outer_sku_id")]
        public string outer_sku_id { get; set; }

        [JsonProperty(PropertyName = "sku_id")]
        public long sku_id { get; set; }

        /// <summary>
        /// SkuSpecs entries, the same name and value shape as Spec but a separate type.
        /// </summary>
        [JsonProperty(PropertyName = "sku_specs")]
        public List<SkuSpecs> sku_specs { get; set; }

        [JsonProperty(PropertyName = "product_count")]
        public long product_count { get; set; }

        [JsonProperty(PropertyName = "product_id")]
        public long product_id { get; set; }

        /// <summary>
        ///  原始ak订单号
        /// </summary>
        [JsonProperty(PropertyName = "sku_order_id")]
        public string sku_order_id { get; set; }
    }
    #endregion


    #region SkuSpecs
   
    /// <summary>
    /// Because it is a distinct class from Spec, a List&lt;SkuSpecs&gt; cannot stand in for a
    /// List&lt;Spec&gt; without converting each item.
    /// </summary>
    public class SkuSpecs
    {
        [JsonProperty(PropertyName = "name")]
        public string name { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string value { get; set; }
    }
    #endregion


    #region PromotionDetail
    /// <summary>
    /// Splits discounts into three DiscountDetail groups keyed shop, platform and kol; each group
    /// is null when its key is absent.
    /// </summary>
    public class PromotionDetail
    {
        /// <summary>
        /// Guard each group before reading amounts, for example
        /// promotion_detail.shop_discount_detail?.total_amount.
        /// </summary>
        [JsonProperty(PropertyName = "shop_discount_detail")]
        public DiscountDetail shop_discount_detail { get; set; }

        [JsonProperty(PropertyName = "platform_discount_detail")]
        public DiscountDetail platform_discount_detail { get; set; }

        [JsonProperty(PropertyName = "kol_discount_detail")]
        public DiscountDetail kol_discount_detail { get; set; }
    }
    #endregion


    #region DiscountDetail
    /// <summary>
    /// Pairs three long totals with two entry lists: coupon_info holds OrderCouponInfo and
    /// full_discount_info holds OrderCampaignInfo.
    /// </summary>
    public class DiscountDetail
    {
        [JsonProperty(PropertyName = "total_amount")]
        public long total_amount { get; set; }

        [JsonProperty(PropertyName = "coupon_amount")]
        public long coupon_amount { get; set; }

        [JsonProperty(PropertyName = "full_discount_amount")]
        public long full_discount_amount { get; set; }

        /// <summary>
        /// Null when the key is missing, while the long totals above fall back to 0.
        /// </summary>
        [JsonProperty(PropertyName = "coupon_info")]
        public List<OrderCouponInfo> coupon_info { get; set; }

        /// <summary>
        /// Uses the same OrderCampaignInfo type as SkuOrderList.campaign_info, so both lists can
        /// share handling code.
        /// </summary>
        [JsonProperty(PropertyName = "full_discount_info")]
        public List<OrderCampaignInfo> full_discount_info { get; set; }

    }
    #endregion


    #region OrderCouponInfo
    /// <summary>
    /// A coupon entry inside DiscountDetail.coupon_info.
    /// </summary>
    public class OrderCouponInfo
    {
        [JsonProperty(PropertyName = "coupon_id")]
        public long coupon_id { get; set; }

        [JsonProperty(PropertyName = "coupon_type")]
        public long coupon_type { get; set; }

        /// <summary>
        /// A string, unlike coupon_id and coupon_type, which are longs.
        /// </summary>
        [JsonProperty(PropertyName = "coupon_meta_id")]
        public string coupon_meta_id { get; set; }

        [JsonProperty(PropertyName = "coupon_amount")]
        public long coupon_amount { get; set; }

        [JsonProperty(PropertyName = "coupon_name")]
        public string coupon_name { get; set; }

    }
    #endregion


    #region OrderCampaignInfo
    
    /// <summary>
    /// A campaign entry used by both DiscountDetail.full_discount_info and
    /// SkuOrderList.campaign_info.
    /// </summary>
    public class OrderCampaignInfo
    {
        [JsonProperty(PropertyName = "campaign_id")]
        public long campaign_id { get; set; }

        [JsonProperty(PropertyName = "campaign_type")]
        public long campaign_type { get; set; }

        /// <summary>
        /// A nested object giving platform_cost and shop_cost; null when share_discount_cost is
        /// absent.
        /// </summary>
        [JsonProperty(PropertyName = "share_discount_cost")]
        public ShareDiscountCost share_discount_cost { get; set; }

        [JsonProperty(PropertyName = "campaign_name")]
        public string campaign_name { get; set; }

        /// <summary>
        /// A long independent of share_discount_cost; no code here links the two.
        /// </summary>
        [JsonProperty(PropertyName = "campaign_amount")]
        public long campaign_amount { get; set; }

        /// <summary>
        ///  满减子类型，0为满件。1为满元。当类型为满减活动时有效
        /// </summary>
        [JsonProperty(PropertyName = "campaign_sub_type")]
        public long campaign_sub_type { get; set; }

    }
    #endregion


    #region ShareDiscountCost
    /// <summary>
    /// Both fields are longs that default to 0 when their keys are missing, which is
    /// indistinguishable here from a real zero cost.
    /// </summary>
    public class ShareDiscountCost
    {
        [JsonProperty(PropertyName = "platform_cost")]
        public long platform_cost { get; set; }

        [JsonProperty(PropertyName = "shop_cost")]
        public long shop_cost { get; set; }
    }
    #endregion


    #region SkuOrderList
    /// <summary>
    /// The widest object here, covering identifiers, status codes, times, amounts, buyer contact
    /// and address, product, stock and promotion data for a single order_id. Its numeric properties
    /// are long or bool, so a JSON null in any of them makes Newtonsoft.Json throw instead of
    /// leaving 0, while a missing key does leave 0.
    /// </summary>
    public class SkuOrderList
    {
        /// <summary>
        /// A string, so order ids are kept as text even when they contain only digits.
        /// </summary>
        [JsonProperty(PropertyName = "order_id")]
        public string order_id { get; set; }

        /// <summary>
        /// 拆单前父订单号
        /// </summary>
        [JsonProperty(PropertyName = "parent_order_id")]
        public string parent_order_id { get; set; }

        /// <summary>
        /// A long code with no _desc partner, unlike most status codes below.
        /// </summary>
        [JsonProperty(PropertyName = "order_level")]
        public long order_level { get; set; }

        /// <summary>
        /// 子订单业务线
        /// </summary>
        [JsonProperty(PropertyName = "biz")]
        public long biz { get; set; }

        /// <summary>
        /// 子订单业务线描述
        /// </summary>
        [JsonProperty(PropertyName = "biz_desc")]
        public string biz_desc { get; set; }

        /// <summary>
        /// Codes come in pairs, a long plus a _desc string bound to separate keys; the two are read
        /// independently, so switching on the long does not depend on the text.
        /// </summary>
        [JsonProperty(PropertyName = "order_type")]
        public long order_type { get; set; }

        [JsonProperty(PropertyName = "order_type_desc")]
        public string order_type_desc { get; set; }

        /// <summary>
        /// trade_type follows the same code plus _desc pattern.
        /// </summary>
        [JsonProperty(PropertyName = "trade_type")]
        public long trade_type { get; set; }

        [JsonProperty(PropertyName = "trade_type_desc")]
        public string trade_type_desc { get; set; }

        /// <summary>
        /// order_status and main_status are two distinct codes, each with its own description.
        /// </summary>
        [JsonProperty(PropertyName = "order_status")]
        public long order_status { get; set; }

        [JsonProperty(PropertyName = "order_status_desc")]
        public string order_status_desc { get; set; }

        /// <summary>
        /// Read separately from order_status; nothing here derives one from the other.
        /// </summary>
        [JsonProperty(PropertyName = "main_status")]
        public long main_status { get; set; }

        [JsonProperty(PropertyName = "main_status_desc")]
        public string main_status_desc { get; set; }

        /// <summary>
        /// Time values are longs in whatever unit the reply sends; a missing key yields 0.
        /// </summary>
        [JsonProperty(PropertyName = "pay_time")]
        public long pay_time { get; set; }

        /// <summary>
        /// Same long type and missing-key default as pay_time.
        /// </summary>
        [JsonProperty(PropertyName = "order_expire_time")]
        public long order_expire_time { get; set; }

        /// <summary>
        /// Same long type and missing-key default as pay_time.
        /// </summary>
        [JsonProperty(PropertyName = "finish_time")]
        public long finish_time { get; set; }

        /// <summary>
        /// Same long type and missing-key default as pay_time.
        /// </summary>
        [JsonProperty(PropertyName = "create_time")]
        public long create_time { get; set; }

        /// <summary>
        /// Same long type and missing-key default as pay_time.
        /// </summary>
        [JsonProperty(PropertyName = "update_time")]
        public long update_time { get; set; }

        /// <summary>
        /// Null when the key is missing.
        /// </summary>
        [JsonProperty(PropertyName = "cancel_reason")]
        public string cancel_reason { get; set; }

        /// <summary>
        /// b_type and sub_b_type each come with their own _desc string.
        /// </summary>
        [JsonProperty(PropertyName = "b_type")]
        public long b_type { get; set; }

        [JsonProperty(PropertyName = "b_type_desc")]
        public string b_type_desc { get; set; }

        /// <summary>
        /// Read independently of b_type; no relation between them is enforced here.
        /// </summary>
        [JsonProperty(PropertyName = "sub_b_type")]
        public long sub_b_type { get; set; }

        [JsonProperty(PropertyName = "sub_b_type_desc")]
        public string sub_b_type_desc { get; set; }

        /// <summary>
        /// A long code described by send_pay_desc just below.
        /// </summary>
        [JsonProperty(PropertyName = "send_pay")]
        public long send_pay { get; set; }

        /// <summary>
        /// 邮费承担方描述
        /// </summary>
        [JsonProperty(PropertyName = "send_pay_desc")]
        public string send_pay_desc { get; set; }

        /// <summary>
        /// 作者id
        /// </summary>
        [JsonProperty(PropertyName = "author_id")]
        public long author_id { get; set; }

        /// <summary>
        /// 作者昵称
        /// </summary>
        [JsonProperty(PropertyName = "author_name")]
        public string author_name { get; set; }

        /// <summary>
        /// 主题类型
        /// </summary>
        [JsonProperty(PropertyName = "theme_type")]
        public string theme_type { get; set; }

        /// <summary>
        /// 主题类型描述
        /// </summary>
        [JsonProperty(PropertyName = "theme_type_desc")]
        public string theme_type_desc { get; set; }

        /// <summary>
        ///  app_id 1128为抖音
        /// </summary>
        [JsonProperty(PropertyName = "app_id")]
        public long app_id { get; set; }

        /// <summary>
        /// A long; 0 when room_id is absent.
        /// </summary>
        [JsonProperty(PropertyName = "room_id")]
        public long room_id { get; set; }

        /// <summary>
        /// 落地页封面id
        /// </summary>
        [JsonProperty(PropertyName = "content_id")]
        public string content_id { get; set; }

        /// <summary>
        ///  视频id
        /// </summary>
        [JsonProperty(PropertyName = "video_id")]
        public string video_id { get; set; }

        /// <summary>
        ///  视频封面原始id
        /// </summary>
        [JsonProperty(PropertyName = "origin_id")]
        public string origin_id { get; set; }

        /// <summary>
        /// A single long, separate from the first_cid to fourth_cid fields further down.
        /// </summary>
        [JsonProperty(PropertyName = "cid")]
        public long cid { get; set; }

        /// <summary>
        /// c_biz has its own c_biz_desc, separate from biz and biz_desc above.
        /// </summary>
        [JsonProperty(PropertyName = "c_biz")]
        public long c_biz { get; set; }

        [JsonProperty(PropertyName = "c_biz_desc")]
        public string c_biz_desc { get; set; }

        /// <summary>
        /// A long; 0 when page_id is absent.
        /// </summary>
        [JsonProperty(PropertyName = "page_id")]
        public long page_id { get; set; }

        /// <summary>
        /// A long code with no _desc partner.
        /// </summary>
        [JsonProperty(PropertyName = "pay_type")]
        public long pay_type { get; set; }

        /// <summary>
        /// 三方支付单号，非douyinpay的支付单号
        /// </summary>
        [JsonProperty(PropertyName = "channel_payment_no")]
        public string channel_payment_no { get; set; }

        /// <summary>
        /// Amounts are longs in the unit the reply uses; none is computed from another here.
        /// </summary>
        [JsonProperty(PropertyName = "order_amount")]
        public long order_amount { get; set; }

        /// <summary>
        /// Read as sent and not checked against order_amount.
        /// </summary>
        [JsonProperty(PropertyName = "pay_amount")]
        public long pay_amount { get; set; }

        /// <summary>
        ///  邮费保价金额
        /// </summary>
        [JsonProperty(PropertyName = "post_insurance_amount")]
        public long post_insurance_amount { get; set; }

        /// <summary>
        /// A long that defaults to 0 when absent.
        /// </summary>
        [JsonProperty(PropertyName = "modify_amount")]
        public long modify_amount { get; set; }

        /// <summary>
        ///  修改的邮费金额
        /// </summary>
        [JsonProperty(PropertyName = "modify_post_amount")]
        public long modify_post_amount { get; set; }

        /// <summary>
        /// Total promotion value; its shop and platform parts below are separate keys and are not
        /// summed here.
        /// </summary>
        [JsonProperty(PropertyName = "promotion_amount")]
        public long promotion_amount { get; set; }

        /// <summary>
        ///  商家优惠承担
        /// </summary>
        [JsonProperty(PropertyName = "promotion_shop_amount")]
        public long promotion_shop_amount { get; set; }

        /// <summary>
        ///  平台优惠承担
        /// </summary>
        [JsonProperty(PropertyName = "promotion_platform_amount")]
        public long promotion_platform_amount { get; set; }


        /// <summary>
        ///  商家优惠金额
        /// </summary>
        [JsonProperty(PropertyName = "shop_cost_amount")]
        public long shop_cost_amount { get; set; }

        /// <summary>
        ///  平台优惠金额
        /// </summary>
        [JsonProperty(PropertyName = "platform_cost_amount")]
        public long platform_cost_amount { get; set; }

        /// <summary>
        /// Another promotion amount read directly from its key.
        /// </summary>
        [JsonProperty(PropertyName = "promotion_talent_amount")]
        public long promotion_talent_amount { get; set; }

        /// <summary>
        /// Read directly from its key, like the other promotion amounts.
        /// </summary>
        [JsonProperty(PropertyName = "promotion_pay_amount")]
        public long promotion_pay_amount { get; set; }

        /// <summary>
        ///  商品分摊后店铺收入
        /// </summary>
        [JsonProperty(PropertyName = "shop_receivable_amount")]
        public long shop_receivable_amount { get; set; }

        /// <summary>
        /// A string, unlike the long codes elsewhere on this object.
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public string code { get; set; }

        /// <summary>
        /// post_tel and encrypt_post_tel are separate keys, and either may be null on its own.
        /// </summary>
        [JsonProperty(PropertyName = "post_tel")]
        public string post_tel { get; set; }

        /// <summary>
        ///  收货人
        /// </summary>
        [JsonProperty(PropertyName = "post_receiver")]
        public string post_receiver { get; set; }

        /// <summary>
        /// Read from its own key; no code here relates it to post_tel.
        /// </summary>
        [JsonProperty(PropertyName = "encrypt_post_tel")]
        public string encrypt_post_tel { get; set; }

        /// <summary>
        ///  加密后收货人
        /// </summary>
        [JsonProperty(PropertyName = "encrypt_post_receiver")]
        public string encrypt_post_receiver { get; set; }

        /// <summary>
        /// An OrderAddr object, null when post_addr is absent.
        /// </summary>
        [JsonProperty(PropertyName = "post_addr")]
        public OrderAddr post_addr { get; set; }

        /// <summary>
        /// exp_ship_time and ship_time are separate longs, and both default to 0.
        /// </summary>
        [JsonProperty(PropertyName = "exp_ship_time")]
        public long exp_ship_time { get; set; }

        /// <summary>
        /// Long time value; 0 when the key is missing.
        /// </summary>
        [JsonProperty(PropertyName = "ship_time")]
        public long ship_time { get; set; }

        /// <summary>
        /// Long time value; 0 when the key is missing.
        /// </summary>
        [JsonProperty(PropertyName = "logistics_receipt_time")]
        public long logistics_receipt_time { get; set; }

        /// <summary>
        /// Long time value; 0 when the key is missing.
        /// </summary>
        [JsonProperty(PropertyName = "confirm_receipt_time")]
        public long confirm_receipt_time { get; set; }

        /// <summary>
        /// A long code without a _desc partner.
        /// </summary>
        [JsonProperty(PropertyName = "goods_type")]
        public long goods_type { get; set; }

        /// <summary>
        /// A long here, matching ProductInfo.product_id.
        /// </summary>
        [JsonProperty(PropertyName = "product_id")]
        public long product_id { get; set; }

        /// <summary>
        /// A long here, matching ProductInfo.sku_id.
        /// </summary>
        [JsonProperty(PropertyName = "sku_id")]
        public long sku_id { get; set; }

        /// <summary>
        /// Spec entries, not SkuSpecs, so this list uses a different type from
        /// ProductInfo.sku_specs.
        /// </summary>
        [JsonProperty(PropertyName = "spec")]
        public List<Spec> spec { get; set; }

        /// <summary>
        /// Four category levels are stored as separate longs, each 0 when its key is missing.
        /// </summary>
        [JsonProperty(PropertyName = "first_cid")]
        public long first_cid { get; set; }

        /// <summary>
        /// Category level stored as a separate long.
        /// </summary>
        [JsonProperty(PropertyName = "second_cid")]
        public long second_cid { get; set; }

        /// <summary>
        /// Category level stored as a separate long.
        /// </summary>
        [JsonProperty(PropertyName = "third_cid")]
        public long third_cid { get; set; }

        /// <summary>
        /// Category level stored as a separate long.
        /// </summary>
        [JsonProperty(PropertyName = "fourth_cid")]
        public long fourth_cid { get; set; }

        /// <summary>
        ///  外部SKU编码
        /// </summary>
        [JsonProperty(PropertyName = "out_sku_id")]
        public string out_sku_id { get; set; }

        /// <summary>
        /// A string, while author_id and room_id are longs.
        /// </summary>
        [JsonProperty(PropertyName = "supplier_id")]
        public string supplier_id { get; set; }

        /// <summary>
        ///  外部供应链商品ID
        /// </summary>
        [JsonProperty(PropertyName = "out_product_id")]
        public string out_product_id { get; set; }

        /// <summary>
        /// Lists of strings, null when absent.
        /// </summary>
        [JsonProperty(PropertyName = "warehouse_ids")]
        public List<string> warehouse_ids { get; set; }

        /// <summary>
        /// A separate list from warehouse_ids; the two are not matched by index here.
        /// </summary>
        [JsonProperty(PropertyName = "out_warehouse_ids")]
        public List<string> out_warehouse_ids { get; set; }

        /// <summary>
        ///  供应链库存类型
        /// </summary>
        [JsonProperty(PropertyName = "inventory_type")]
        public string inventory_type { get; set; }

        /// <summary>
        /// Text partner of inventory_type, which is itself a string here.
        /// </summary>
        [JsonProperty(PropertyName = "inventory_type_desc")]
        public string inventory_type_desc { get; set; }

        /// <summary>
        /// A long code whose text is in reduce_stock_type_desc.
        /// </summary>
        [JsonProperty(PropertyName = "reduce_stock_type")]
        public long reduce_stock_type { get; set; }

        /// <summary>
        /// Null when the key is missing.
        /// </summary>
        [JsonProperty(PropertyName = "reduce_stock_type_desc")]
        public string reduce_stock_type_desc { get; set; }

        /// <summary>
        ///  商品原价单价
        /// </summary>
        [JsonProperty(PropertyName = "origin_amount")]
        public long origin_amount { get; set; }

        /// <summary>
        /// 是否含税
        /// </summary>
        [JsonProperty(PropertyName = "has_tax")]
        public bool has_tax { get; set; }

        /// <summary>
        ///  商品数量
        /// </summary>
        [JsonProperty(PropertyName = "item_num")]
        public long item_num { get; set; }

        /// <summary>
        ///  商品总价
        /// </summary>
        [JsonProperty(PropertyName = "sum_amount")]
        public long sum_amount { get; set; }

        /// <summary>
        ///  商品cover来源
        /// </summary>
        [JsonProperty(PropertyName = "source_platform")]
        public string source_platform { get; set; }

        /// <summary>
        /// Plain strings for the product picture and name.
        /// </summary>
        [JsonProperty(PropertyName = "product_pic")]
        public string product_pic { get; set; }

        /// <summary>
        /// Null when absent.
        /// </summary>
        [JsonProperty(PropertyName = "product_name")]
        public string product_name { get; set; }

        /// <summary>
        /// Null when absent; its three DiscountDetail groups may also each be null.
        /// </summary>
        [JsonProperty(PropertyName = "promotion_detail")]
        public PromotionDetail promotion_detail { get; set; }

        /// <summary>
        ///  优惠活动列表
        /// </summary>
        [JsonProperty(PropertyName = "campaign_info")]
        public List<OrderCampaignInfo> campaign_info { get; set; }

        /// <summary>
        /// SkuOrderTagUi entries, a wider type than ShopOrderTagUI.
        /// </summary>
        [JsonProperty(PropertyName = "sku_order_tag_ui")]
        public List<SkuOrderTagUi> sku_order_tag_ui { get; set; }

        /// <summary>
        /// An AfterSaleInfo object, null when absent.
        /// </summary>
        [JsonProperty(PropertyName = "after_sale_info")]
        public AfterSaleInfo after_sale_info { get; set; }

        /// <summary>
        /// A long amount read from post_amount; it is not added into any other amount here.
        /// </summary>
        [JsonProperty(PropertyName = "post_amount")]
        public long post_amount { get; set; }
    }
    #endregion


    #region Spec
   
    /// <summary>
    /// The same name and value shape as SkuSpecs, used by SkuOrderList.spec.
    /// </summary>
    public class Spec
    {
        [JsonProperty(PropertyName = "name")]
        public string name { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string value { get; set; }
    }
    #endregion


    #region SkuOrderTagUi
    /// <summary>
    /// Shares key, text and help_doc with ShopOrderTagUI and adds hover_text, tag_type and sort.
    /// </summary>
    public class SkuOrderTagUi
    {
        [JsonProperty(PropertyName = "key")]
        public string key { get; set; }

        [JsonProperty(PropertyName = "text")]
        public string text { get; set; }

        [JsonProperty(PropertyName = "hover_text")]
        public string hover_text { get; set; }

        [JsonProperty(PropertyName = "tag_type")]
        public string tag_type { get; set; }

        [JsonProperty(PropertyName = "help_doc")]
        public string help_doc { get; set; }

        /// <summary>
        /// A long; arranging tags by it is left to the caller, and a missing key gives 0.
        /// </summary>
        [JsonProperty(PropertyName = "sort")]
        public long sort { get; set; }
    }
    #endregion


    #region AfterSaleInfo
    /// <summary>
    /// All three values are strings, unlike the long status codes on SkuOrderList, so compare them
    /// as text.
    /// </summary>
    public class AfterSaleInfo
    {
        [JsonProperty(PropertyName = "after_sale_status")]
        public string after_sale_status { get; set; }

        [JsonProperty(PropertyName = "after_sale_type")]
        public string after_sale_type { get; set; }

        [JsonProperty(PropertyName = "refund_status")]
        public string refund_status { get; set; }
    }
    #endregion


    #region OrderPhaseList
    /// <summary>
    /// Unlike SkuOrderList, the amounts and times here are int rather than long, so each value must
    /// fit between -2,147,483,648 and 2,147,483,647 or Newtonsoft.Json fails to read the reply.
    /// </summary>
    public class OrderPhaseList
    {
        /// <summary>
        /// A string id, null when absent.
        /// </summary>
        [JsonProperty(PropertyName = "phase_order_id")]
        public string phase_order_id { get; set; }

        /// <summary>
        /// 总期数
        /// </summary>
        [JsonProperty(PropertyName = "total_phase")]
        public int total_phase { get; set; }

        /// <summary>
        /// 期数 从1开始
        /// </summary>
        [JsonProperty(PropertyName = "current_phase")]
        public int current_phase { get; set; }

        /// <summary>
        /// An int price; 0 when the key is missing.
        /// </summary>
        [JsonProperty(PropertyName = "sku_price")]
        public int sku_price { get; set; }

        /// <summary>
        /// 是否支付成功
        /// </summary>
        [JsonProperty(PropertyName = "pay_success")]
        public bool pay_success { get; set; }

        /// <summary>
        /// The same key and string type as ProductInfo.sku_order_id, so the two can be matched as
        /// text.
        /// </summary>
        [JsonProperty(PropertyName = "sku_order_id")]
        public string sku_order_id { get; set; }

        /// <summary>
        ///  预约活动ID
        /// </summary>
        [JsonProperty(PropertyName = "campaign_id")]
        public string campaign_id { get; set; }

        /// <summary>
        ///  当前阶段应付价格，本期需要支付的价格
        /// </summary>
        [JsonProperty(PropertyName = "phase_payable_price")]
        public int phase_payable_price { get; set; }

        /// <summary>
        ///  支付方式：4：dypay
        /// </summary>
        [JsonProperty(PropertyName = "phase_pay_type")]
        public int phase_pay_type { get; set; }

        /// <summary>
        ///  阶段开始支付时间
        /// </summary>
        [JsonProperty(PropertyName = "phase_open_time")]
        public int phase_open_time { get; set; }

        /// <summary>
        /// An int time value like phase_open_time and phase_close_time; 0 when absent.
        /// </summary>
        [JsonProperty(PropertyName = "phase_pay_time")]
        public int phase_pay_time { get; set; }

        /// <summary>
        ///  阶段支付截止时间
        /// </summary>
        [JsonProperty(PropertyName = "phase_close_time")]
        public int phase_close_time { get; set; }

        /// <summary>
        ///  支付单号（BD+filter4+Sy）
        /// </summary>
        [JsonProperty(PropertyName = "channel_payment_no")]
        public string channel_payment_no { get; set; }

        /// <summary>
        ///  阶段订单原始总价（含商品总价+运费金额）
        /// </summary>
        [JsonProperty(PropertyName = "phase_order_amount")]
        public int phase_order_amount { get; set; }

        /// <summary>
        ///  阶段sku价格（含商品总价+运费金额-减免的金额）
        /// </summary>
        [JsonProperty(PropertyName = "phase_sum_amount")]
        public int phase_sum_amount { get; set; }

        /// <summary>
        ///  阶段订单邮费
        /// </summary>
        [JsonProperty(PropertyName = "phase_post_amount")]
        public int phase_post_amount { get; set; }

        /// <summary>
        ///  实际购买者实付金额，本期需要购买者实际支付的金额
        /// </summary>
        [JsonProperty(PropertyName = "phase_pay_amount")]
        public int phase_pay_amount { get; set; }

        /// <summary>
        ///  每期优惠金额
        /// </summary>
        [JsonProperty(PropertyName = "phase_promotion_amount")]
        public int phase_promotion_amount { get; set; }

        /// <summary>
        ///  阶段商品状态文案
        /// </summary>
        [JsonProperty(PropertyName = "current_phase_status_desc")]
        public string current_phase_status_desc { get; set; }
    }
    #endregion


    #region UserIdInfo
    /// <summary>
    /// Two strings read from their own keys, each null when missing.
    /// </summary>
    public class UserIdInfo
    {
        /// <summary>
        /// Kept as text; no code here processes it.
        /// </summary>
        [JsonProperty(PropertyName = "encrypt_id_card_no")]
        public string encrypt_id_card_no { get; set; }

        [JsonProperty(PropertyName = "encrypt_id_card_name")]
        public string encrypt_id_card_name { get; set; }
    }
    #endregion


    #region DCarShopBizData
    
    /// <summary>
    /// 逸鹿店 订单信息
    /// </summary>
    public class DCarShopBizData
    {
        /// <summary>
        /// poi_id is a string, like the other poi fields.
        /// </summary>
        [JsonProperty(PropertyName = "poi_id")]
        public string poi_id { get; set; }

        /// <summary>
        /// Each poi text field is null when its key is missing.
        /// </summary>
        [JsonProperty(PropertyName = "poi_name")]
        public string poi_name { get; set; }

        [JsonProperty(PropertyName = "poi_addr")]
        public string poi_addr { get; set; }

        /// <summary>
        /// A string, so its formatting is kept as sent.
        /// </summary>
        [JsonProperty(PropertyName = "poi_tel")]
        public string poi_tel { get; set; }

        /// <summary>
        /// A list of CouponRight entries, null when absent.
        /// </summary>
        [JsonProperty(PropertyName = "coupon_right")]
        public List<CouponRight> coupon_right { get; set; }

        /// <summary>
        /// poi_pname, poi_city_name and poi_adname are separate strings, not joined here.
        /// </summary>
        [JsonProperty(PropertyName = "poi_pname")]
        public string poi_pname { get; set; }

        [JsonProperty(PropertyName = "poi_city_name")]
        public string poi_city_name { get; set; }

        [JsonProperty(PropertyName = "poi_adname")]
        public string poi_adname { get; set; }
    }
    #endregion


    #region CouponRight
    /// <summary>
    /// right_type and quota are ints that default to 0, while right_name is text.
    /// </summary>
    public class CouponRight
    {
        [JsonProperty(PropertyName = "right_type")]
        public int right_type { get; set; }

        [JsonProperty(PropertyName = "right_name")]
        public string right_name { get; set; }

        /// <summary>
        /// An int, so a missing quota and a real quota of 0 look the same.
        /// </summary>
        [JsonProperty(PropertyName = "quota")]
        public int quota { get; set; }
    }
    #endregion


    #region ShopOrderTagUI
    /// <summary>
    /// Carries key, text and help_doc only, a narrower shape than SkuOrderTagUi.
    /// </summary>
    public class ShopOrderTagUI
    {
        [JsonProperty(PropertyName = "key")]
        public string key { get; set; }

        [JsonProperty(PropertyName = "text")]
        public string text { get; set; }

        /// <summary>
        /// Null when help_doc is missing.
        /// </summary>
        [JsonProperty(PropertyName = "help_doc")]
        public string help_doc { get; set; }
    }
    #endregion
}
