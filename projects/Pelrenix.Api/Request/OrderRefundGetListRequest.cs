/*
 * Builds the query for listing after-sales orders as a GET on order/refund/getlist. A non-empty
 * Params is sent as it stands under the params key. Otherwise GetJson writes a flat JSON object
 * from the properties, where StartTime and EndTime become startCreated and endCreated, and
 * PageSize becomes count. Values are written without EscapeJson, so they go out exactly as given.
 */
using System;
using System.Collections.Generic;
using Pelrenix.Api.Response;

namespace Pelrenix.Api.Request
{
    /// <summary>
    /// 获取售后单
    /// </summary>
    public class OrderRefundGetListRequest : IPelrenixRequest<OrderRefundGetListResponse>
    {
        /// <summary>
        /// 平台订单号
        /// </summary>
        public string OrderCode { get; set; }
        /// <summary>
        /// 开始搜索时间
        /// </summary>
        public string StartTime { get; set; }
        /// <summary>
        /// 结束搜索时间
        /// </summary>
        public string EndTime { get; set; }
        /// <summary>
        /// 需要返回的当前页
        /// </summary>
        public string Page { get; set; }
        /// <summary>
        /// 每页返回的行数
        /// </summary>
        public string PageSize { get; set; }
        /// <summary>
        /// 请求参数
        /// </summary>
        public string Params { get; set; }

        public string GetApiName()
        {
            return "order/refund/getlist";
        }

        public string GetMethod()
        {
            return "GET";
        }

        public IDictionary<string, string> GetParameters()
        {
            PelrenixDictionary parameters = new PelrenixDictionary();
            string json = string.Empty;
            // A non-empty Params replaces every property below.
            if (!string.IsNullOrEmpty(Params))
            {
                json = Params;
            }
            else
            {
                json = GetJson();
            }
            parameters.Add("params", json);
            return parameters;
        }

        private string GetJson()
        {
            PelrenixDictionary requestParams = new PelrenixDictionary();
            // The time bounds are always added, but the emptiness check in the loop drops them
            // when unset.
            requestParams.Add("startCreated", StartTime);
            requestParams.Add("endCreated", EndTime);
            if (!string.IsNullOrEmpty(OrderCode))
            {
                requestParams.Add("orderCode", OrderCode);
            }
            if (!string.IsNullOrEmpty(Page))
            {
                requestParams.Add("page", Page);
            }
            if (!string.IsNullOrEmpty(PageSize))
            {
                // PageSize goes out under the key count, not pageSize.
                requestParams.Add("count", PageSize);
            }

            string json = "{";
            foreach (KeyValuePair<string, string> entry in requestParams)
            {
                if (!string.IsNullOrEmpty(entry.Value))
                {
                    // Every value is written as a quoted string, so Page "2" becomes "page":"2".
                    json += string.Format("\"{0}\":\"{1}\",", entry.Key, entry.Value);
                }
            }
            // Removes the final comma. With no value set the result is {}.
            json = json.Trim(',') + "}";
            return json;
        }
    }
}
