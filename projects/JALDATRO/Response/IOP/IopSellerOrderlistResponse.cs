/*
 * Reads a page of distributed orders from the seller side: distr_order_list items become
 * IopSellerOrderInfoData, with page, size and total beside them for paging. The item class is
 * shared with IopSellerOrderlnfo, which wraps one item as a detail record, so its fields serve
 * both list replies and single-order replies. Compared with IopOrderInfoData, it adds shop-order,
 * status, supplier, timing and tracking fields, and it lacks the user and receiver fields.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response.IOP
{
    public class IopSellerOrderlistResponse: MELLEDORResponse
    {
        [JsonProperty("data")]
        public IopSellerOrderlistData data { get; set; }
    }


    public class IopSellerOrderlistData
    {
        [JsonProperty("distr_order_list")]
        public List<IopSellerOrderInfoData> distrOrderList { get; set; }
        /// <summary>
        /// The paging keys here are "page" and "size", while the supplier list uses "page_size", so
        /// the two cannot share one paging class unchanged.
        /// </summary>
        [JsonProperty("page")]
        public int page { get; set; }
        [JsonProperty("size")]
        public int size { get; set; }
        [JsonProperty("total")]
        public int total { get; set; }
    }

    public  class IopSellerOrderInfoData
    {
        [JsonProperty("distr_order_id")]
        public string distr_order_id { get; set; }
        [JsonProperty("shop_order_id")]
        public string shop_order_id { get; set; }
        [JsonProperty("order_status")]
        public int order_status { get; set; }
        [JsonProperty("distr_status")]
        public int distr_status { get; set; }
        /// <summary>
        /// distr_time, exp_ship_time and pay_time are int, as distr_time is in IopOrderInfoData.
        /// </summary>
        [JsonProperty("distr_time")]
        public int distr_time { get; set; }
        [JsonProperty("after_sale_status")]
        public int after_sale_status { get; set; }
        /// <summary>
        /// supplier_shop_id is int here, Int64 in IopSellerSupplierInfo and int again in
        /// DistributeOrderReuslt, so an id beyond int range fits only the supplier list.
        /// </summary>
        [JsonProperty("supplier_shop_id")]
        public int supplier_shop_id { get; set; }
        [JsonProperty("supplier_shop_name")]
        public string supplier_shop_name { get; set; }
        [JsonProperty("exp_ship_time")]
        public int exp_ship_time { get; set; }
        [JsonProperty("pay_time")]
        public int pay_time { get; set; }
        [JsonProperty("seller_words")]
        public string seller_words { get; set; }
        [JsonProperty("product_name")]
        public string product_name { get; set; }
        [JsonProperty("product_count")]
        public int product_count { get; set; }
        [JsonProperty("product_id")]
        public string product_id { get; set; }
        [JsonProperty("product_price")]
        public int product_price { get; set; }
        [JsonProperty("sku_spec")]
        public string sku_spec { get; set; }
        [JsonProperty("out_sku_id")]
        public string out_sku_id { get; set; }
        [JsonProperty("province_id")]
        public string province_id { get; set; }
        [JsonProperty("province")]
        public string province { get; set; }
        [JsonProperty("city_id")]
        public string city_id { get; set; }
        [JsonProperty("city")]
        public string city { get; set; }
        [JsonProperty("district_id")]
        public string district_id { get; set; }
        [JsonProperty("district")]
        public string district { get; set; }
        [JsonProperty("street_id")]
        public string street_id { get; set; }
        [JsonProperty("street")]
        public string street { get; set; }
        [JsonProperty("tracking_no")]
        public string tracking_no { get; set; }
        [JsonProperty("company_name")]
        public string company_name { get; set; }
        [JsonProperty("distr_cancel_reason")]
        public string distr_cancel_reason { get; set; }
    }
}
