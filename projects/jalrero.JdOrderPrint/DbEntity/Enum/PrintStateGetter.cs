/*
 * Names the PrintStateEnum values for display.
 */
using System;

namespace jalrero.JdOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 打印状态
    /// </summary>
    public enum PrintStateEnum
    {
        All = -1,
        HadPrinted = 1,//已打印
        WaitPrint = 0,//未打印
        /// <summary>
        /// Yes and No alias 1 and 0, so GetOrderStateByEnum(PrintStateEnum.Yes) returns "已打印".
        /// </summary>
        Yes = HadPrinted, No = WaitPrint
    }
    public class PrintStateGetter
    {
        /// <summary>
        /// 获取打印状态 按照PrintStateEnum
        /// </summary>
        /// <param name="printState"></param>
        /// <returns></returns>
        public static string GetOrderStateByEnum(PrintStateEnum printState)
        {
            // A value cast from any int other than -1, 0 or 1 returns an empty string.
            switch (printState)
            {
                case PrintStateEnum.All: return "全部打印状态";
                case PrintStateEnum.WaitPrint: return "未打印";
                case PrintStateEnum.HadPrinted: return "已打印";
                default: return "";
            }
        }
    }
}
