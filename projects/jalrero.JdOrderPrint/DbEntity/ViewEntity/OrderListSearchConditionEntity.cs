/*
 * Collects basic order-list search criteria, with paging, sorting, a shipping company id and a
 * province map.
 */
using System.Collections.Generic;

namespace jalrero.JdOrderPrint.DbEntity.ViewEntity
{
    public class OrderListSearchConditionEntity
    {
        public int shopId { get; set; }
        public int orderState { get; set; }
        public int printState { get; set; }
        public string keyWord { get; set; }
        public int orderTimeValue { get; set; }
        public int sortingStyle { get; set; }
        public int pageNum { get; set; }
        public int pageSize { get; set; }
        public string message { get; set; }
        public int unite { get; set; }
        public string combinationSort { get; set; }
        public int shipCompanyId { get; set; }
        /// <summary>
        /// The map is keyed by bool, so it holds at most two entries, one for true and one for
        /// false.
        /// </summary>
        public Dictionary<bool,string> dicProvinceId { get; set; }
    }
}
