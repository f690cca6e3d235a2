/*
 * Builds the query for listing trade orders as a GET on order/trade/getlist. A non-empty Params is
 * sent as it stands under the params key. Otherwise GetJson writes a flat JSON object holding
 * orderStatus, startCreated, endCreated, page and count, leaving out empty values. CurPage and
 * PageSize are nullable ints, while the other fields are strings.
 */
using System;
using System.Collections.Generic;
using Pelrenix.Api.Response;

namespace Pelrenix.Api.Request
{
    /// <summary>
    /// 获取交易订单
    /// </summary>
    public class OrdersGetRequest : IPelrenixRequest<OrdersGetResponse>
    {
        /// <summary>
        /// 订单状态：
        /// 0:待支付,
        /// 5:已支付,
        /// 17:部分发货,
        /// 18:全部发货,
        /// 20:已关闭,
        /// 25:已取消,
        /// 27:售后待客服审核,
        /// 28:售后申请已拒绝,
        /// 30:已完成(卖家已发货的前提下订单被确认收货后状态为30),
        /// 35:部分完成,
        /// 40:全部收货
        /// </summary>
        public string OrderStatus { get; set; }
        /// <summary>
        /// 开始日期，查询范围的开始时间
        /// </summary>
        public string StartTime { get; set; }
        /// <summary>
        /// 结束日期，查询范围的结束时间
        /// </summary>
        public string EndTime { get; set; }
        /// <summary>
        /// 需要返回的当前页
        /// </summary>
        public int? CurPage { get; set; }
        /// <summary>
        /// 每页返回的行数
        /// </summary>
        public int? PageSize { get; set; }
        /// <summary>
        /// 请求参数
        /// </summary>
        public string Params { get; set; }

        public string GetApiName()
        {
            return "order/trade/getlist";
        }

        public string GetMethod()
        {
            return "GET";
        }

        public IDictionary<string, string> GetParameters()
        {
            PelrenixDictionary parameters = new PelrenixDictionary();
            string json = string.Empty;
            // A non-empty Params replaces all the properties.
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
            // OrderStatus is passed on as given, using the codes listed on the property, for
            // example "5" gives "orderStatus":"5".
            requestParams.Add("orderStatus", OrderStatus);
            requestParams.Add("startCreated", StartTime);
            requestParams.Add("endCreated", EndTime);
            // The object cast picks the dictionary's Add overload that takes an object, because an
            // int? is not a string. The stored text is then filtered and quoted like every other
            // value.
            requestParams.Add("page", (object)CurPage);
            requestParams.Add("count", (object)PageSize);

            string json = "{";
            foreach (KeyValuePair<string, string> entry in requestParams)
            {
                if (!string.IsNullOrEmpty(entry.Value))
                {
                    // Numbers are written inside quotes too, so the JSON carries page and count as
                    // strings.
                    json += string.Format("\"{0}\":\"{1}\",", entry.Key, entry.Value);
                }
            }
            // Removes the final comma. With no value set the result is {}.
            json = json.Trim(',') + "}";
            return json;
        }
    }
}
