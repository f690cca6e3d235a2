// ExpressStatisticsData: one day of the freight statistics (no part holds it; its members are those that the tool's services, views and export set and read).
using System;

namespace jalrero.OrderSaleCount.DbEntity
{
    /// <summary>
    /// 运费统计：日期、订单数、运费金额、实际运费、运费利润
    /// </summary>
    public class ExpressStatisticsData
    {
        public string SearchTime { get; set; }
        public long OrderCount { get; set; }
        public decimal ExpressAmount { get; set; }
        public decimal ExpressFee { get; set; }
        public decimal ExpressProfit { get; set; }
    }
}
