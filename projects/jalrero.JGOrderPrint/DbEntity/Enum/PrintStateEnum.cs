/*
 * Print states where All (-1) sits outside WaitPrint 0 and HadPrinted 1.
 */
using System;

namespace jalrero.JGOrderPrint.DbEntity.Enum
{
    public enum PrintStateEnum
    {
        All = -1,
        HadPrinted = 1,
        WaitPrint = 0
    }
}
