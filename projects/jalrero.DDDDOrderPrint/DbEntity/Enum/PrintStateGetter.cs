/*
 * Declares PrintStateEnum, with All as -1 beside WaitPrint 0 and HadPrinted 1, and a static lookup
 * that turns each member into its Chinese display text.
 */
using System;

namespace jalrero.DDDDOrderPrint.DbEntity.Enum
{
    public enum PrintStateEnum
    {
        All = -1,
        WaitPrint = 0,
        HadPrinted = 1
    }
    /// <summary>
    /// 获取打印状态相关描述
    /// </summary>
    public class PrintStateGetter
    {
        /// <summary>
        /// 通过枚举类型获取返回前端商品对应的值
        /// </summary>
        /// <param name="printState"></param>
        /// <returns></returns>
        public static string GetOrderStateByEnum(PrintStateEnum printState)
        {
            // A value outside the three members, such as (PrintStateEnum)2, falls to default and
            // returns an empty string.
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
