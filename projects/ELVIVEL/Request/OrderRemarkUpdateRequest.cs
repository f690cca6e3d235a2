/*
 * Sets the shop remark on an order by POST to /order/remark/update, sending the shop id, the
 * numeric order id and the remark text, and is answered as OrderRemarkUpdateResponse.
 */
using ELVIVEL.Common;
using ELVIVEL.Response;
using System;
using System.Collections.Generic;

namespace ELVIVEL.Request
{
    public class OrderRemarkUpdateRequest : IMTTHHRequest<OrderRemarkUpdateResponse>
    {
        /// <summary>
        /// 酒店ID
        /// </summary>
        public string PoiId;
        /// <summary>
        /// 美团订单ID
        /// </summary>
        public string OrderViewId;
        /// <summary>
        /// 门店备注
        /// </summary>
        public string PoiRemark;

        public string GetApiName()
        {
            return "/order/remark/update";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<string, object> GetParameters()
        {
            Dictionary<string, Object> dictionary = new Dictionary<string, object>();

            dictionary.Add("poi_id", PoiId);
            // long.Parse throws before any dictionary is returned if OrderViewId is null or not a
            // valid long, so the id's form is checked here.
            dictionary.Add("order_view_id", long.Parse(OrderViewId));
            dictionary.Add("poi_remark", PoiRemark);

            return dictionary;
        }
    }
}
