/*
 * Describes the batch refund-info query: a fixed POST to /order/batchGetRefundInfo whose body has
 * the shop id and the order ids. The reply is typed as OrderBatchGetRefundInfoResponse through the
 * IMTTHHRequest type argument.
 */
using ELVIVEL.Common;
using ELVIVEL.Response;
using System;
using System.Collections.Generic;

namespace ELVIVEL.Request
{
    public class OrderBatchGetRefundInfoRequest : IMTTHHRequest<OrderBatchGetRefundInfoResponse>
    {
        /// <summary>
        /// 门店id
        /// </summary>
        public string PoiId;
        /// <summary>
        /// 订单id
        /// </summary>
        public string OrderViewIds;

        public string GetApiName()
        {
            return "/order/batchGetRefundInfo";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<string, object> GetParameters()
        {
            Dictionary<string, Object> dictionary = new Dictionary<string, object>();

            dictionary.Add("poi_id", PoiId);
            // OrderViewIds is sent as the given string without parsing, so any joining of several
            // ids must already be in it.
            dictionary.Add("order_view_ids", OrderViewIds);

            return dictionary;
        }
    }
}
