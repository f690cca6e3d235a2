/*
 * Gives the Chinese label for a print state (all states, not printed or printed), and any other
 * value gives an empty string.
 */
using System;

namespace jalrero.AmazonOrderPrint.DbEntity.Enum
{
    public class PrintStateGetter
    {
        public static string GetOrderStateByEnum(PrintStateEnum printState)
        {
            switch (printState)
            {
                case PrintStateEnum.All:
                    return "全部打印状态";
                case PrintStateEnum.WaitPrint:
                    return "未打印";
                case PrintStateEnum.HadPrinted:
                    return "已打印";
                default:
                    return "";
            }
        }
    }
}
