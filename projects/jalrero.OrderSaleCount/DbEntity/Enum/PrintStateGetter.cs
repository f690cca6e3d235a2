// PrintStateGetter of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/Enum/PrintStateGetter.cs (the same class of the Taobao order tool) and fitted to this tool.
using System;

namespace jalrero.OrderSaleCount.DbEntity.Enum
{
    public class PrintStateGetter
    {
        /// <summary>
        /// -1 is labelled "all print states" for filter lists; undefined values give an empty
        /// string.
        /// </summary>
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
