/*
 * Describes the brand query under com.ixvonex.member for ixvonexMemberBrandQueryResponse, with
 * leafCatIds as its only parameter.
 */
using System.Collections.Generic;
using Ixvonex.Api.Request;
using DalreTro.Response;
using Ixvonex.Api;

namespace DalreTro.Request
{
    public class ixvonexMemberBrandQueryRequest : IIxvonexRequest<ixvonexMemberBrandQueryResponse>
    {
        /// <summary>
        /// A single string: several category ids have to be combined by the caller, since the
        /// request neither joins nor splits them.
        /// </summary>
        public string leafCatIds { get; set; }
        public string GetApiName()
        {
            return "ixvonex.member.brand.query";
        }
        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.member";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            
			parameters.Add("leafCatIds", this.leafCatIds);

            return parameters;
        }
    }
}
