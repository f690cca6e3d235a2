// The tool's order, rating, print and shipping states (no part of this tool holds them), written from their getters in part 257
// with the values of the other order tools' enums of the same names (the values are stored as integers).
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
}

namespace jalrero.BBOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 打印状态
    /// </summary>
    public enum PrintStateEnum
    {
        All = -1,
        WaitPrint = 0,
        HadPrinted = 1
    }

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
