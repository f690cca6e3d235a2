using System;


namespace jalrero.JdOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// Filter for downloading orders. StartTime and EndTime are non-nullable, so an unset one is
    /// DateTime.MinValue rather than null.
    /// </summary>
    public class OrderConditionEntity
    {
        /// <summary>
        /// 店铺ID
        /// </summary>
        public int ShopId { get; set; }

        /// <summary>
        /// 平台ID
        /// </summary>
        public int SysId { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// 订单查询方式：创建或者更新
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
        /// 订单Codes 
        /// </summary>
        public string OrderCodes { get; set; }

        /// <summary>
        /// Flag for searching by the codes in OrderCodes, which holds them all in a single string.
        /// </summary>
        public bool IsSearchByCode { get; set; }

        /// <summary>
        /// 是否下载订单的详细信息
        /// </summary>
        public bool IsContainProperty { get; set; }

        /// <summary>
        /// 是否下载订单对应的商品的图片
        /// </summary>
        public bool IsGetMainPicture { get; set; }
    }
}
