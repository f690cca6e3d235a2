/*
 * Enumerations choosing the order-detail download service and the download kind, Create (0) or
 * Update (1).
 */
using System;

namespace jalrero.JGOrderPrint.DbEntity.Enum
{
    public enum DownloadOrderSysTypeEnum
    {
        DownloadOfTaobaoOrderDetailService = 0,
        DownloadOfPaipaiOrderDetailService = 1
    }

    public enum DownloadTypeEnum
    {
        Create,
        Update
    }
}
