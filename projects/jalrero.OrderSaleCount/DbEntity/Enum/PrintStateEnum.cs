// PrintStateEnum of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/Enum/PrintStateEnum.cs (the same class of the Taobao order tool) and fitted to this tool.
using System;

namespace jalrero.OrderSaleCount.DbEntity.Enum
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
        // the names the statistics view's high search gives them
        ALL = All, PrintedLogistis = HadPrinted, PrintedDelevery = 2
    }
}
