// The order modules' order, sub-order and refund states that the Renrendian order tool's Dao (part 107) converts the platform's codes to; no part holds them.
// Values as the order tools' own enums store them: order states as OrderStateEnum (0 before shipping, 1 to ship, 2 shipped, 3 done, 4 closed),
// refund states as the Taobao refund states (0 asked, 1 refused, 3 goods back and waiting for the seller, 4 refunded, 5 closed).
namespace Jalrero.OrderCommon.Common
{
    public enum OrderStateType
    {
        等待审核 = 0,
        等待发货 = 1,
        等待确认收货 = 2,
        交易成功 = 3,
        交易关闭 = 4
    }

    public enum OrderStatusType
    {
        等待审核 = 0,
        等待发货 = 1,
        等待买家收货 = 2,
        确认完成 = 3,
        交易取消 = 4
    }

    public enum OrderRefundStateType
    {
        买家申请退款 = 0,
        卖家拒绝退款 = 1,
        以退款待商家处理 = 3,
        已退款 = 4,
        退款关闭 = 5
    }
}
