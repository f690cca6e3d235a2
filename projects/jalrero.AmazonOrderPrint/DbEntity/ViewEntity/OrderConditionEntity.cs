/*
 * Bundles order-search criteria as plain values; nothing checks that StartTime comes before
 * EndTime, and OrderCodes keeps all codes in one string.
 */
using System;

namespace jalrero.AmazonOrderPrint.DbEntity.ViewEntity
{
    public class OrderConditionEntity
    {
        public int ShopId { set; get; }
        public int SysId { set; get; }
        public string State { set; get; }
        public string CreateOrUpdate { set; get; }
        public DateTime StartTime { set; get; }
        public DateTime EndTime { set; get; }
        public string OrderCodes { set; get; }
        public bool IsSearchByCode { set; get; }
    }
}
