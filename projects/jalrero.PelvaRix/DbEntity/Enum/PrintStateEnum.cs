/*
 * Print state filter: -1 means all, 0 unprinted, 1 printed.
 */
using System;

namespace jalrero.PelvaRix.DbEntity.Enum
{
    /// <summary>
    /// 打印状态枚举
    /// </summary>
    public enum PrintStateEnum
    {
        All = -1,
        HadPrinted = 1,
        WaitPrint = 0
    }
}
