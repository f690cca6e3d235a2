// ProductScalesSortData: one item of the item sales ranking (no part holds it; its members are those that the tool's services, views and export set and read).
using System;

namespace jalrero.OrderSaleCount.DbEntity
{
    /// <summary>
    /// 商品销量排行
    /// </summary>
    public class ProductScalesSortData
    {
        public int ProductRank { get; set; }
        public string ProductOuterCode { get; set; }
        public string ProductName { get; set; }
        public string ProductPhoto { get; set; }
        public int ProductCount { get; set; }
        public string ProductProportion { get; set; }
    }
}
