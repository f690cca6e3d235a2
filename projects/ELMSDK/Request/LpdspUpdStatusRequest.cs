/*
 * Request for the "common.lpdsp.updstatus" command: an order id plus a waybill status object,
 * which ELMClient.Execute places together in the JSON body.
 */
using System;
using System.Collections.Generic;
using ELMSDK.Common;
using ELMSDK.Response;
using Renrafen.CommonUtil;

namespace ELMSDK.Request
{
    public class LpdspUpdStatusRequest : IELMRequest<LpdspUpdStatusResponse>
    {
        public string OrderId;
        /// <summary>
        /// Serialized as a nested JSON object under the key "UpdateWaybillStatusReq". A null here
        /// drops the key, while null properties inside the object are still written as JSON nulls.
        /// </summary>
        public UpdateWaybillStatusReq UpdateWaybillStatusReq;
        /// <summary>
        /// API名
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "common.lpdsp.updstatus";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public System.Collections.Generic.IDictionary<string, object> GetParameters()
        {
            Dictionary<string, object> paramsDict = new Dictionary<string, object>
            {
                { "order_id", OrderId },
                { "UpdateWaybillStatusReq", UpdateWaybillStatusReq },
            };

            return paramsDict;
        }
    }

    /// <summary>
    /// These classes have no JsonProperty attributes, so their JSON names are the property names
    /// exactly, such as requestId and, in extInfo, DELIVERY_BILL_ID.
    /// </summary>
    public class UpdateWaybillStatusReq {
        public String requestId { get; set; }
        public String source { get; set; }
        public String isTest { get; set; }
        public String waybillId { get; set; }
        public String entityId { get; set; }
        public String statusCode { get; set; }
        public String subStatusCode { get; set; }
        /// <summary>
        /// Times and status codes are all strings and are sent as given.
        /// </summary>
        public String occurredAt { get; set; }
        public deliveryProviderDTO deliveryProviderDTO { get; set; }
        public extInfo extInfo { get; set; }

    }
    public class deliveryProviderDTO {
        public String partner { get; set; }
    }
    public class extInfo {
        public String DELIVERY_BILL_ID { get; set; }
        public String DELIVERY_CORP_ID { get; set; }
        public String DELIVERY_CORP_NAME { get; set; }

    }
}
