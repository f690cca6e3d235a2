using jalrero.DDDDOrderPrint.DbEntity;
using System;

namespace jalrero.DDDDOrderPrint.DbEntity.Enum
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
        WaitPrint = 0
    }
}
