/*
 * Request for a single attribute by ID: ApiName gives the remote method name, and PrepareParam
 * puts AttrId and Field into the parameter map under camel-case keys.
 */
using BeltaRel.Request;
using BeltaRel.Response;
using BeltaRel.response.category;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BeltaRel.request.ware
{
    ///<summary>
    /// jingdong.category.read.findAttrById
    /// 属性分类回写接口，拉取单个属性
    ///</summary>
    public class CategoryReadFindAttrByIdRequest : JdRequestBase<CategoryReadFindAttrByIdResponse>
    {
        	///<summary>
		/// 属性分类ID
		///</summary>
        public string AttrId { get; set; }

        	    	 ///<summary>
    	 /// 返回的属性信息字段名
    	 ///</summary>
       public string Field { get; set; }

        public override string ApiName
        {
            get
            {
                return "jingdong.category.read.findAttrById";
            }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
                        // Both keys are added even when their values are null; adding a key that
                        // already exists would throw.
                        paramters.Add("attrId", this.AttrId);
                        paramters.Add("field", this.Field);
        }

        
    }
}
