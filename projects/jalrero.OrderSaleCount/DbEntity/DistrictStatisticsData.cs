// DistrictStatisticsData: one row of the area statistics (no part holds it; its members are those that the tool's services, views and export set and read).
using System;

namespace jalrero.OrderSaleCount.DbEntity
{
    /// <summary>
    /// 地区统计：省份、买家数、占比
    /// </summary>
    public class DistrictStatisticsData
    {
        public string DistrictName { get; set; }
        public long BuyerCount { get; set; }
        public string DistrictProportion { get; set; }
    }
}
