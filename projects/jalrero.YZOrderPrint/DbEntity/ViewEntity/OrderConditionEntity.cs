// OrderConditionEntity: the download conditions that the order download service (DownloadOfYZOrderDetailService, part 189) reads; no part of
// this tool holds it, written after the other order tools' copies with the members this tool's files use.
using System;

namespace jalrero.YZOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 下载订单条件类
    /// </summary>
    public class OrderConditionEntity
    {
        /// <summary>
        /// 店铺id
        /// </summary>
        public int ShopId { get; set; }

        /// <summary>
        /// 订单状态（平台的状态名，空为全部）
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// 按创建时间（DownloadTypeEnum.CreateTime）或更新时间下载
        /// </summary>
        public string CreateOrUpdate { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        /// <summary>
        /// 按订单号下载时的订单号（分号分隔）
        /// </summary>
        public string OrderCodes { get; set; }

        /// <summary>
        /// 是否按订单号下载
        /// </summary>
        public bool IsSearchByCode { get; set; }

        /// <summary>
        /// 已有订单是否覆盖
        /// </summary>
        public bool IsCoverProperty { get; set; }

        /// <summary>
        /// 是否经服务端（订单推送库）下载
        /// </summary>
        public bool IsDownloadByTS { get; set; }
    }
}
