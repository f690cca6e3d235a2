/*
 * Declares the download kind, Create (0) or Update (1), and the two download service choices.
 */
using System;

namespace jalrero.JdOrderPrint.DbEntity.Enum
{
    //下载的类型
    public enum DownloadTypeEnum
    {
        Create,
        Update
    }
    //下载的平台(枚举)
    public enum DownloadOrderSysTypeEnum
    {
        DownloadOfTaobaoOrderDetailService,
        DownloadOfPaipaiOrderDetailService
    }
}
