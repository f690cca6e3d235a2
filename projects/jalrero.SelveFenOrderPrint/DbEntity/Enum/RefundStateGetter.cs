/*
 * Maps a refund state, given as a RefundStateEnum or as a raw int, to its display label, and the
 * two methods share the labels for -1 through 5.
 */
using System;

namespace jalrero.SelveFenOrderPrint.DbEntity.Enum
{
    public class RefundStateGetter
    {
        /// <summary>
        /// Covers the seven enum members from -1 to 5, and any other cast value returns an empty
        /// string.
        /// </summary>
        public static string GetRefundStateByEnum(RefundStateEnum refundState)
        {
            switch (refundState)
            {
                case RefundStateEnum.NO_RREFUND:
                    return "无退款";
                case RefundStateEnum.WAIT_SELLER_AGREE:
                    return "等待卖家同意退款";
                case RefundStateEnum.SELLER_DONT_AGREE:
                    return "卖家不同意退款";
                case RefundStateEnum.SELLER_AGREE:
                    return "卖家同意退款";
                case RefundStateEnum.WAIT_SELLER_REVEIVE_PRODUCT:
                    return "等待卖家确认收到退货";
                case RefundStateEnum.REFUND_SUCCESS:
                    return "退款成功";
                case RefundStateEnum.REFUND_CANCEL:
                    return "退款取消";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Adds a case 10 that has no enum member, so that label comes only from the int form; for
        /// example 10 gives the shipped label here, but (RefundStateEnum)10 gives an empty string
        /// above.
        /// </summary>
        public static string GetRefundStateNameByState(int refundState)
        {
            switch (refundState)
            {
                case -1:
                    return "无退款";
                case 0:
                    return "等待卖家同意退款";
                case 1:
                    return "卖家不同意退款";
                case 2:
                    return "卖家同意退款";
                case 3:
                    return "等待卖家确认收到退货";
                case 4:
                    return "退款成功";
                case 5:
                    return "退款取消";
                case 10:
                    return "已发货";
                default:
                    return "";
            }
        }
    }
}
