/*
 * Queries category properties. The three cid levels and category_leaf_id, all strings, are sent
 * under keys of the same name to /product/getCateProperty.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.product.getCateProperty request
    /// </summary>
	public class ProductGetCatePropertyRequest : IDYXDRequest<ProductGetCatePropertyResponse>
	{
               		
        public string first_cid { get; set; }

       		
        public string second_cid { get; set; }

       		
        public string third_cid { get; set; }

       		
        public string category_leaf_id { get; set; }

        
        public string GetApiName()
	    {
            return "/product/getCateProperty";
	    }

        public string GetMethod()
	    {
	        return "product.getCateProperty";
	    }

        /// <summary>
        /// No rule here links the cid levels to the leaf id. Add is called for all four, set or
        /// not, so the caller decides which values identify the category.
        /// </summary>
        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("first_cid", this.first_cid);
            parameters.Add("second_cid", this.second_cid);
            parameters.Add("third_cid", this.third_cid);
            parameters.Add("category_leaf_id", this.category_leaf_id);

	        return parameters;
	    }

	}
}
