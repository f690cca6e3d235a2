// The tool's order, rating, print and shipping states (no part of this tool holds them), written from their getters in part 257
// with the values of the other order tools' enums of the same names (the values are stored as integers), and the names under which
// the order list (part 238) reads them.
namespace jalrero.BBOrderPrint.DbEntity
{
    /// <summary>
    /// 订单状态
    /// </summary>
    public enum OrderStateEnum
    {
        等待付款 = 0,
        等待发货 = 1,
        等待确认收货 = 2,
        交易成功 = 3,
        交易关闭 = 4,
        InRefund = 5
    }

    /// <summary>
    /// 评价状态：买家已评 (1) 与卖家已评 (2) 相加为双方已评 (3)
    /// </summary>
    public enum AppraiseStateEnum
    {
        RATE_UNBUYER_UNSELLER = 0,
        RATE_BUYER = 1,
        RATE_SELLER = 2,
        RATE_BUYER_SELLER = 3
    }

    /// <summary>
    /// 订单处理状态：OrderListView 以这些名字读 bill_order.state 的值（OrderStateEnum）——已确认（已付款待发货）、已打印（打印后仍待发货，
    /// 删除时提示丢失运单号的那一种，与其列表删除检查的 state 1 同值）、可评价（交易成功）；批量修改发货人时不改的已发货、交易成功、交易关闭
    /// </summary>
    public enum OrderState
    {
        Confirmed = OrderStateEnum.等待发货,
        Printed = OrderStateEnum.等待发货,
        TradeRate = OrderStateEnum.交易成功,
        HaveSend = OrderStateEnum.等待确认收货,
        Success = OrderStateEnum.交易成功,
        Close = OrderStateEnum.交易关闭
    }

    /// <summary>
    /// 订单列表的订单状态下拉框的值（OrderListPresenter.GetOrderStates，OrderListDao 按它们筛选）：待打印（待发货）为 0，列表只在它下面
    /// 按打印状态着色；作废订单为 5（右键菜单只给恢复）；交易关闭为 6（批量修改、打印、发货不可用）
    /// </summary>
    public enum OrderStats
    {
        全部订单 = -1,
        待打印 = 0,
        待付款 = 1,
        已发货 = 2,
        退款中 = 3,
        交易成功 = 4,
        作废订单 = 5,
        交易关闭 = 6
    }

    /// <summary>
    /// 短信模板的业务类型（发货提醒等），其值为短信模板模块的模板类型
    /// </summary>
    public enum SmsMessageBizCode
    {
        Send = 2
    }
}

namespace jalrero.BBOrderPrint.DbEntity.Enum
{

    /// <summary>
    /// 物流方式
    /// </summary>
    public enum ShippingTypeEnum
    {
        DoNotTransport = 0,
        SellerBear = 1,
        Surface = 2,
        Express = 3,
        EMS = 4
    }
}
