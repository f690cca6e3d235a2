/*
 * Builds the batch status query: a POST to /order/batchGetStatus with the shop id and order ids,
 * answered as OrderBatchGetStatusResponse through the IMTTHHRequest type argument.
 */
using ELVIVEL.Common;
using ELVIVEL.Response;
using System;
using System.Collections.Generic;

namespace ELVIVEL.Request
{
    public class OrderBatchGetStatusRequest : IMTTHHRequest<OrderBatchGetStatusResponse>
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
            return "/order/batchGetStatus";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<string, object> GetParameters()
        {
            Dictionary<string, Object> dictionary = new Dictionary<string, object>();

            dictionary.Add("poi_id", PoiId);
            // Unlike the single-order requests, the ids are sent as the raw string without
            // parsing, so nothing here checks their form.
            dictionary.Add("order_view_ids", OrderViewIds);

            return dictionary;
        }
    }
}
