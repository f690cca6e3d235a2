/*
 * Although it sits with the product requests, this one targets the shop path
 * /shop/getShopCategory. Its only input, cid, goes out unchanged.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.shop.getShopCategory request
    /// </summary>
	public class ProductGetShopCategoryRequest : IDYXDRequest<ProductGetShopCategoryResponse>
	{
               		
        public string cid { get; set; }

        
        public string GetApiName()
	    {
            return "/shop/getShopCategory";
	    }

        public string GetMethod()
	    {
	        return "shop.getShopCategory";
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
