// ScalesStatisticsData: one day of the sales statistics (no part holds it; its members are those that the tool's services, views and export set and read).
using System;

namespace jalrero.OrderSaleCount.DbEntity
{
    /// <summary>
    /// 销售统计：日期、订单数、订单金额
    /// </summary>
    public class ScalesStatisticsData
    {
        public string SearchTime { get; set; }
        public long OrderCount { get; set; }
        public decimal OrderAmount { get; set; }
    }
}
