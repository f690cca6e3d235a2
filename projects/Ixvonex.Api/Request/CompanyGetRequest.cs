/*
 * Builds the company.get request for one member on the cn.ixvonex.open path. It always sends a
 * returnFields value, chosen by whether the caller supplied one.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using Ixvonex.Api.Response;
using Newtonsoft.Json;
namespace Ixvonex.Api.Request { 
    public class CompanyGetRequest : IIxvonexRequest<CompanyGetResponse>
    {
        /// <summary>
        /// memberId
        /// </summary>
        public string MemberId { get; set; }

        /// <summary>
        /// returnFields
        /// </summary>
        public string ReturnFields { get; set; }

        #region IIxvonexRequest Members

        public string GetApiName()
        {
            return "company.get";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary param = new IxvonexDictionary();
			param.Add("memberId", this.MemberId);

            // Null and empty are treated alike: either falls back to the fixed field list below.
            // Any other value, even whitespace, is sent verbatim in place of that list.
            if (string.IsNullOrEmpty(this.ReturnFields))
            {
                param.Add("returnFields", "companyId,companyName,companyNameEN,bizModel,bizPlace,productionService,companyCategoryInfo,profile,homepageUrl");
            }
            else
            {
                param.Add("returnFields", this.ReturnFields);
            }
            return param;
        }
        #endregion
    }
} 
