/*
 * Reports shipment of an order by POST to /order/perform. It sends the order id as a number and
 * the tracking entries as one JSON string.
 */
using ELVIVEL.Common;
using ELVIVEL.Response;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ELVIVEL.Request
{
    /*
     *   代发货
     * 
     */


    public class OrderPerformRequest : IMTTHHRequest<OrderPerformResponse>
    {
        /// <summary>
        /// 订单id
        /// </summary>
        public string OrderViewId;
        /// <summary>
        /// 物流信息
        /// </summary>
        public List<express_info> ExpressInfoList;

        /// <summary>
        /// One tracking entry. With no JsonProperty attributes, Newtonsoft writes it under its
        /// property names, as in {"expressCode":"X","expressNo":"1"}.
        /// </summary>
        public class express_info
        {
            private string expressCode_;
            private string expressNo_;

            /// <summary>
            /// 快递公司编码
            /// </summary>
            public string expressCode { get => expressCode_; set => expressCode_ = value; }
            public string expressNo { get => expressNo_; set => expressNo_ = value; }
        }
        public string GetApiName()
        {
            return "/order/perform";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<string, object> GetParameters()
        {
            Dictionary<string, Object> dictionary = new Dictionary<string, object>();

            dictionary.Add("order_view_id", long.Parse(OrderViewId));
            // The list is nested as a serialized string, not as an object. A null list is sent as
            // the text "null" and an empty one as "[]".
            dictionary.Add("express_info_list", JsonConvert.SerializeObject(ExpressInfoList));
            return dictionary;
        }
    }
}
