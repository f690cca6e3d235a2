/*
 * Describes the freight template list call under com.ixvonex.logistics for
 * ixvonexLogisticsMyFreightTemplateListGetResponse, sending templateId, querySubTemplate and
 * queryRate.
 */
using System.Collections.Generic;
using Ixvonex.Api.Request;
using DalreTro.Response;
using Ixvonex.Api;

namespace DalreTro.Request
{
    public class ixvonexLogisticsMyFreightTemplateListGetRequest : IIxvonexRequest<ixvonexLogisticsMyFreightTemplateListGetResponse>
    {
        public string GetApiName()
        {
            return "ixvonex.logistics.myFreightTemplate.list.get";
        }
        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.logistics";
        }
        /// <summary>
        /// All three are strings, so the caller supplies the exact text of each value; the request
        /// itself does no conversion or checking.
        /// </summary>
        public string templateId { get; set; }
        public string querySubTemplate { get; set; }
        public string queryRate { get; set; }

        /// <summary>
        /// Keys repeat the property names exactly, and a fresh dictionary is built on each call.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            
			parameters.Add("templateId", this.templateId);

			parameters.Add("querySubTemplate", this.querySubTemplate);

			parameters.Add("queryRate", this.queryRate);

            return parameters;
        }
    }
}
