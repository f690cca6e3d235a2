using System;


namespace jalrero.PDDOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 搜集订单查询条件
    /// </summary>
    public class OrderConditionEntity
    {
        /// <summary>
        /// 搜集ShopId
        /// </summary>
        public int ShopId { get; set; }
        /// <summary>
        /// 搜集SysId
        /// </summary>
        public int SysId { get; set; }
        /// <summary>
        /// 搜集State
        /// </summary>
        public string State { get; set; }
        /// <summary>
        /// 搜集OldState
        /// </summary>
        public string OldState { get; set; }
        
        /// <summary>
        /// 搜集退款状态
        /// </summary>
        public string RefundState { get; set; }
        /// <summary>
        /// 创建时间或更新时间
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
        /// 长度在10到10个订单号之间查询用or查
        /// </summary>
        public string OrderCodes { get; set; }
        /// <summary>
        /// 长度小于10用like '%%'
        /// </summary>
        public bool IsSearchByCode { get; set; }
         /// <summary>
        /// 属性是否覆盖
        /// </summary>
        public bool IsCoverProperty { get; set; }
        /// <summary>
        /// 是否排序属性
        /// </summary>
        public bool IsSortProperty { get; set; }
        /// <summary>
        /// 是否按旗舰版下载，默认为false
        /// </summary>
        public bool IsByTs { get; set; }
    }
}
