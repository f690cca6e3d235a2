/*
 * Defines the JSON shape of an order detail reply: data carries a count and a list of orders. Each
 * order holds child sub-orders with product, price, address, coupon and campaign fields, plus a
 * list of logistics packs recording which shipped orders and item ids went into each pack. Nearly
 * every scalar arrives as a string, including amounts, times and counts, so callers parse them
 * before doing arithmetic; only the pack-level counts are typed int. Keys are bound through
 * JsonProperty attributes, so member names may differ from the wire keys without affecting
 * deserialization.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    /// <summary>
    /// Inherits MELLEDORResponse and adds only the payload found under the "data" key.
    /// </summary>
    public class OrderDetailResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public DetailData Data { get; set; }
    }

    public class DetailData
    {
        /// <summary>
        /// Kept as a string rather than a number, so parse it before comparing; if the key is
        /// absent it stays null.
        /// </summary>
        [JsonProperty("count")]
        public string count { get; set; }

        /// <summary>
        /// Despite its type name, each DetailList element is one order, not a list; if the "list"
        /// key is missing this stays null, so check before enumerating.
        /// </summary>
        [JsonProperty("list")]
        public IList<DetailList> DetailList { get; set; }
    }

    /// <summary>
    /// One order. Its buyer_words, c_type and cancel_reason keys also appear on every DetailChild,
    /// so the same facts may need reading at both levels.
    /// </summary>
    public class DetailList
    {
        [JsonProperty("order_id")]
        public string OrderId { get; set; }

        [JsonProperty("buyer_words")]
        public string BuyerWords { get; set; }

        [JsonProperty("c_type")]
        public string CType { get; set; }

        [JsonProperty("cancel_reason")]
        public string CancelReason { get; set; }

        /// <summary>
        /// Sub-orders of this order; the per-item product, price, address and status values live
        /// here rather than on the parent.
        /// </summary>
        [JsonProperty("child")]
        public IList<DetailChild> DetailChild { get; set; }

        /// <summary>
        /// Total and shipped_num are strings at this level, whereas logistics_item.shipped_num is
        /// an int, so the same count key binds differently depending on where it appears.
        /// </summary>
        [JsonProperty("total")]
        public string Total { get; set; }
        [JsonProperty("shipped_num")]
        public string shipped_num { get; set; }

        /// <summary>
        /// Packs shipped for this order, each naming the shipped orders and item ids it contains;
        /// null when the key is absent.
        /// </summary>
        [JsonProperty("logistics_list")]
        public List<logistics_item> logistics_list { get; set; }
    }

    /// <summary>
    /// One sub-order line with its product, pricing, buyer address, logistics and status fields,
    /// all flat strings except the nested lists and the address.
    /// </summary>
    public class DetailChild
    {
        [JsonProperty("buyer_words")]
        public string BuyerWords { get; set; }

        [JsonProperty("c_type")]
        public string CType { get; set; }

        [JsonProperty("campaign_id")]
        public string CampaignId { get; set; }

        /// <summary>
        /// Member name is lower camel case unlike its siblings, but the wire key stays
        /// campaign_info, so renaming the property does not change binding.
        /// </summary>
        [JsonProperty("campaign_info")]
        public IList<CampaignInfo> campaignInfo { get; set; }

        [JsonProperty("cancel_reason")]
        public string CancelReason { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("combo_amount")]
        public string ComboAmount { get; set; }

        [JsonProperty("combo_id")]
        public string ComboId { get; set; }

        [JsonProperty("combo_num")]
        public string ComboNum { get; set; }

        [JsonProperty("cos_ratio")]
        public string CosRatio { get; set; }

        /// <summary>
        /// Same as campaignInfo: the odd casing of the member does not matter because the
        /// JsonProperty key fixes the binding.
        /// </summary>
        [JsonProperty("coupon_amount")]
        public string couponAmount { get; set; }

        [JsonProperty("coupon_info")]
        public IList<CouponInfo> CouponInfo { get; set; }

        [JsonProperty("coupon_meta_id")]
        public string CouponMetaId { get; set; }

        [JsonProperty("create_time")]
        public string CreateTime { get; set; }

        [JsonProperty("is_comment")]
        public string IsComment { get; set; }

        [JsonProperty("logistics_code")]
        public string LogisticsCode { get; set; }

        [JsonProperty("logistics_id")]
        public string LogisticsId { get; set; }

        [JsonProperty("logistics_time")]
        public string LogisticsTime { get; set; }

        [JsonProperty("order_id")]
        public string OrderId { get; set; }

        [JsonProperty("order_status")]
        public string OrderStatus { get; set; }

        [JsonProperty("order_type")]
        public string OrderType { get; set; }

        [JsonProperty("out_product_id")]
        public string OutProductId { get; set; }

        [JsonProperty("out_sku_id")]
        public string OutSkuId { get; set; }

        [JsonProperty("pay_type")]
        public string PayType { get; set; }

        [JsonProperty("pay_time")]
        public string PayTime { get; set; }

        [JsonProperty("pid")]
        public string Pid { get; set; }

        /// <summary>
        /// Nested address object; it or any of its region parts is null when the corresponding key
        /// is missing.
        /// </summary>
        [JsonProperty("post_addr")]
        public PostAddr PostAddr { get; set; }

        [JsonProperty("post_amount")]
        public string PostAmount { get; set; }

        [JsonProperty("post_code")]
        public string PostCode { get; set; }

        [JsonProperty("post_receiver")]
        public string PostReceiver { get; set; }

        [JsonProperty("post_tel")]
        public string PostTel { get; set; }

        [JsonProperty("product_id")]
        public string ProductId { get; set; }

        [JsonProperty("product_name")]
        public string ProductName { get; set; }

        [JsonProperty("product_pic")]
        public string ProductPic { get; set; }

        [JsonProperty("receipt_time")]
        public string ReceiptTime { get; set; }

        [JsonProperty("seller_words")]
        public string SellerWords { get; set; }

        [JsonProperty("shop_coupon_amount")]
        public string ShopCouponAmount { get; set; }

        [JsonProperty("shop_id")]
        public string ShopId { get; set; }

        [JsonProperty("spec_desc")]
        public IList<SpecDesc> SpecDesc { get; set; }

        [JsonProperty("total_amount")]
        public string TotalAmount { get; set; }

        [JsonProperty("update_time")]
        public string UpdateTime { get; set; }

        [JsonProperty("exp_ship_time")]
        public string ExpShipTime { get; set; }

        [JsonProperty("urge_cnt")]
        public string UrgeCnt { get; set; }

        [JsonProperty("user_name")]
        public string UserName { get; set; }

        [JsonProperty("shipped_num")]
        public string shipped_num { get; set; }

        /// <summary>
        /// Item ids of this sub-order as strings; compare them against shipped_item_ids in the
        /// logistics packs.
        /// </summary>
        [JsonProperty("item_ids")]
        public List<string> item_ids { get; set; }


        [JsonProperty("final_status")]
        public string final_status { get; set; }
    }

    public class CampaignInfo
    {
        [JsonProperty("campaign_id")]
        public string CampaignId { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }
    }

    /// <summary>
    /// Address split into province, city, town and street, each an id and name pair, plus a
    /// free-text detail line.
    /// </summary>
    public class PostAddr
    {
        [JsonProperty("city")]
        public DetailCity DetailCity { get; set; }

        [JsonProperty("detail")]
        public string Detail { get; set; }

        [JsonProperty("province")]
        public DetailProvince DetailProvince { get; set; }

        [JsonProperty("town")]
        public DetailTown DetailTown { get; set; }

        [JsonProperty("street")]
        public DetailStreet DetailStreet { get; set; }
    }

    /// <summary>
    /// DetailCity, DetailProvince, DetailTown and DetailStreet have identical members but are
    /// separate types, so one cannot be assigned to another without copying the fields.
    /// </summary>
    public class DetailCity
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    public class DetailProvince
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    public class DetailTown
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    public class DetailStreet
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
    /// <summary>
    /// One logistics pack. shipped_num is an int here, so a quoted number is converted, but
    /// non-numeric text makes deserialization fail.
    /// </summary>
    public class logistics_item
    {
        [JsonProperty("pack_id")]
        public string pack_id { get; set; }
        [JsonProperty("shipped_num")]
        public int shipped_num { get; set; }
        [JsonProperty("logistics_company_id")]
        public string logistics_company_id { get; set; }
        [JsonProperty("logistics_code")]
        public string logistics_code { get; set; }
        [JsonProperty("logistics_time")]
        public string logistics_time { get; set; }
        [JsonProperty("shipped_order_list")]
        public List<shipped_order_item> shipped_order_list { get; set; }
    }
    /// <summary>
    /// Mirrors shipped_order_MultiPack_item except that the count key is sku_num rather than
    /// shipped_num, so JSON shaped for one type does not fill the other's count.
    /// </summary>
    public class shipped_order_item
    {
        [JsonProperty("shipped_order_id")]
        public string shipped_order_id { get; set; }
        [JsonProperty("shipped_item_ids")]
        public List<string> shipped_item_ids { get; set; }
        [JsonProperty("sku_num")]
        public int sku_num { get; set; }
    }

}
