// The order tools' kinds that this tool's download conversion (DownloadOfWMOrderDetailDao) names and no part of this tool holds:
// line state, shipping way, payment kind, rating state, district level and buyer's messenger; the values the other order tools store
// for them (the Zhe800 tool's conversion in part 249 writes the same numbers).
namespace jalrero.WMOrderPrint.DbEntity
{
    /// <summary>子订单状态</summary>
    public enum ProductStateEnum
    {
        NO_PAYMENT = 0,
        PAID = 1,
        DELIVERED = 4,
        TRADE_SIGNED = 5,
        TRADE_REFUNDED = 8
    }

    /// <summary>运送方式</summary>
    public enum ShipWayEnum
    {
        OTHER = 0,
        FREE = 1,
        POST = 2,
        EXPRESS = 3,
        EMS = 4
    }

    /// <summary>付款方式</summary>
    public enum PayTypeEnum
    {
        COMMON = 6,
        STEP = 7,
        COD = 8,
        OTHER = 9
    }

    /// <summary>评价状态</summary>
    public enum OrderCommentStateEnum
    {
        BOTH_NOT_COMMENT = 0,
        SELLER_COMMENTED = 1,
        BUYER_COMMENTED = 2,
        BOTH_COMMENTED = 3
    }

    /// <summary>地区表的级别（ToolServer.BaseData 的地区查询）</summary>
    public enum DistrictTypeEnum
    {
        CITY = 1
    }

    /// <summary>买家的即时通讯工具</summary>
    public enum InstantCommunicationTypeEnum
    {
        Other = 0
    }
}
