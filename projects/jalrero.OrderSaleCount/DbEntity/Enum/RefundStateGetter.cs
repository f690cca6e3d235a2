// RefundStateGetter of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/Enum/RefundStateGetter.cs (the same class of the Taobao order tool) and fitted to this tool.
using System;

namespace jalrero.OrderSaleCount.DbEntity.Enum
{
    public class RefundStateGetter
    {
        /// <summary>
        /// Label for a RefundStateEnum; an undefined value gives an empty string.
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
                case RefundStateEnum.全部: case RefundStateEnum.部分退款:
                    return refundState == RefundStateEnum.全部 ? "全部退款状态" : "部分退款";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Int twin of GetRefundStateByEnum with identical labels; any change must go into both
        /// switches.
        /// </summary>
        public static string GetRefundStateNameByState(int refundState)
        {
            switch (refundState)
            {
                case (int)RefundStateEnum.NO_RREFUND:
                    return "无退款";
                case (int)RefundStateEnum.WAIT_SELLER_AGREE:
                    return "等待卖家同意退款";
                case (int)RefundStateEnum.SELLER_DONT_AGREE:
                    return "卖家不同意退款";
                case (int)RefundStateEnum.SELLER_AGREE:
                    return "卖家同意退款";
                case (int)RefundStateEnum.WAIT_SELLER_REVEIVE_PRODUCT:
                    return "等待卖家确认收到退货";
                case (int)RefundStateEnum.REFUND_SUCCESS:
                    return "退款成功";
                case (int)RefundStateEnum.REFUND_CANCEL:
                    return "退款取消";
                default:
                    return "";
            }
        }

    }
}
