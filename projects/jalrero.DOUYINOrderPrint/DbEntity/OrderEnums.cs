// The order state and rate state enums of this tool, written from their callers (OrderStateGetter, AppraiseStateGetter, the order services
// and presenters); no part of this tool holds them. Values are the stored states that the getters' int overloads read.
namespace jalrero.DOUYINOrderPrint.DbEntity
{
    /// <summary>
    /// 订单状态（存于Bill_order.orderState）
    /// </summary>
    public enum OrderStateEnum
    {
        等待付款 = 0,
        等待发货 = 1,
        等待确认收货 = 2,
        交易成功 = 3,
        交易关闭 = 4,
        InRefund = 5,
        部分发货 = 101,
        厂家待发货 = 102,
        待付款 = 等待付款,
        待发货 = 等待发货,
        已发货 = 等待确认收货,
        退款中 = InRefund,
        DKD = 等待付款,
        WFH = 等待发货,
        YFH = 等待确认收货,
        YWG = 交易成功,
        YCX = 交易关闭
    }

    /// <summary>
    /// 评价状态
    /// </summary>
    public enum AppraiseStateEnum
    {
        RATE_UNBUYER_UNSELLER = 0,
        RATE_BUYER = 1,
        RATE_SELLER = 2,
        RATE_BUYER_SELLER = 3
    }

    /// <summary>
    /// 评价星级（批量评价；after the Douyin factory tool's）：each member's number equals its level
    /// </summary>
    public enum AppraiseLevelEnum
    {
        five = 5,
        four = 4,
        three = 3,
        two = 2,
        one = 1
    }
}

namespace jalrero.DOUYINOrderPrint.DbEntity
{
    /// <summary>
    /// 订单提醒的分组（OrderListService.GetOrdersList的键，与本地订单状态比较）：待发货=等待发货，售后=退款中；
    /// 键8留给快递检查（OrderListView.StartThread）
    /// </summary>
    public enum OrderState
    {
        WaitDelivery = 1,
        RequireRefund = 5,
        Packaged = 6,
        RequireRefundRefund = 7,
        NoDelivered = 9
    }

    /// <summary>
    /// 物流状态（LogisticsStateGetter：数值即GetLogisticsStateByInt的代码）
    /// </summary>
    public enum EnumLogisticsState
    {
        无物流信息 = -1,
        在途1 = 0,
        揽件 = 1,
        疑难 = 2,
        签收 = 3,
        退签或异常签收 = 4,
        派件 = 5,
        退回 = 6,
        在途2 = 7,
        在途3 = 8
    }
}

namespace jalrero.DOUYINOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 订单下载方式（OrderConditionEntity.CreateOrUpdate 存其名称）：按创建时间或按更新时间
    /// </summary>
    public enum DownloadTypeEnum
    {
        WithCreateTime,
        WithUpdateTime
    }
}
