using System;
using Newtonsoft.Json;

namespace jalrero.DDDDOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 订单查询条件实体
    /// </summary>
    public class OrderConditionEntity
    {
        public int ShopId { get; set; }

        public int SysId { get; set; }

        /// <summary>
        /// State and OldState are kept as strings, not the state enums, so values must match what
        /// the search code compares against.
        /// </summary>
        public string State { get; set; }

        public string OldState { get; set; }

        public string RefundState { get; set; }

        /// <summary>
        /// 按某个时间作为搜索订单的基准
        /// </summary>
        public string CreateOrUpdate { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 根据订单批量订单号数组
        /// </summary>
        public string OrderCodes { get; set; }

        /// <summary>
        /// 根据订单批量订单号(true)还是按时间(false)
        /// </summary>
        public bool IsSearchByCode { get; set; }

        /// <summary>
        /// 覆盖属性标记
        /// </summary>
        public bool IsCoverProperty { get; set; }

        /// <summary>
        /// 按时间合并标记
        /// </summary>
        public bool IsSortProperty { get; set; }

        /// <summary>
        /// 卖家店铺
        /// </summary>
        public string mallMaskId { get; set; }
    }
}
