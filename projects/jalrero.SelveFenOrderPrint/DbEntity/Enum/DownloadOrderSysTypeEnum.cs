/*
 * Numbers the two order detail download services as 0 and 1.
 */
using System;

namespace jalrero.SelveFenOrderPrint.DbEntity.Enum
{
    public enum DownloadOrderSysTypeEnum
    {
        DownloadOfTaobaoOrderDetailService = 0,
        DownloadOfPaipaiOrderDetailService = 1
    }
}
