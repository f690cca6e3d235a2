using System;

namespace jalrero.SelveFenOrderPrint.DbEntity.Enum
{
    public enum PrintStateEnum
    {
        /// <summary>
        /// All is -1 and is a filter value that is not a print state; 0 and 1 are the stored
        /// states.
        /// </summary>
        All = -1,
        /// <summary>
        ///  已打印
        /// </summary>
        HadPrinted = 1,
        /// <summary>
        ///   未打印
        /// </summary>
        WaitPrint = 0
    }
}
