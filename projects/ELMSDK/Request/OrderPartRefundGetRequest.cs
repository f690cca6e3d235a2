/*
 * Request for the "order.partrefund.get" command, whose only business parameter is the order id,
 * sent as order_id in the JSON body.
 */
using System.Collections.Generic;
using ELMSDK.Common;
using ELMSDK.Response;
using Renrafen.CommonUtil;

namespace ELMSDK.Request
{
    public class OrderPartRefundGetRequest : IELMRequest<OrderPartRefundGetResponse>
    {
        public string OrderId;

        /// <summary>
        /// API名
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "order.partrefund.get";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public System.Collections.Generic.IDictionary<string, object> GetParameters()
        {
            // A null OrderId is removed by ELMClient.IgnoreNullParams, which leaves an empty JSON
            // object as the body.
            Dictionary<string, object> paramsDict = new Dictionary<string, object>
            {
                { "order_id", OrderId }
            };

            return paramsDict;
        }
    }
}
