/*
 * Wraps one product id for the ixvonex.distributor.downloadConsignSell operation on the
 * cn.ixvonex.open path. GetParameters is the only place the id leaves the object.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using DalreTro.Response;
namespace DalreTro.Request { 
    
    public class DownloadConsignSellRequest : IIxvonexRequest<DownloadConsignSellResponse>
    {
        /// <summary>
        /// productId
        /// </summary>
        public long ProductID { get; set; }

        #region IIxvonexRequest Members

        public string GetApiName()
        {
            return "ixvonex.distributor.downloadConsignSell";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary param = new IxvonexDictionary();
            // ProductID is a long with no check, so a request built without setting it carries 0
            // as productId.
            param.Add("productId", this.ProductID);
            
            return param;
        }
        #endregion
    }
} 
