/*
 * Turns a PrintStateEnum value into its Chinese display label. The method is static and has no
 * state.
 */
using System;

namespace jalrero.SelveFenOrderPrint.DbEntity.Enum
{
    public class PrintStateGetter
    {
        #region 获取订单状态根据枚举类型
        /// <summary>
        /// 获取订单状态根据枚举类型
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
                // Any value outside the three named members, such as an integer cast to the enum,
                // returns an empty string instead of throwing.
                default:
                    return "";
            }
        }
        #endregion
    }
}
