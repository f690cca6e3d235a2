/*
 * Turns refund states into display text, either from a RefundStateEnum value or from the raw int.
 * Both tables cover -1 to 5 and give the same text for the same number, so an edit to one must be
 * mirrored in the other.
 */
using System;

namespace jalrero.JdOrderPrint.DbEntity.Enum
{
    //退款的相关状态
    public enum RefundStateEnum
    {
        //无退款
        NO_RREFUND = -1,
        /// <summary>
        /// GetRefundStateNameByState hard-codes these numbers, so renumbering a member breaks the
        /// match between the two methods.
        /// </summary>
        WAIT_SELLER_AGREE = 0,
        SELLER_DONT_AGREE = 1,
        SELLER_AGREE = 2,
        WAIT_SELLER_REVEIVE_PRODUCT = 3,
        REFUND_SUCCESS = 4,
        REFUND_CANCEL = 5
    }
    public class RefundStateGetter
    {
        /// <summary>
        /// 获取退款状态 按照RefundState
        /// </summary>
        /// <param name="refundState"></param>
        /// <returns></returns>
        public static string GetRefundStateByEnum (RefundStateEnum refundState)
        {
            switch (refundState)
            {
                case RefundStateEnum.NO_RREFUND: return "无退款";
                case RefundStateEnum.WAIT_SELLER_AGREE: return "等待卖家同意退款";
                case RefundStateEnum.SELLER_DONT_AGREE: return "卖家不同意退款";
                case RefundStateEnum.SELLER_AGREE: return "卖家同意退款";
                case RefundStateEnum.WAIT_SELLER_REVEIVE_PRODUCT: return "等待卖家确认收到退货";
                case RefundStateEnum.REFUND_SUCCESS: return "退款成功";
                case RefundStateEnum.REFUND_CANCEL: return "退款取消";
                default: return "";
            }
        }
        /// <summary>
        /// 获取退款状态 按照State值
        /// </summary>
        /// <param name="refundState"></param>
        /// <returns></returns>
        public static string GetRefundStateNameByState(int refundState)
        {
            // Anything outside -1 to 5 returns an empty string; for example, 4 returns the same
            // text as RefundStateEnum.REFUND_SUCCESS.
            switch (refundState)
            {
                case -1: return "无退款";
                case 0: return "等待卖家同意退款";
                case 1: return "卖家不同意退款";
                case 2: return "卖家同意退款";
                case 3: return "等待卖家确认收到退货";
                case 4: return "退款成功";
                case 5: return "退款取消";
                default: return "";
            }
        }
    }
}
