// orderPayData: one row of the payment statistics (no part holds it; its members are those that the tool's services, views and export set and read).
using System;

namespace jalrero.OrderSaleCount.DbEntity
{
    /// <summary>
    /// 付款统计：付款状态(1已付款 0未付款)、订单数、占比
    /// </summary>
    public class orderPayData
    {
        public int PayStatus { get; set; }
        public long orderCount { get; set; }
        public string OrderProportion { get; set; }
    }
}
