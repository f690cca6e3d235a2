/*
 * Asks for one order's detail by POST to /order/detail with the shop id and order id, answered as
 * OrderDetailResponse.
 */
using ELVIVEL.Common;
using ELVIVEL.Response;
using System;
using System.Collections.Generic;

namespace ELVIVEL.Request
{
    public class OrderDetailRequest : IMTTHHRequest<OrderDetailResponse>
    {
        /// <summary>
        /// 门店id
        /// </summary>
        public string PoiId;
        /// <summary>
        /// 订单id
        /// </summary>
        public string OrderViewId;

        public string GetApiName()
        {
            return "/order/detail";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<string, object> GetParameters()
        {
            Dictionary<string, Object> dictionary = new Dictionary<string, object>();

            dictionary.Add("poi_id", PoiId);
            // The id is sent as a number. long.Parse throws for null, non-digit or out-of-range
            // text such as "12a", so OrderViewId must be set before GetParameters is called.
            dictionary.Add("order_view_id", long.Parse(OrderViewId));

            return dictionary;
        }
    }
}
