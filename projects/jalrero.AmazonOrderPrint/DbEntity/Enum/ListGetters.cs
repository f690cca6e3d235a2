// RemarkColorGetter / RefundStateGetter: the texts of the flag colours (RemarkColorEnum) and refund states (RefundStateEnum) that this tool's
// OrderListPresenter fills its list filters with and its order list shows; no part of this tool holds them (written after the Taobao tool's,
// projects/jalrero.OrderPrint/DbEntity/Enum, by value).
namespace jalrero.AmazonOrderPrint.DbEntity.Enum
{
    public class RemarkColorGetter
    {
        public static string GetRemarkColorByEnum(RemarkColorEnum color)
        {
            switch (color)
            {
                case RemarkColorEnum.None: return "全部备注颜色";
                case RemarkColorEnum.Gray: return "灰色";
                case RemarkColorEnum.Red: return "红色";
                case RemarkColorEnum.Yellow: return "黄色";
                case RemarkColorEnum.Green: return "绿色";
                case RemarkColorEnum.Blue: return "蓝色";
                case RemarkColorEnum.Purple: return "紫色";
                case RemarkColorEnum.Orange: return "橙色";
                default: return "";
            }
        }
    }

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
