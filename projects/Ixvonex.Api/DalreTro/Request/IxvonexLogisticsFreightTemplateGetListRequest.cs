/*
 * Describes the freight template list call under com.ixvonex.logistics for
 * ixvonexLogisticsFreightTemplateGetListResponse, with webSite as its only parameter.
 */
using System.Collections.Generic;
using Ixvonex.Api.Request;
using DalreTro.Response;
using Ixvonex.Api;

namespace DalreTro.Request
{
    public class ixvonexLogisticsFreightTemplateGetListRequest : IIxvonexRequest<ixvonexLogisticsFreightTemplateGetListResponse>
    {
        public string GetApiName()
        {
            return "ixvonex.logistics.freightTemplate.getList";
        }
        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.logistics";
        }
        public string webSite { get; set; }
        /// <summary>
        /// Builds a fresh dictionary on each call; the key matches the property name exactly,
        /// including its case.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            
			parameters.Add("webSite", this.webSite);

            return parameters;
        }
    }
}
