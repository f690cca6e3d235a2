/*
 * Fetches one product's detail. The strings product_id and show_draft are sent unchanged to
 * /product/detail.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.product.detail request
    /// </summary>
	public class ProductDetailRequest : IDYXDRequest<ProductDetailResponse>
	{
               		/// <summary>
		/// 商品ID，通过【获取商品列表】得到
		/// </summary>
		public string product_id { get; set; }

       		/// <summary>
		/// 商品显示的价格类型，0：原价，1：分销价
		/// </summary>
		public string show_draft { get; set; }

        
        public string GetApiName()
	    {
            return "/product/detail";
	    }

        public string GetMethod()
	    {
	        return "product.detail";
	    }

        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("product_id", this.product_id);
            // show_draft is a string, so the caller writes "0" or "1". Add is called for it even
            // when it is null.
            parameters.Add("show_draft", this.show_draft);

	        return parameters;
	    }

	}
}
