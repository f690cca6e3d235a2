/*
 * Deletes one product by id. The long product_id is the request's only input and is sent under the
 * same key.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.product.del request
    /// </summary>
	public class ProductDelRequest : IDYXDRequest<ProductDelResponse>
	{
               		/// <summary>
		/// 商品ID，通过【获取商品列表】得到
		/// </summary>
		public long product_id { get; set; }

        
        public string GetApiName()
	    {
            return "/product/del";
	    }

        public string GetMethod()
	    {
	        return "product.del";
	    }

        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            // A long cannot be null, so an unset product_id is passed to Add as 0 rather than left
            // off.
            parameters.Add("product_id", this.product_id);

	        return parameters;
	    }

	}
}
