/*
 * Turns a PrintStateEnum value into a fixed Chinese display label with a switch: All, WaitPrint
 * and HadPrinted each map to their own text, and any other value, such as an integer cast to the
 * enum, yields an empty string.
 */
using System;

namespace jalrero.BBOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 打印状态获取器
    /// </summary>
   public class PrintStateGetter
    {
        /// <summary>
        /// 根据打印状态Code获取打印状态描述
        /// </summary>
        /// <param name="printState"></param>
        /// <returns></returns>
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
