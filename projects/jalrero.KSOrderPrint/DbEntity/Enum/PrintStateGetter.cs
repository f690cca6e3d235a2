/*
 * Gives the Chinese label for a PrintStateEnum value: -1 reads as the all-states filter, 0 as not
 * printed, 1 as printed, and any other value as an empty string.
 */
using System;

namespace jalrero.KSOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 打印状态
    /// </summary>
   public  class PrintStateGetter
    {
       /// <summary>
       /// 打印状态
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
