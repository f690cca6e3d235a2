// The Pinduoduo enums that this tool's download, API and list code reads (no part holds them): the call kinds that
// DownloadOfPDDOrderDetailService.SetWaitDown and PDDApiService.SetWaitSend switch on (1..10, in the order of their branches),
// the platform's order and refund states as its order calls take them, and Pinduoduo's platform id (26, ShopSysEnum.拼多多).
namespace jalrero.MTOrderPrint.Service
{
    /// <summary>
    /// 下载时排队调用的接口（SetWaitDown 的 type）
    /// </summary>
    public enum PDDOrderToolMethodEnum
    {
        OrderGet = 1,
        OrderListGet = 2,
        OrderNumberListIncrementGet = 3,
        SendGood = 4,
        CheckOrdersAfterSale = 5,
        GetOrderStatus = 6,
        GetGoods = 7,
        GetSkuStock = 8,
        GoodsInformationGet = 9,
        PddOrderListGet = 10
    }

    /// <summary>
    /// PDDApiService 排队调用的接口（SetWaitSend 的 type）
    /// </summary>
    public enum PDDTypeEnum
    {
        查询订单详情 = 1,
        查询订单列表时间范围 = 2,
        查询订单列表订单号范围 = 3,
        订单发货 = 4,
        查询订单售后 = 5,
        订单状态查询 = 6,
        商品状态查询 = 7,
        库存查询 = 8,
        商品信息查询 = 9
    }

    /// <summary>
    /// 萌推订单状态（order_status）：1 待发货，2 已发货待签收，3 已签收，5 全部
    /// </summary>
    public enum PDDOrderEnum
    {
        Confirm = 1,
        Shipped = 2,
        Received = 3,
        All = 5
    }

    /// <summary>
    /// 拼多多售后状态（refund_status）：1 无售后或售后关闭，5 全部
    /// </summary>
    public enum PDDOrderRefundEnum
    {
        NoRefund = 1,
        AllRefund = 5
    }

    /// <summary>
    /// 平台编号
    /// </summary>
    public enum PlatformClientEnum
    {
        pdd = 26
    }
}

namespace jalrero.MTOrderPrint.Dao
{
    /// <summary>
    /// 平台编号（拼多多地区查询用）
    /// </summary>
    public enum SysList
    {
        pdd = 26
    }
}

namespace jalrero.MTOrderPrint.Dao
{
    /// <summary>
    /// 物流公司（快递查询排除“自行联系物流”的订单）；基础数据里没有这一家，0（未选物流公司）代替它
    /// </summary>
    public enum LogisticsComcompanyEnum
    {
        自行联系物流 = 0
    }
}

namespace jalrero.MTOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 订单下载服务的名字（ServiceRegister 以此注册拼多多的下载服务）
    /// </summary>
    public enum DownloadOrderSysTypeEnum
    {
        MT = 0
    }
}
