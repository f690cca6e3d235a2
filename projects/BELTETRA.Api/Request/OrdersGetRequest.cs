/*
 * Describes the order-list query, sent by GET to "sqe/Order/get_order_list_v2" and parsed as
 * OrderDeliveryResponse's sibling OrdersGetResponse. Every property is an optional filter.
 * GetParameters maps each property to its query name, and BeltetraDictionary drops those left null
 * or empty.
 */
using BELTETRA.Api.Response;
using System.Collections.Generic;

namespace BELTETRA.Api.Request
{
    /// <summary>
    /// BELTETRA API: sqe.Order.get_order_list_v2 Request.
    /// </summary>
    public class OrdersGetRequest : IBeltetraRequest<OrdersGetResponse>
    {
        /// 订单状态
        public string OrderStatus { get; set; }

        /// 操作起始时间 
        public string StartTime { get; set; }

        /// 操作结束时间 
        public string EndTime { get; set; }

        /// 页码 
        public int? CurPage { get; set; }

        /// 单页返回记录，不填单页返回20条，最大100条
        public int? PageSize { get; set; }

        ///退款状态
        public string Status_Refund { get; set; }

        /// 商品ID，可多个ID用英文逗号隔开
        public string ProductId { get; set; }
        /// 商品标题模糊查询，可为空
        public string ProductName { get; set; }

        ///省 如110000
        public string Area { get; set; }
        ///付款开始时间
        public string Ps_Time { get; set; }

        ///付款结束时间
        public string Pe_Time { get; set; }

        ///订单号 可空
        public string OrderCode { get; set; }



        public string GetApiName()
        {
            return "sqe/Order/get_order_list_v2";
        }

        public string GetMethod()
        {
            return "GET";
        }

        public IDictionary<string, string> GetParameters()
        {
            // The paging values are int? and go through the object overload, so CurPage = 3 with
            // PageSize unset sends page=3 and no page_size. String filters, such as the time
            // ranges, are sent exactly as set.
            return new BeltetraDictionary
            {
                { "ctime_start", this.StartTime },
                { "ctime_end", this.EndTime },
                { "ps_time", this.Ps_Time }, 
                { "pe_time", this.Pe_Time },
                { "order_id", this.OrderCode },
                { "page", this.CurPage },
                { "page_size", this.PageSize },
                { "status_refund", this.Status_Refund },
                { "status", this.OrderStatus },
                { "id", this.ProductId },
                { "title", this.ProductName },
                { "area", this.Area }
            };
        }
    }
}
