// ProductProfitData: one item of the item profit statistics (no part holds it; its members are those that the tool's services, views and export set and read).
using System;

namespace jalrero.OrderSaleCount.DbEntity
{
    /// <summary>
    /// 商品利润统计
    /// </summary>
    public class ProductProfitData
    {
        public string ProductPhoto { get; set; }
        public string ProductOuter { get; set; }
        public string ProductName { get; set; }
        public string ShopName { get; set; }
        public int ProductCount { get; set; }
        public decimal ProductCost { get; set; }
        public decimal ProductPrice { get; set; }
        public decimal ProductAmount { get; set; }
        public decimal ProductCostAmount { get; set; }
        public decimal ProductProfit { get; set; }
    }
}
