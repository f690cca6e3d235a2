using System;

namespace jalrero.OrderPrint.DbEntity.Enum
{
    /// <summary>
    /// Values double as service selectors for the order download source.
    /// </summary>
    public enum DownloadOrderSysTypeEnum
    {
        /// <summary>
        /// 淘宝
        /// </summary>
        DownloadOfTaobaoOrderDetailService = 0,
        /// <summary>
        /// 拍拍
        /// </summary>
        DownloadOfPaipaiOrderDetailService = 1
    }
}
