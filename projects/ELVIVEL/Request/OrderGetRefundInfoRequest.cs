/*
 * Asks for one order's refund info by POST to /order/getRefundInfo. Unlike the batch form, it
 * takes no shop id, only the order id.
 */
using ELVIVEL.Common;
using ELVIVEL.Response;
using System;
using System.Collections.Generic;

namespace ELVIVEL.Request
{
    public class OrderGetRefundInfoRequest : IMTTHHRequest<OrderGetRefundInfoResponse>
    {
        /// <summary>
        /// 订单id
        /// </summary>
        public string OrderViewId;

        public string GetApiName()
        {
            return "/order/getRefundInfo";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<string, object> GetParameters()
        {
            Dictionary<string, Object> dictionary = new Dictionary<string, object>();

            // long.Parse makes this throw when OrderViewId is null or not a whole number within
            // long range.
            dictionary.Add("order_view_id", long.Parse(OrderViewId));

            return dictionary;
        }
    }
}
