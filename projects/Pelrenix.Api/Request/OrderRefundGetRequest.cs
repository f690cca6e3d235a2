/*
 * Builds the query for one after-sales order as a GET on order/refund/get. A non-empty Params is
 * sent as it stands under the params key. Otherwise GetJson writes a flat JSON object from the two
 * codes and the time range, leaving out any value that is empty. Values are written without
 * escaping.
 */
using System;
using System.Collections.Generic;
using Pelrenix.Api.Response;

namespace Pelrenix.Api.Request
{
    /// <summary>
    /// 获取指定售后单
    /// </summary>
    public class OrderRefundGetRequest : IPelrenixRequest<OrderRefundGetResponse>
    {
        /// <summary>
        /// 平台订单号
        /// </summary>
        public string OrderCode { get; set; }
        /// <summary>
        /// 平台售后单号
        /// </summary>
        public string ExOrderCode { get; set; }
        /// <summary>
        /// 开始搜索时间
        /// </summary>
        public string StartTime { get; set; }
        /// <summary>
        /// 结束搜索时间
        /// </summary>
        public string EndTime { get; set; }
        /// <summary>
        /// 请求参数
        /// </summary>
        public string Params { get; set; }

        public string GetApiName()
        {
            return "order/refund/get";
        }

        public string GetMethod()
        {
            return "GET";
        }

        public IDictionary<string, string> GetParameters()
        {
            PelrenixDictionary parameters = new PelrenixDictionary();
            string json = string.Empty;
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
            // All four keys are added without a check, so the loop below is what filters out unset
            // properties.
            requestParams.Add("startCreated", StartTime);
            requestParams.Add("endCreated", EndTime);
            requestParams.Add("orderCode", OrderCode);
            requestParams.Add("exOrderCode", ExOrderCode);

            string json = "{";
            foreach (KeyValuePair<string, string> entry in requestParams)
            {
                if (!string.IsNullOrEmpty(entry.Value))
                {
                    // Writes each value quoted and unescaped, followed by a comma.
                    json += string.Format("\"{0}\":\"{1}\",", entry.Key, entry.Value);
                }
            }
            // Removes the final comma. If only OrderCode "A1" is set, the result is
            // {"orderCode":"A1"}, and with nothing set it is {}.
            json = json.Trim(',') + "}";
            return json;
        }
    }
}
