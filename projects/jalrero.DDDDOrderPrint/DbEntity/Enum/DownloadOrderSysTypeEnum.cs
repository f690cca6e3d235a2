/*
 * Declares an enum with a single member, DownloadOfCJDDOrderDetailService, equal to 0.
 */
using System;

namespace jalrero.DDDDOrderPrint.DbEntity.Enum
{
    public enum DownloadOrderSysTypeEnum
    {
        DownloadOfCJDDOrderDetailService = 0
    }
}
