/*
 * Edits an existing product. Fourteen string properties, led by product_id, are copied into the
 * parameter map under keys of the same name. Compared with the first create request, it has no
 * price, payment, brand or quality-file fields, so those cannot be changed through this request.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.product.edit request
    /// </summary>
	public class ProductEditRequest : IDYXDRequest<ProductEditResponse>
	{
        
        public string GetApiName()
	    {
            return "/product/edit";
	    }

        public string GetMethod()
	    {
	        return "product.edit";
	    }

               		
        public string product_id { get; set; }

       		/// <summary>
		/// 商品标题长度（1-60字符）
		/// </summary>
		public string name { get; set; }

       		
        public string spec_id { get; set; }

       		/// <summary>
		/// 主图url
		/// </summary>
		public string pic { get; set; }

       		/// <summary>
		/// 详情源码；描述长度不能超过5000个Utf-8字符
		/// </summary>
		public string description { get; set; }

       		
        public string first_cid { get; set; }

       		
        public string second_cid { get; set; }

       		
        public string third_cid { get; set; }

       		/// <summary>
		/// 手机端代发链接
		/// </summary>
		public string mobile { get; set; }

       		
        public string product_format { get; set; }

       		/// <summary>
		/// 预售类型：0：非预售商品， 1：定金预售， 2：全款预售
		/// </summary>
		public string presell_type { get; set; }

       		/// <summary>
		/// 供应商发货时间
		/// </summary>
		public string presell_delay { get; set; }

       		/// <summary>
		/// 预售结束时间，YYYY-MM-DD hh:mm:ss
		/// </summary>
		public string presell_end_time { get; set; }

       		/// <summary>
		/// 是否更改商品 1为不修改原商品,生成新的SKU; 0 为修改原商品；默认0
		/// </summary>
		public string commit { get; set; }

        
        /// <summary>
        /// There is no partial-update mask here. All fourteen keys are passed to Add on every call,
        /// whether or not the property was set.
        /// </summary>
        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            // product_id is a string here, while the delete request takes a long.
            parameters.Add("product_id", this.product_id);
            parameters.Add("name", this.name);
            parameters.Add("spec_id", this.spec_id);
            parameters.Add("pic", this.pic);
            parameters.Add("description", this.description);
            parameters.Add("first_cid", this.first_cid);
            parameters.Add("second_cid", this.second_cid);
            parameters.Add("third_cid", this.third_cid);
            parameters.Add("mobile", this.mobile);
            parameters.Add("product_format", this.product_format);
            parameters.Add("presell_type", this.presell_type);
            parameters.Add("presell_delay", this.presell_delay);
            parameters.Add("presell_end_time", this.presell_end_time);
            // commit is text, so the caller passes "1" or "0" to pick between the two modes in its
            // doc.
            parameters.Add("commit", this.commit);

	        return parameters;
	    }

	}
}
