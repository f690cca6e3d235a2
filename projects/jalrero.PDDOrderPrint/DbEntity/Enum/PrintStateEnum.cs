// PrintStateEnum: this tool's copy of the same class of another order tool (projects/jalrero.DDDDOrderPrint/DbEntity/Enum); no part holds this tool's.
using jalrero.PDDOrderPrint.DbEntity;
using System;

namespace jalrero.PDDOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 打印状态
    /// </summary>
    public enum PrintStateEnum
    {
        /// <summary>
        /// All is -1 so it can select every order in a filter, apart from the stored 0 and 1 print
        /// flags.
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
        /// <summary>
        /// 未打印（订单列表的打印状态筛选所用的名称）
        /// </summary>
        UnPrinted = WaitPrint,
        /// <summary>
        /// 已打印（订单列表的打印状态筛选所用的名称）
        /// </summary>
        Printed = HadPrinted
    }
}
