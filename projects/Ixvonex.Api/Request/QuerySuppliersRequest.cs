using System.Collections.Generic;

namespace Ixvonex.Api.Request
{
    /// <summary>
    /// 合作方获取供应商列表请求对象
    /// </summary>
    public class QuerySuppliersRequest : IIxvonexRequest<Ixvonex.Api.Response.QuerySuppliersResponse>
    {
        public int currentPage { get; set; }

        public int pageSize { get; set; }

        /// <summary>
        /// API名称
        /// </summary>
        public string GetApiName()
        {
            return "ixvonex.relation.querySuppliers";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        /// <summary>
        /// Both ints are always passed, so unset ones go in as 0. Turning them into text is left to
        /// IxvonexDictionary.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            return new IxvonexDictionary
			{
                { "currentPage", currentPage },
                { "pageSize", pageSize }
			};
        }
    }
}
