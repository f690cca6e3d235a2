/*
 * Builds the order-list request. Six integer properties set by the caller are placed into an
 * MTDictionary under snake_case keys, and GetApiName supplies the method name that goes out with
 * them.
 */
using RALVENIX.Api;
using RALVENIX.Api.Request;
using RALVENIX.response;
using System;
using System.Collections.Generic;

namespace RALVENIX.request
{
    /// <summary>
    /// 获取订单列表
    /// </summary>
    public class GetOrderListRequest : IMTRequest<GetOrderListResponse>
    {

        /// <summary>
        /// 流程状态：2- 已支付
        /// </summary>
        public Int32 ProcessStatus { get; set; }
        /// <summary>
        /// 售后状态：0-无售后 1-部分售后 2-全部售后
        /// </summary>
        public Int32 RefundStatus { get; set; }
        /// <summary>
        /// 支付时间段开始时间
        /// </summary>
        public Int32 StartSuccessTime { get; set; }
        /// <summary>
        /// 支付时间段结束时间
        /// </summary>
        public Int32 EndSuccessTime { get; set; }
        /// <summary>
        /// 当前页
        /// </summary>
        public Int32 Page { get; set; }
        /// <summary>
        /// 页尺寸
        /// </summary>
        public Int32 PageSize { get; set; }

        /// <summary>
        /// The generic argument of IMTRequest links this API name to GetOrderListResponse as the
        /// type of its result.
        /// </summary>
        public string GetApiName()
        {
            return "mt.order.list.get";
        }
        public IDictionary<string, string> GetParameters()
        {
            // These keys must match the API's field names exactly, because the C# property names
            // are not sent.
            MTDictionary paramters = new MTDictionary();
            paramters.Add("process_status", ProcessStatus);
            paramters.Add("refund_status", RefundStatus);
            paramters.Add("start_success_time", StartSuccessTime);
            paramters.Add("end_success_time", EndSuccessTime);
            paramters.Add("page", Page);
            paramters.Add("page_size", PageSize);
            return paramters;
        }
    }
}
