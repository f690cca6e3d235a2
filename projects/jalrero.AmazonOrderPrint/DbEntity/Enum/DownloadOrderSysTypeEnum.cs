using System;

namespace jalrero.AmazonOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// Values are set explicitly, so reordering members keeps stored numbers unchanged.
    /// </summary>
    public enum DownloadOrderSysTypeEnum
    {
        DownloadOfAmazonOrderDetailService=0,
        DownloadOfPaipaiOrderDetailService=1,
        Amazon = DownloadOfAmazonOrderDetailService, Paipai = DownloadOfPaipaiOrderDetailService, MD = DownloadOfAmazonOrderDetailService // the names the register and the download service read (MD: the download service's default, this tool's platform)
    }
}
