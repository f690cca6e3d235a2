/*
 * Asks for the properties of one leaf product category, with category_leaf_id as the only
 * parameter.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;

namespace JALDATRO.Request
{
    /// <summary>
    /// 获取抖音商品类目属性V2
	/// 此功能需提交工单申请
    /// </summary>
	public class GetCatePropertyV2Reuest : IDYXDRequest<GetCatePropertyV2Response>
	{

        public string GetApiName()
        {
            return "/product/getCatePropertyV2";
        }

        public string GetMethod()
        {
            return "product.getCatePropertyV2";
        }
		
		public long category_leaf_id { get; set; }
		
		public IDictionary<string, string> GetParameters()
		{
            MELLEDORDictionary parameters = new MELLEDORDictionary();
			// The id is a long and is always added; left unset it is 0 and is still passed on, so
			// callers set it before calling GetParameters.
			parameters.Add("category_leaf_id", this.category_leaf_id);
			return parameters;
		}
		
	}
}
