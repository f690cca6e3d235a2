/*
 * Requests one product through ixvonex.product.get on the com.ixvonex.product path. It is keyed by
 * a numeric productID, with webSite and scene strings added alongside.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using DalreTro.Response;
namespace DalreTro.Request { 
    
    public class ixvonexProductGetRequest : IIxvonexRequest<ixvonexProductGetResponse>
    {
        /// <summary>
        /// productID
        /// </summary>
        public long productID { get; set; }

        /// <summary>
        /// webSite
        /// </summary>
        public string webSite { get; set; }

        /// <summary>
        /// scene
        /// </summary>
        public string scene { get; set; }


        #region IIxvonexRequest Members

        public string GetApiName()
        {
            return "ixvonex.product.get";
        }

        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.product";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary param = new IxvonexDictionary();
            // productID is a long, so an unset value reaches Add as 0 rather than being left out.
            param.Add("productID", this.productID);
            param.Add("webSite", this.webSite);
            // scene is sent as whatever string the caller set, including null. No default is
            // supplied here.
            param.Add("scene", this.scene);
            return param;
        }
        #endregion
    }
} 
