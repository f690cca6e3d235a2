/*
 * Maps a PrintStateEnum value to its display label with a single switch.
 */
using System;
namespace jalrero.PDDOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 订单打印状态映射类（内部维护内置订单打印状态列表）
    /// </summary>
    public class PrintStateGetter
    {
        /// <summary>
        /// 根据枚举获取订单状态
        /// </summary>
        /// <param name="printState"></param>
        /// <returns></returns>
        public static string GetOrderStateByEnum(PrintStateEnum printState)
        {
            // All, WaitPrint and HadPrinted have labels; any other value, such as an undefined
            // cast integer, returns "".
            switch (printState)
            {
                case PrintStateEnum.All:
                    return "全部打印状态";
                case PrintStateEnum.WaitPrint:
                    return "未打印";
                case PrintStateEnum.HadPrinted:
                    return "已打印";
                default: return "";
            }
        }
    }
}
