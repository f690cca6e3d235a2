/*
 * Describes the ixvonex.category.get call on the com.ixvonex.product path for one category and
 * site. The caller fills categoryID and webSite, and GetParameters turns them into the request
 * dictionary.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using DalreTro.Response;
namespace DalreTro.Request { 
    
    public class CategoryGetRequest : IIxvonexRequest<CategoryGetResponse>
    {
        /// <summary>
        /// categoryID
        /// </summary>
        public long categoryID { get; set; }

        /// <summary>
        /// webSite
        /// </summary>
        public string webSite { get; set; }


        #region IIxvonexRequest Members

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
            IxvonexDictionary param = new IxvonexDictionary();
            // categoryID is a long with no guard. Left unset, it reaches Add as 0 rather than
            // being skipped, unlike the date fields some other requests check before adding.
            param.Add("categoryID", this.categoryID);
            param.Add("webSite", this.webSite);
            return param;
        }
        #endregion
    }
} 
