using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using Ixvonex.Api.Response;
using Newtonsoft.Json;
namespace Ixvonex.Api.Request { 
    
    /// <summary>
    /// Lists categories under a parent. getAllChildren is sent as the letter flag "T" or "F", not
    /// as a bool.
    /// </summary>
    public class CategoryGetCatListByParentIdRequest : IIxvonexRequest<CategoryGetCatListByParentIdResponse>
    {
        /// <summary>
        /// parentCategoryID
        /// </summary>
        public long ParentCategoryID { get; set; }

        /// <summary>
        /// getAllChildren
        /// </summary>
        public bool GetAllChildren { get; set; }

        #region IIxvonexRequest Members

        public string GetApiName()
        {
            return "category.getCatListByParentId";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary param = new IxvonexDictionary();
            param.Add("parentCategoryID", this.ParentCategoryID);
            
            // "F" is added first. "T" is added afterwards only when GetAllChildren is true, so the
            // final value depends on how IxvonexDictionary handles a repeated key.
            param.Add("getAllChildren", "F");
            if (this.GetAllChildren)
			{
				param.Add("getAllChildren", "T");
			}
            return param;
        }
        #endregion
    }
} 
