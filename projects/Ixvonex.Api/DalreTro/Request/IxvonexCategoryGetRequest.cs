/*
 * Describes the category lookup under com.ixvonex.product for ixvonexCategoryGetResponse, with
 * categoryID as its only parameter.
 */
using System.Collections.Generic;
using Ixvonex.Api.Request;
using DalreTro.Response;
using Ixvonex.Api;

namespace DalreTro.Request
{
    public class ixvonexCategoryGetRequest : IIxvonexRequest<ixvonexCategoryGetResponse>
    {
        /// <summary>
        /// A long, handed to an IxvonexDictionary.Add overload that takes a long; a request whose
        /// categoryID is never set carries 0, not an absent value.
        /// </summary>
        public long categoryID { get; set; }
        public string GetApiName()
        {
            return "ixvonex.category.get";
        }
        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.product";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            
			parameters.Add("categoryID", this.categoryID);

            return parameters;
        }
    }
}
