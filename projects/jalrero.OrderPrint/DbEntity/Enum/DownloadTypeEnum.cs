using System;

namespace jalrero.OrderPrint.DbEntity.Enum
{
    /// <summary>
    /// Create and Update are incremental downloads; Push is the first full download.
    /// </summary>
    public enum DownloadTypeEnum
    {
        /// <summary>
        /// 新订单(增量下载)
        /// </summary>
        Create = 0,
        /// <summary>
        /// 更新订单(增量下载)
        /// </summary>
        Update = 1,
        /// <summary>
        /// 重量下载订单(首次下载)
        /// </summary>
        Push = 2,
        ReDown = 3
    }
}
