/*
 * Builds the GET request for the list of orders awaiting delivery, passing the page number and
 * page size as parameters.
 */
using System.Collections.Generic;
using BRINEREN.Api.Response;

namespace BRINEREN.Api.Request
{
    /// <summary>
    /// 订单列表
    /// </summary>
    public class OrdersGetRequest : IBrinerenRequest<OrdersGetResponse>
    {
        /// <summary>
        /// 页码
        /// </summary>
        public int? PageNum { get; set; }

        /// <summary>
        /// 每页数量
        /// </summary>
        public int? PageLimit { get; set; }

        public string GetApiName()
        {
            return "/merchantapi/waitdeliveryorderlist";
        }

        public string GetMethod()
        {
            return "GET";
        }

        public IDictionary<string, string> GetParameters()
        {
            BrinerenDictionary parameters = new BrinerenDictionary();
            // The int? values go through the object overload of Add, so 2 becomes "2" and an unset
            // value is null and left out of the request.
            parameters.Add("pageNum", PageNum);
            parameters.Add("pageLimit", PageLimit);
            return parameters;
        }
    }
}
