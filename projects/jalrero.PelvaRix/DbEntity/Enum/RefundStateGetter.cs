/*
 * Converts refund states between three forms: the enum, its integer value and a Chinese label.
 * GetRefundStateByEnum and GetRefundStateNameByState give the same label for the same number, and
 * GetRefundStateByState turns the labels of values 0 to 7 back into numbers. The three tables
 * repeat the same pairs and have to change together.
 */
using System;

namespace jalrero.PelvaRix.DbEntity.Enum
{
    /// <summary>
    /// 退款状态枚举类
    /// </summary>
    public class RefundStateGetter
    {
        /// <summary>
        /// 根据退款枚举获取退款状态
        /// </summary>
        /// <param name="refundState">退款枚举</param>
        /// <returns>退款状态</returns>
        public static string GetRefundStateByEnum(RefundStateEnum refundState)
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
                case RefundStateEnum.退款失败:
                    return "退款失败";
                default:
                    return  "";
            }
        }

        /// <summary>
        /// 根据退款状态获取退款状态名称
        /// </summary>
        /// <param name="refundState">退款状态</param>
        /// <returns>退款状态名称</returns>
        public static string GetRefundStateNameByState(int refundState)
        {
            // Value 1 has no case and returns an empty string, as does any value outside -1 to 7.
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
                case 7:
                    return "退款失败";
                default :
                    return  "";
            }
        }
        /// <summary>
        /// 根据状态获取退款状态枚举
        /// </summary>
        /// <param name="refundState"></param>
        /// <returns></returns>
        public static int GetRefundStateByState(string refundState)
        {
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
                case "退款失败":
                    return 7;
                default:
                    // The no-refund label has no case of its own but still lands here, so it maps
                    // back to -1, the NO_RREFUND value. Any other unknown text, an empty string or
                    // null also gives -1, so -1 does not separate a real no-refund label from
                    // unmatched text.
                    return -1;
            }
        }
    }
}
