using System;

namespace jalrero.AmazonOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// Values are set explicitly, so reordering members keeps stored numbers unchanged.
    /// </summary>
    public enum DownloadOrderSysTypeEnum
    {
        DownloadOfAmazonOrderDetailService=0,
        DownloadOfPaipaiOrderDetailService=1
    }
}
