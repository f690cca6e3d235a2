/*
 * Lists products page by page, filtered by listing status and review status. All four inputs are
 * strings sent under keys of the same name.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.product.list request
    /// </summary>
	public class ProductListRequest : IDYXDRequest<ProductListResponse>
	{
               		
        public string page { get; set; }

       		
        public string size { get; set; }

       		/// <summary>
		/// 商品状态 on上架  off下架 ready_publish待上架
		/// </summary>
		public string status { get; set; }

       		/// <summary>
		/// 审核状态 审核中：operating 审核失败：fail   审核通过：success 待审核：ready 合规检测未通过：check_fail
		/// </summary>
		public string check_status { get; set; }

        
        public string GetApiName()
	    {
            return "/product/list";
	    }

        public string GetMethod()
	    {
	        return "product.list";
	    }

        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            // page and size are strings, so the caller writes "1" and "50".
            parameters.Add("page", this.page);
            parameters.Add("size", this.size);
            // status and check_status take the literal codes from their docs, such as "on" or
            // "success". Add is called for both even when they are null.
            parameters.Add("status", this.status);
            parameters.Add("check_status", this.check_status);

	        return parameters;
	    }

	}
}
