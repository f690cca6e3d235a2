/*
 * Converts refund states between three forms: an enum member, an integer code and a Chinese label.
 * The enum and integer methods produce the same seven labels, and GetRefundStateByState turns a
 * label back into its code. As a result, GetRefundStateByState(GetRefundStateNameByState(n))
 * returns n for each mapped code -1, 0 and 2 to 6.
 */
using System;

namespace jalrero.DDDDOrderPrint.DbEntity.Enum
{
    public class RefundStateGetter
    {
        public static String GetRefundStateByEnum(RefundStateEnum refundState)
        {
            switch (refundState)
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
                // Any enum value not listed above returns an empty string.
                default:
                    return "";
            }
        }

        public static String GetRefundStateNameByState(int refundState)
        {
            switch (refundState)
            {
                case -1:
                    return "无退款";
                case 0:
                    return "退款审核中";
                case 2:
                    return "退款处理中";
                case 3:
                    return "退款关闭";
                case 4:
                    return "退款成功";
                case 5:
                    return "退款取消";
                case 6:
                    return "已拒绝退款";
                // The code 1, like any value outside -1, 0 and 2-6, returns an empty string.
                default:
                    return "";
            }
        }

        public static int GetRefundStateByState(String refundState)
        {
            // No case lists the no-refund label, so that label, unknown text and null all reach
            // default and return -1, which is the code that maps back to that label.
            switch (refundState)
            {
                case "退款审核中":
                    return 0;
                case "退款处理中":
                    return 2;
                case "退款关闭":
                    return 3;
                case "退款成功":
                    return 4;
                case "退款取消":
                    return 5;
                case "已拒绝退款":
                    return 6;
                default:
                    return -1;
            }
        }

    }
}
