// PrintStateEnum (this tool's copy after the order query tool's): copied from projects/jalrero.OrderPrint/DbEntity/Enum/PrintStateEnum.cs (the same class of the Taobao order tool) and fitted to this tool.
using System;

namespace jalrero.WeldeNo.DbEntity.Enum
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
        全部 = All, 未打印 = WaitPrint, 已打印 = HadPrinted,
        // the names this tool's order list gives the same states
        AllUnprinted = WaitPrint, ExpressPrinted = HadPrinted,
        // the names this tool's order list gives them
        ShowAll = All, NowNotPrinted = WaitPrint, NowPrinted = HadPrinted
    }
}
