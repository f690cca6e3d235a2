/*
 * Describes the offline delivery send call under com.ixvonex.logistics for
 * ixvonexLogisticsOpDeliverySendOrderOfflineResponse. It carries the same six string fields and
 * path as the dummy request in this namespace and differs from it only in the API name.
 */
using System.Collections.Generic;
using Ixvonex.Api.Request;
using DalreTro.Response;
using Ixvonex.Api;

namespace DalreTro.Request
{
    public class ixvonexLogisticsOpDeliverySendOrderOfflineRequest : IIxvonexRequest<ixvonexLogisticsOpDeliverySendOrderOfflineResponse>
    {
        /// <summary>
        /// All six fields are strings; the request itself does no conversion or checking of them.
        /// </summary>
        public string sendGoods { get; set; }
        public string remarks { get; set; }
        public string gmtSend { get; set; }
        public string extBody { get; set; }
        public string extParam { get; set; }
        public string receiverInfo { get; set; }
        public string GetApiName()
        {
            return "ixvonex.logistics.OpDeliverySendOrder.offline";
        }
        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.logistics";
        }

        /// <summary>
        /// Adds all six keys on each call, each named exactly as its property.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            
			parameters.Add("sendGoods", this.sendGoods);

			parameters.Add("remarks", this.remarks);

			parameters.Add("gmtSend", this.gmtSend);

			parameters.Add("extBody", this.extBody);

			parameters.Add("extParam", this.extParam);

			parameters.Add("receiverInfo", this.receiverInfo);

            return parameters;
        }
    }
}
