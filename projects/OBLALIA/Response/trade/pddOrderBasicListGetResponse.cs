/*
 * Maps a paged order-list reply. The wrapper gives has_next, total_count and a list of orders.
 * Each order carries category ids, status codes, amounts, times, its line items and a
 * step_order_info block. Every scalar field is declared as a string, so numbers, flags and times
 * arrive as text and must be parsed by the caller.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace OBLALIA.Response.trade
{
    public class pddOrderBasicListGetResponse : PDDResponse
    {
        [JsonProperty("order_basic_list_get_response")]
        public order_basic_list_get_response order_basic_list_get_response { get; set; }

    }
    public  class order_basic_list_get_response
    {
        /// <summary>
        /// has_next is text, not a bool, so a paging loop has to compare or parse it to decide
        /// whether to fetch the next page.
        /// </summary>
        [JsonProperty("has_next")]
        public string has_next { get; set; }

        /// <summary>
        /// total_count is also text; parse it before comparing it with a page count.
        /// </summary>
        [JsonProperty("total_count")]
        public string total_count { get; set; }

        /// <summary>
        /// Null when order_list is absent from the reply, so check it before iterating.
        /// </summary>
        [JsonProperty("order_list")]
        public System.Collections.Generic.IList<pddOrderBasic> order_list { get; set; }
    }


    public class pddOrderBasic
    {
        [JsonProperty("cat_id_1")]
        public string cat_id_1 { get; set; }

        [JsonProperty("cat_id_2")]
        public string cat_id_2 { get; set; }

        [JsonProperty("cat_id_3")]
        public string cat_id_3 { get; set; }

        [JsonProperty("cat_id_4")]
        public string cat_id_4 { get; set; }

        [JsonProperty("confirm_time")]
        public string confirm_time { get; set; }

        [JsonProperty("delivery_home_value")]
        public string delivery_home_value { get; set; }

        [JsonProperty("delivery_install_value")]
        public string delivery_install_value { get; set; }

        [JsonProperty("discount_amount")]
        public string discount_amount { get; set; }

        /// <summary>
        /// goods_amount, discount_amount, pay_amount, postage and the discount fields are all
        /// strings, so parse them the same way before doing any arithmetic on them.
        /// </summary>
        [JsonProperty("goods_amount")]
        public string goods_amount { get; set; }

        [JsonProperty("home_delivery_type")]
        public string home_delivery_type { get; set; }

        [JsonProperty("is_lucky_flag")]
        public string is_lucky_flag { get; set; }

        [JsonProperty("order_sn")]
        public string order_sn { get; set; }

        [JsonProperty("order_status")]
        public string order_status { get; set; }

        [JsonProperty("pay_amount")]
        public string pay_amount { get; set; }

        [JsonProperty("platform_discount")]
        public string platform_discount { get; set; }

        [JsonProperty("postage")]
        public string postage { get; set; }

        [JsonProperty("refund_status")]
        public string refund_status { get; set; }

        [JsonProperty("risk_control_status")]
        public string risk_control_status { get; set; }

        [JsonProperty("seller_discount")]
        public string seller_discount { get; set; }

        [JsonProperty("trade_type")]
        public string trade_type { get; set; }

        [JsonProperty("updated_at")]
        public string updated_at { get; set; }

        /// <summary>
        /// Null when an order comes back without item_list.
        /// </summary>
        [JsonProperty("item_list")]
        public System.Collections.Generic.IList<pddItemBasic> item_list { get; set; }

        /// <summary>
        /// Null when the order carries no step_order_info object.
        /// </summary>
        [JsonProperty("step_order_info")]
        public step_order_info step_order_info { get; set; }
    }


    /// <summary>
    /// One line item of an order. goods_count and goods_price are strings as well and need parsing
    /// before use.
    /// </summary>
    public class pddItemBasic
    {
        [JsonProperty("goods_count")]
        public string goods_count { get; set; }

        [JsonProperty("goods_id")]
        public string goods_id { get; set; }

        [JsonProperty("goods_img")]
        public string goods_img { get; set; }

        [JsonProperty("goods_name")]
        public string goods_name { get; set; }

        [JsonProperty("goods_price")]
        public string goods_price { get; set; }

        [JsonProperty("goods_spec")]
        public string goods_spec { get; set; }

        [JsonProperty("outer_goods_id")]
        public string outer_goods_id { get; set; }

        [JsonProperty("outer_id")]
        public string outer_id { get; set; }

        [JsonProperty("sku_id")]
        public string sku_id { get; set; }

    }
    /// <summary>
    /// Each of the four fields is a string, so the paid fees and the discount need parsing before
    /// they are used in sums.
    /// </summary>
    public class step_order_info
    {
        [JsonProperty("advanced_paid_fee")]
        public string advanced_paid_fee { get; set; }

        [JsonProperty("step_discount_amount")]
        public string step_discount_amount { get; set; }

        [JsonProperty("step_paid_fee")]
        public string step_paid_fee { get; set; }

        [JsonProperty("step_trade_status")]
        public string step_trade_status { get; set; }

    }
}
