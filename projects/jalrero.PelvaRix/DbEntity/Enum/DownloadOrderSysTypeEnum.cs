/*
 * Order download system types; one member only, with value 0.
 */
using System;

namespace jalrero.PelvaRix.DbEntity.Enum
{
    /// <summary>
    /// 下载订单系统类型枚举
    /// </summary>
    public enum DownloadOrderSysTypeEnum
    {
        DownloadOfGALLATOROrderDetailService = 0
    }
}
