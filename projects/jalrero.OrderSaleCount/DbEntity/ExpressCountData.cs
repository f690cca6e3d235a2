// ExpressCountData: one row of the courier statistics (no part holds it; its members are those that the tool's services, views and export set and read).
using System;

namespace jalrero.OrderSaleCount.DbEntity
{
    /// <summary>
    /// 快递统计：快递公司、快递单数、订单数
    /// </summary>
    public class ExpressCountData
    {
        public string ExpressCompany { get; set; }
        public int ExpressCount { get; set; }
        public int OrderCount { get; set; }
    }
}
