// PrintStateEnum, PrintStateGetter: the print states that OrderListPresenter's lists name (全部, 快递/发货单都未打印, 仅快递单已打印, 仅发货单已打印, 都已打印);
// no part holds this tool's (the Taobao tool's, part 108, has other members), written from those callers.
namespace jalrero.CaiGouDan.DbEntity.Enum
{
    public enum PrintStateEnum
    {
        All = -1,
        WaitForPrint = 0,
        Printed = 1,
        Delivery = 2,
        ExpressAndDelivery = 3
    }

    public class PrintStateGetter
    {
        public static string GetOrderStateByEnum(PrintStateEnum printState)
        {
            switch (printState)
            {
                case PrintStateEnum.All:
                    return "全部";
                case PrintStateEnum.WaitForPrint:
                    return "未打印";
                default:
                    return "已打印";
            }
        }
    }
}
