/*
 * Describes the category attribute call under com.ixvonex.product for
 * ixvonexCategoryAttributeGetResponse, taking webSite and categoryID as strings.
 */
using System.Collections.Generic;
using Ixvonex.Api.Request;
using DalreTro.Response;
using Ixvonex.Api;

namespace DalreTro.Request
{
    public class ixvonexCategoryAttributeGetRequest : IIxvonexRequest<ixvonexCategoryAttributeGetResponse>
    {
        public string GetApiName()
        {
            return "ixvonex.category.attribute.get";
        }
        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.product";
        }
        public string webSite { get; set; }
        public string categoryID { get; set; }

        /// <summary>
        /// Builds a new dictionary on each call, keyed by the exact property names, so property
        /// changes made between calls are picked up.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            
			parameters.Add("webSite", this.webSite);

			parameters.Add("categoryID", this.categoryID);

            return parameters;
        }
    }
}
