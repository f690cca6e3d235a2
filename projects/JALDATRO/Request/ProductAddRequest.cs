/*
 * Builds a create-product call. Twenty-four string properties cover title, pictures, prices,
 * categories, spec, freight, payment, presale and quality files, and GetParameters copies each to
 * the key of the same name. Every value, even prices, ids and day counts, is a string, so the
 * caller formats numbers itself, for example market_price "19.90".
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.product.add request
    /// </summary>
	public class ProductAddRequest : IDYXDRequest<ProductAddResponse>
	{
               		
		public string out_product_id { get; set; }

       		/// <summary>
		/// 商品标题长度（1-60字符）
		/// </summary>
		public string name { get; set; }

       		/// <summary>
		/// 主图url
		/// </summary>
		public string pic { get; set; }

       		/// <summary>
		/// 详情源码；描述长度不能超过5000个Utf-8字符
		/// </summary>
		public string description { get; set; }

       		/// <summary>
		/// 市场价（取值范围0.01-999999.99）; 此价格为分销售价
		/// </summary>
		public string market_price { get; set; }

       		/// <summary>
		/// 优惠价；此价格为原价
		/// </summary>
		public string discount_price { get; set; }

       		/// <summary>
		/// 商品分类1，由【商品分类接口】获取
		/// </summary>
		public string first_cid { get; set; }

       		/// <summary>
		/// 商品分类2，由【商品分类接口】获取；无此分类，则为0
		/// </summary>
		public string second_cid { get; set; }

       		/// <summary>
		/// 商品分类3，由【商品分类接口】获取；无此分类，则为0
		/// </summary>
		public string third_cid { get; set; }

       		/// <summary>
		/// 规格ID，0：无规格
		/// </summary>
		public string spec_id { get; set; }

       		/// <summary>
		/// 规格图片，当规格不为0时必传，格式形如：{红色:url}
		/// 或 规格1:url1  规格2:url2
		/// </summary>
		public string spec_pic { get; set; }

       		/// <summary>
		/// 手机端代发链接，长度：1-60字节
		/// </summary>
		public string mobile { get; set; }

       		/// <summary>
		/// 运费（首重量对应的物流公司首重运费）
		/// 为保证商品物流准确性，请务必保持与供应商商品的运费一致。
		/// </summary>
		public string weight { get; set; }

       		/// <summary>
		/// 版式，枚举值形如：xuanNormal:法式街拍-普通版；heBabi:妈咪包-非常简洁
		/// 版式列表请进入供应平台的【商品库-虚拟素材库】查看
		/// </summary>
		public string product_format { get; set; }

       		/// <summary>
		/// 支付方式，0:COD&amp;在线支付，1:支持COD，2:不支持COD
		/// </summary>
		public string pay_type { get; set; }

       		/// <summary>
		/// 一句话推荐语，14个文字以内
		/// </summary>
		public string recommend_remark { get; set; }

       		/// <summary>
		/// 品牌id值
		/// 品牌备案见：【品牌备案】
		/// </summary>
		public string brand_id { get; set; }

       		/// <summary>
		/// 分销预售类型 0 分销商品非预售，1 平台定金尾款，2分销全款预售
		/// </summary>
		public string presell_type { get; set; }

       		/// <summary>
		/// 预售发货时间距现在的时间，单位天，取值范围0-90
		/// </summary>
		public string presell_delay { get; set; }

       		/// <summary>
		/// 预售结束时间，YYYY-MM-DD hh:mm:ss形式，只到天。
		/// </summary>
		public string presell_end_time { get; set; }

       		/// <summary>
		/// 供应商发货期限
		/// </summary>
		public string delivery_delay_day { get; set; }

       		/// <summary>
		/// 品质报告文件，需要先调用上传品质报告接口上传，再使用文件ID
		/// </summary>
		public string quality_report { get; set; }

       		/// <summary>
		/// 品质报告文件，需要先调用上传品质报告接口上传，再使用文件ID
		/// </summary>
		public string class_quality { get; set; }
		///  category_leaf_id
		/// 类目叶子节点，public/getCategoryLeafID

		public string category_leaf_id { get; set; }

        
        public string GetApiName()
	    {
            return "/product/add";
	    }

        public string GetMethod()
	    {
	        return "product.add";
	    }

        /// <summary>
        /// Property names match the wire keys, so each Add line pairs a key with the property of
        /// the same name. A new field needs both a property and a line here.
        /// </summary>
        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("out_product_id", this.out_product_id);
            parameters.Add("name", this.name);
            parameters.Add("pic", this.pic);
            parameters.Add("description", this.description);
            // Prices are handed over as plain text. Nothing here checks the range given in the
            // property doc, so an out-of-range value reaches the request unchanged.
            parameters.Add("market_price", this.market_price);
            parameters.Add("discount_price", this.discount_price);
            parameters.Add("first_cid", this.first_cid);
            parameters.Add("second_cid", this.second_cid);
            // Add is called for second_cid and third_cid on every call. When a category level does
            // not exist, the caller must set "0" as the docs require rather than leave it null.
            parameters.Add("third_cid", this.third_cid);
            parameters.Add("spec_id", this.spec_id);
            // spec_pic is passed exactly as given. Building the {红色:url} form is the caller's job,
            // and the value must be set whenever spec_id is not "0".
            parameters.Add("spec_pic", this.spec_pic);
            parameters.Add("mobile", this.mobile);
            parameters.Add("weight", this.weight);
            parameters.Add("product_format", this.product_format);
            parameters.Add("pay_type", this.pay_type);
            parameters.Add("recommend_remark", this.recommend_remark);
            parameters.Add("brand_id", this.brand_id);
            parameters.Add("presell_type", this.presell_type);
            parameters.Add("presell_delay", this.presell_delay);
            // presell_end_time is not parsed or reformatted here. The caller must already supply
            // it in the YYYY-MM-DD hh:mm:ss form.
            parameters.Add("presell_end_time", this.presell_end_time);
            parameters.Add("delivery_delay_day", this.delivery_delay_day);
            parameters.Add("quality_report", this.quality_report);
            parameters.Add("class_quality", this.class_quality);
            // category_leaf_id is sent alongside the three cid levels, and nothing here makes one
            // form replace the other.
            parameters.Add("category_leaf_id", this.category_leaf_id);

	        return parameters;
	    }

	}
}
