/*
 * Builds the version-2 create-product call. Thirty-six string properties and one long are all
 * copied into the parameter map under keys matching their names. Compared with the first add
 * request, it adds freight, weight unit, spec lists, reduce type, associated ids and return-policy
 * fields. JSON-valued fields such as specs and spec_prices must arrive as finished text, because
 * nothing here builds them.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.product.addV2 request
    /// </summary>
	public class ProductAddV2Requset : IDYXDRequest<ProductAddV2Response>
	{
               
		public string product_type { get; set; }

       		
        public string category_leaf_id { get; set; }

       		
        public string first_cid { get; set; }

       		
        public string second_cid { get; set; }

       		
        public string third_cid { get; set; }

       		
        public string product_format { get; set; }

       		
        public string name { get; set; }

       		
        public string recommend_remark { get; set; }

       		
        public string pic { get; set; }

       		
        public string description { get; set; }

       		
        public string pay_type { get; set; }

       		
        public string market_price { get; set; }

       		
        public string discount_price { get; set; }

       		
        public string reduce_type { get; set; }

       		
        public string assoc_ids { get; set; }

       		
        public string freight_id { get; set; }

       		
        public string weight { get; set; }

       		
        public string weight_unit { get; set; }

       		
        public string delivery_delay_day { get; set; }

       		
        public string presell_type { get; set; }

       		
        public string presell_delay { get; set; }

       		
        public string presell_end_time { get; set; }

       		
        public string supply_7day_return { get; set; }

       		
        public string mobile { get; set; }

       		
        public string commit { get; set; }

       		
        public string brand_id { get; set; }

       		
        public string remark { get; set; }

       		
        public string quality_report { get; set; }

       		
        public string class_quality { get; set; }

       		
        public string out_product_id { get; set; }

       		
        public string spec_name { get; set; }

       		
        public string specs { get; set; }
		/// [{"spec":"红色","price":0.01}]
		/// 规格价格：json格式，例如：[{"spec":"颜色","price":0.01}]

		public string spec_prices { get; set; }

       		
        public string spec_pic { get; set; }

       		
        public string outer_product_id { get; set; }

       		
        public string product_format_new { get; set; }

       		
        /// <summary>
        /// Being a long, standard_brand_id has no unset state. Unless assigned, it is passed to Add
        /// as 0, while the string fields can be left null.
        /// </summary>
        public long standard_brand_id { get; set; }

        
        public string GetApiName()
	    {
            return "/product/addV2";
	    }

        public string GetMethod()
	    {
	        return "product.addV2";
	    }

        /// <summary>
        /// Add is called for every property on each call, set or not. A field added to the class
        /// needs its own line here, or it will never reach the request.
        /// </summary>
        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("product_type", this.product_type);
            parameters.Add("category_leaf_id", this.category_leaf_id);
            parameters.Add("first_cid", this.first_cid);
            parameters.Add("second_cid", this.second_cid);
            parameters.Add("third_cid", this.third_cid);
            parameters.Add("product_format", this.product_format);
            parameters.Add("name", this.name);
            parameters.Add("recommend_remark", this.recommend_remark);
            parameters.Add("pic", this.pic);
            parameters.Add("description", this.description);
            parameters.Add("pay_type", this.pay_type);
            // Prices are plain strings, so decimal formatting such as "0.01" is the caller's
            // choice.
            parameters.Add("market_price", this.market_price);
            parameters.Add("discount_price", this.discount_price);
            parameters.Add("reduce_type", this.reduce_type);
            parameters.Add("assoc_ids", this.assoc_ids);
            parameters.Add("freight_id", this.freight_id);
            parameters.Add("weight", this.weight);
            parameters.Add("weight_unit", this.weight_unit);
            parameters.Add("delivery_delay_day", this.delivery_delay_day);
            parameters.Add("presell_type", this.presell_type);
            parameters.Add("presell_delay", this.presell_delay);
            parameters.Add("presell_end_time", this.presell_end_time);
            parameters.Add("supply_7day_return", this.supply_7day_return);
            parameters.Add("mobile", this.mobile);
            parameters.Add("commit", this.commit);
            parameters.Add("brand_id", this.brand_id);
            parameters.Add("remark", this.remark);
            parameters.Add("quality_report", this.quality_report);
            parameters.Add("class_quality", this.class_quality);
            parameters.Add("out_product_id", this.out_product_id);
            // out_product_id and outer_product_id are separate properties with separate keys, and
            // setting one does not fill the other.
            parameters.Add("outer_product_id", this.outer_product_id);
            parameters.Add("spec_name", this.spec_name);
            parameters.Add("specs", this.specs);
            // Unlike the pack lists in the logistics requests, spec_prices is not serialized or
            // quote-escaped here; the caller supplies the JSON text.
            parameters.Add("spec_prices", this.spec_prices);
            parameters.Add("spec_pic", this.spec_pic);
            // product_format and product_format_new are both sent, and nothing here picks one over
            // the other.
            parameters.Add("product_format_new", this.product_format_new);
            // This is the only value in this request handed to Add as a number rather than a
            // string.
            parameters.Add("standard_brand_id", this.standard_brand_id);

	        return parameters;
	    }

	}
}
