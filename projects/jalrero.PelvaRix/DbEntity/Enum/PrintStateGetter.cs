/*
 * Maps a print state to its Chinese label; All (-1) gets the label for every print state, and an
 * undefined value such as (PrintStateEnum)2 returns an empty string.
 */
using System;

namespace jalrero.PelvaRix.DbEntity.Enum
{
    /// <summary>
    /// 打印状态枚举类
    /// </summary>
    public class PrintStateGetter
    {
        public static string GetOrderStateByEnum(PrintStateEnum printState)
        {
            switch (printState)
            {
                case PrintStateEnum.All :
                    return "全部打印状态";
                case PrintStateEnum.WaitPrint :
                    return "未打印";
                case PrintStateEnum.HadPrinted :
                    return "已打印";
                default:
                    return "" ;
            }
        }
    }
}
