/*
 * Sends a single cid string to /product/getGoodsCategory, and the reply is typed as
 * ProductGetGoodsCategoryResponse.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.product.getGoodsCategory request
    /// </summary>
	public class ProductGetGoodsCategoryRequest : IDYXDRequest<ProductGetGoodsCategoryResponse>
	{
               		
        public string cid { get; set; }

        
        public string GetApiName()
	    {
            return "/product/getGoodsCategory";
	    }

        public string GetMethod()
	    {
	        return "product.getGoodsCategory";
	    }

        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            // cid is passed as set, and Add is called for it even when it is null.
            parameters.Add("cid", this.cid);

	        return parameters;
	    }

	}
}
