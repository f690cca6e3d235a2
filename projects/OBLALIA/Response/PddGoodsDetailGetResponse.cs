/*
 * Maps the JSON of a goods detail response onto classes for Newtonsoft. The wrapper key
 * goods_detail_get_response holds the goods record, which nests lists of images, SKUs with their
 * specs, goods properties and videos. Every scalar property is a string, so numbers and flags in
 * the JSON arrive as text and are not parsed. A key missing from the JSON leaves its property
 * null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    public class pddGoodsDetailGetResponse:PDDResponse
    {
        /// <summary>
        /// Only this wrapper key is read from the top level. Other top-level keys are ignored under
        /// Newtonsoft's default settings.
        /// </summary>
        [JsonProperty("goods_detail_get_response")]
        public goods_detail_get_response Response { get; set; }

        public string Body { get; set; }
    }
    /// <summary>
    /// The goods record itself. Property names match the JSON keys except carousel_videoList.
    /// </summary>
    public class goods_detail_get_response
    {
        [JsonProperty("goods_id")]
        public string goods_id { get; set; }

        [JsonProperty("buy_limit")]
        public string buy_limit { get; set; }

        /// <summary>
        /// A list of strings. An absent key leaves null rather than an empty list.
        /// </summary>
        [JsonProperty("carousel_gallery_list")]
        public IList<string> carousel_gallery_list { get; set; }

        [JsonProperty("cat_id")]
        public string cat_id { get; set; }

        [JsonProperty("cost_template_id")]
        public string cost_template_id { get; set; }

        [JsonProperty("country_id")]
        public string country_id { get; set; }

        [JsonProperty("customer_num")]
        public string customer_num { get; set; }

        [JsonProperty("goods_type")]
        public string goods_type { get; set; }
        [JsonProperty("goods_name")]
        public string goods_name { get; set; }
        [JsonProperty("goods_desc")]
        public string goods_desc { get; set; }

        [JsonProperty("tiny_name")]
        public string tiny_name { get; set; }

        [JsonProperty("warehouse")]
        public string warehouse { get; set; }

        [JsonProperty("is_customs")]
        public string is_customs { get; set; }
        [JsonProperty("customs")]
        public string customs { get; set; }

        [JsonProperty("market_price")]
        public string market_price { get; set; }

        [JsonProperty("is_pre_sale")]
        public string is_pre_sale { get; set; }

        [JsonProperty("pre_sale_time")]
        public string pre_sale_time { get; set; }

        [JsonProperty("shipment_limit_second")]
        public string shipment_limit_second { get; set; }

        [JsonProperty("order_limit")]
        public string order_limit { get; set; }

        [JsonProperty("is_refundable")]
        public string is_refundable { get; set; }

        [JsonProperty("is_folt")]
        public string is_folt { get; set; }

        [JsonProperty("warm_tips")]
        public string warm_tips { get; set; }

        /// <summary>
        /// Each element becomes a Sku, whose own spec array is read into specList.
        /// </summary>
        [JsonProperty("sku_list")]
        public IList<Sku> sku_list { get; set; }

        [JsonProperty("thumb_url")]
        public string thumb_url { get; set; }

        [JsonProperty("hd_thumb_url")]
        public string hd_thumb_url { get; set; }

        [JsonProperty("image_url")]
        public string image_url { get; set; }

        [JsonProperty("detail_gallery_list")]
        public IList<string> detail_gallery_list { get; set; }

        [JsonProperty("outer_goods_id")]
        public string outer_goods_id { get; set; }

        [JsonProperty("second_hand")]
        public string second_hand { get; set; }

        /// <summary>
        /// Each entry is read into a goods_property object, with every field kept as text.
        /// </summary>
        [JsonProperty("goods_property_list")]
        public IList<goods_property> goods_property_list { get; set; }

        [JsonProperty("origin_country_id")]
        public string origin_country_id { get; set; }

        /// <summary>
        /// The JSON key is video_gallery even though the property is named carousel_videoList. Only
        /// the attribute text decides which key is read.
        /// </summary>
        [JsonProperty("video_gallery")]
        public IList<carousel_video> carousel_videoList { get; set; }
    }
    /// <summary>
    /// One element of video_gallery: a file id and a URL, both strings.
    /// </summary>
    public class carousel_video
    {
        [JsonProperty("file_id")]
        public string file_id { get; set; }
        [JsonProperty("video_url")]
        public string video_url { get; set; }
    }

    public class goods_property
    {
        [JsonProperty("ref_pid")]
        public string ref_pid { get; set; }

        [JsonProperty("template_pid")]
        public string template_pid { get; set; }

        [JsonProperty("vvalue")]
        public string vvalue { get; set; }

        [JsonProperty("vid")]
        public string vid { get; set; }

        [JsonProperty("punit")]
        public string punit { get; set; }
    }

    /// <summary>
    /// Price, quantity and weight are strings, so any arithmetic on them needs parsing by the
    /// caller.
    /// </summary>
    public class Sku
    {
        [JsonProperty("sku_id")]
        public string sku_id { get; set; }

        [JsonProperty("is_onsale")]
        public string is_onsale { get; set; }

        [JsonProperty("limit_quantity")]
        public string limit_quantity { get; set; }

        [JsonProperty("multi_price")]
        public string multi_price { get; set; }

        [JsonProperty("price")]
        public string price { get; set; }

        [JsonProperty("quantity")]
        public string quantity { get; set; }

        [JsonProperty("weight")]
        public string weight { get; set; }

        [JsonProperty("thumb_url")]
        public string thumb_url { get; set; }

        /// <summary>
        /// Reads the JSON array named spec; the property name differs from the key.
        /// </summary>
        [JsonProperty("spec")]
        public IList<Spec> specList { get; set; }

        [JsonProperty("out_sku_sn")]
        public string out_sku_sn { get; set; }
    }
    /// <summary>
    /// One spec entry of a SKU. Parent_spec_id differs in case from its key, but the attribute sets
    /// the key, so the mismatch has no effect.
    /// </summary>
    public class Spec
    {
        [JsonProperty("parent_spec_id")]
        public string Parent_spec_id { get; set; }

        [JsonProperty("parent_spec_name")]
        public string parent_spec_name { get; set; }

        [JsonProperty("parent_id")]
        public string parent_id { get; set; }

        [JsonProperty("parent_name")]
        public string parent_name { get; set; }

        [JsonProperty("cat_id")]
        public string cat_id { get; set; }

        [JsonProperty("spec_name")]
        public string spec_name { get; set; }

        [JsonProperty("spec_id")]
        public string spec_id { get; set; }
    }
}
