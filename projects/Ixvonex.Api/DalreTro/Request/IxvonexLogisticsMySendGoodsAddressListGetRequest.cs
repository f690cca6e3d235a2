/*
 * Describes the sender address list call under com.ixvonex.logistics for
 * ixvonexLogisticsMySendGoodsAddressListGetResponse; it has no properties and sends no parameters.
 */
using System.Collections.Generic;
using Ixvonex.Api.Request;
using DalreTro.Response;
using Ixvonex.Api;

namespace DalreTro.Request
{
    public class ixvonexLogisticsMySendGoodsAddressListGetRequest : IIxvonexRequest<ixvonexLogisticsMySendGoodsAddressListGetResponse>
    {
        public string GetApiName()
        {
            return "ixvonex.logistics.mySendGoodsAddress.list.get";
        }
        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.logistics";
        }

        /// <summary>
        /// Returns an empty dictionary rather than null, so the API name and path alone identify
        /// the call.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            

            return parameters;
        }
    }
}
