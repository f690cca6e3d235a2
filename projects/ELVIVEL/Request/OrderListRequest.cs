/*
 * Pages through a shop's orders by POST to /order/list, filtered by a time window, an order state
 * and an after-sale state. Cursor carries the paging position between calls. Unset state filters
 * fall back to the all-orders code.
 */
using ELVIVEL.Common;
using ELVIVEL.Response;
using System;
using System.Collections.Generic;

namespace ELVIVEL.Request
{
    public class OrderListRequest : IMTTHHRequest<OrderListResponse>
    {
        /// <summary>
        /// 酒店ID
        /// </summary>
        public string PoiId;
        /// <summary>
        /// 开始时间
        /// </summary>
        public long StartTime;

        /// <summary>
        /// 结束时间
        /// </summary>
        public long EndTime;
        /// <summary>
        /// 1-全部订单2-待发货订单3-配送中订单4-已完成订单，订单完成后15分钟内可操作5-已取消订单(withdraw_status非空的取消)6-已关闭订单7-待退款
        /// </summary>
        public int Status;

        /// <summary>
        /// 1-全部订单(包括已退款、退款中、已提交、已拒接)2-已退款订单3-退款中订单4-已提交订单5-已拒绝(after_status非空)
        /// </summary>
        public int AfterSaleStatus;
        /// <summary>
        /// 游标
        /// </summary>
        public string Cursor;

        public string GetApiName()
        {
            return "/order/list";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<string, object> GetParameters()
        {
            Dictionary<string, Object> dictionary = new Dictionary<string, object>();

            dictionary.Add("poi_id", PoiId);
            dictionary.Add("start_time", StartTime);
            dictionary.Add("end_time", EndTime);
            // An unset Status is int's default 0, which is not a listed code, so 0 is sent as 1
            // (all orders). Any other value, in range or not, goes through as given.
            dictionary.Add("status", Status == 0 ? 1 : Status);
            // The after-sale filter is defaulted the same way: 0 becomes 1, while a set value such
            // as 3 stays 3.
            dictionary.Add("after_sale_status", AfterSaleStatus == 0 ? 1 : AfterSaleStatus);
            dictionary.Add("cursor", Cursor);

            return dictionary;
        }
    }
}
