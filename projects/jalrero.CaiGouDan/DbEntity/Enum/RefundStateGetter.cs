/*
 * Gives the Chinese label of a refund state through two static switches that share no state: one
 * takes a RefundStateEnum member, the other a plain int code.
 */
using System;
using jalrero.CaiGouDan.DbEntity;

namespace jalrero.CaiGouDan.DbEntity.Enum
{
    public class RefundStateGetter
    {
       /// <summary>
       /// 通过枚举类型获取订单退款状态
       /// </summary>
       /// <param name="refundState"></param>
       /// <returns></returns>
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
                // Unlisted members and out-of-range casts return an empty label, not an exception.
                default:
                    return "";
             }         
        }

        /// <summary>
        /// 通过退款状态获取退款状态名称
        /// </summary>
        /// <param name="refundState"></param>
        /// <returns></returns>
        public static string GetRefundStateNameByState(int refundState)
        {
            switch (refundState)
            {  
                // The int overload switches on the literals -1 to 5, not on RefundStateEnum casts,
                // so it does not follow the enum's values if they change.
                // GetRefundStateNameByState(4) returns the same text as the REFUND_SUCCESS case
                // above, and 6 returns an empty label.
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
                default:
                    return "";
            }
        }
    }
}
