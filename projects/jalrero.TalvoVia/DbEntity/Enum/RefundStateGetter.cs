// RefundStateGetter: no part of this tool holds it; this tool's copy of the Amazon tool's (projects/jalrero.AmazonOrderPrint, after the Taobao tool's of part 108):
// the texts of the refund states (RefundStateEnum) that the order list shows.
namespace jalrero.TalvoVia.DbEntity.Enum
{
    public class RefundStateGetter
    {
        public static string GetRefundStateByEnum(RefundStateEnum refundState)
        {
            switch (refundState)
            {
                case RefundStateEnum.NO_RREFUND: return "无退款";
                case RefundStateEnum.WAIT_SELLER_AGREE: return "退款中";
                case RefundStateEnum.SELLER_DONT_AGREE: return "卖家拒绝退款";
                case RefundStateEnum.SELLER_AGREE: return "卖家同意退款";
                case RefundStateEnum.WAIT_SELLER_REVEIVE_PRODUCT: return "买家已退货";
                case RefundStateEnum.REFUND_SUCCESS: return "退款成功";
                case RefundStateEnum.REFUND_CANCEL: return "退款关闭";
                default: return "";
            }
        }

        public static string GetRefundStateNameByState(int refundState)
        {
            return GetRefundStateByEnum((RefundStateEnum)refundState);
        }
    }
}
