using System.Collections.Generic;
using Ixvonex.Api.Request;
using DalreTro.Response;
using Ixvonex.Api;

namespace DalreTro.Request
{
    public class ixvonexCategoryLevelAttrGetRequest : IIxvonexRequest<ixvonexCategoryLevelAttrGetResponse>
    {
        public long catId { get; set; }
        public string pathValues { get; set; }
        public string GetApiName()
        {
            // Unlike the other calls, this name has no ixvonex prefix and sits under
            // cn.ixvonex.open. Keep the name and the path paired.
            return "category.level.attr.get";
        }
        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            
			parameters.Add("catId", this.catId);

			parameters.Add("pathValues", this.pathValues);

            return parameters;
        }
    }
}
