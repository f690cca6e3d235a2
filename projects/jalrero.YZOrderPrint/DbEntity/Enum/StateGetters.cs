// PrintStateGetter / RemarkColorGetter / RefundStateGetter: the texts of this tool's print, flag and refund states (PrintStateEnum, RemarkColorEnum,
// RefundStateEnum of part 219) that the order list and the high search show; no part of this tool holds them, written after the Taobao tool's
// getters (part 108) on this tool's enums.
namespace jalrero.YZOrderPrint.DbEntity.Enum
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

    public class RemarkColorGetter
    {
        public static string GetRemarkColorByEnum(RemarkColorEnum color)
        {
            return GetRemarkColorByState((int)color);
        }

        public static string GetRemarkColorByState(int state)
        {
            switch ((RemarkColorEnum)state)
            {
                case RemarkColorEnum.None:
                    return "全部备注颜色";
                case RemarkColorEnum.Gray:
                    return "灰色";
                case RemarkColorEnum.Red:
                    return "红色";
                case RemarkColorEnum.Yellow:
                    return "黄色";
                case RemarkColorEnum.Green:
                    return "绿色";
                case RemarkColorEnum.Blue:
                    return "蓝色";
                case RemarkColorEnum.Purple:
                    return "紫色";
                default:
                    return "";
            }
        }
    }

    public class RefundStateGetter
    {
        public static string GetRefundStateByEnum(RefundStateEnum refundState)
        {
            if (refundState == RefundStateEnum.All)
            {
                return "全部退款状态";
            }
            return GetRefundStateNameByState((int)refundState);
        }

        public static string GetRefundStateNameByState(int refundState)
        {
            switch ((RefundStateEnum)refundState)
            {
                case RefundStateEnum.NO_RREFUND:
                    return "无退款";
                case RefundStateEnum.退款审核中:
                    return "退款审核中";
                case RefundStateEnum.退款处理中:
                    return "退款处理中";
                case RefundStateEnum.退款关闭:
                    return "退款关闭";
                case RefundStateEnum.退款成功:
                    return "退款成功";
                case RefundStateEnum.退款取消:
                    return "退款取消";
                case RefundStateEnum.已拒绝退款:
                    return "已拒绝退款";
                case RefundStateEnum.部分退款成功:
                    return "部分退款成功";
                default:
                    return "";
            }
        }
    }
}
