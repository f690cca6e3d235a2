using System;

namespace jalrero.OrderPrint.DbEntity.Enum
{
    /// <summary>
    /// -1 is only a filter value meaning all; stored print states are 0 or 1.
    /// </summary>
    public enum PrintStateEnum
    {
        /// <summary>
        /// 全部
        /// </summary>
        All = -1,
        /// <summary>
        /// 已打印
        /// </summary>
        HadPrinted = 1,
        /// <summary>
        /// 未打印
        /// </summary>
        WaitPrint = 0,
        全部 = All, 未打印 = WaitPrint, 已打印 = HadPrinted
    }
}
