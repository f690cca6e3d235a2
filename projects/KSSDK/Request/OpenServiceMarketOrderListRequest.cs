/*
 * Builds a paged GET call that lists service-market orders between two DateTime bounds, with a
 * time type, a status code, a page size and a page number. Both maps hold the same six keys in the
 * same order, and in each map the bounds become KSUtil timestamp strings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Response;
using KSSDK.Common;


namespace KSSDK.Request
{
    public class OpenServiceMarketOrderListRequest : IKSRequest<OpenServiceMarketOrderListResponse>
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime startTime;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime endTime;
        /// <summary>
        /// 时间类型
        /// </summary>
        public int queryType;
        /// <summary>
        /// 订单状态，1-等待付款，2-已付款，3-交易取消，4-交易成功，9-交易关闭
        /// </summary>
        public int status;
        /// <summary>
        /// 分页大小
        /// </summary>
        public int pageSize;
        /// <summary>
        /// 页码
        /// </summary>
        public int pageNum;

        public string GetApiName()
        {
            return "/open/service/market/order/list";
        }

        public string GetMethod()
        {
            return "open.service.market.order.list";
        }

        public string GetOrPost()
        {
            return "GET";
        }

        public IDictionary<string, string> GetParameters()
        {
            var parameters = new KSDictionary();
            // GetTimeStamp is called again for each map, so the string and object forms are built
            // independently from the same fields.
            parameters.Add("startTime", KSUtil.GetTimeStamp(this.startTime));
            parameters.Add("endTime", KSUtil.GetTimeStamp(this.endTime));
            parameters.Add("queryType", this.queryType);
            parameters.Add("status", this.status);
            parameters.Add("pageSize", this.pageSize);
            parameters.Add("pageNum", this.pageNum);
            return parameters;
        }

        public IDictionary<string, object> GetParametersForObj()
        {
            var parameters = new Dictionary<string, object>();
            // Here the timestamps remain strings rather than longs as in the seller-order list
            // requests, so this map has no long.Parse step.
            parameters.Add("startTime", KSUtil.GetTimeStamp(this.startTime));
            parameters.Add("endTime", KSUtil.GetTimeStamp(this.endTime));
            // The four int fields default to 0 if they are never assigned, and 0 is then sent as
            // it is; pageNum and pageSize are not checked.
            parameters.Add("queryType", this.queryType);
            parameters.Add("status", this.status);
            parameters.Add("pageSize", this.pageSize);
            parameters.Add("pageNum", this.pageNum);
            return parameters;
        }
    }
}
