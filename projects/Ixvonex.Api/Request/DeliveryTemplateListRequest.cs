/*
 * Wraps a single int code for the e56.delivery.template.list operation on the cn.ixvonex.open
 * path.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using Ixvonex.Api.Response;
using Newtonsoft.Json;
namespace Ixvonex.Api.Request { 
    
    public class DeliveryTemplateListRequest : IIxvonexRequest<DeliveryTemplateListResponse>
    {
        /// <summary>
        /// code
        /// </summary>
        public int Code { get; set; }

        #region IIxvonexRequest Members

        public string GetApiName()
        {
            return "e56.delivery.template.list";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary param = new IxvonexDictionary();
			// Code is an int with no guard, so an unset request sends code 0.
			param.Add("code", this.Code);

            return param;
        }
        #endregion
    }
} 
