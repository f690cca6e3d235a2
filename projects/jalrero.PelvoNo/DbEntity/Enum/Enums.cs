// The enums that this tool's Dao and service use and no part holds, written from their callers (DownloadOfEVVELINOrderDetailDao,
// DownloadOfEVVELINOrderDetailService), with the values of the other order tools' copies (the states of their OrderStateEnum).
namespace jalrero.PelvoNo.DbEntity.Enum
{
    /// <summary>
    /// 下载方式：按创建时间、按修改时间
    /// </summary>
    public enum DownloadTypeEnum
    {
        Create = 0,
        Update = 1
    }
}

namespace jalrero.PelvoNo.DbEntity
{
    /// <summary>订单状态（本工具的 bill_order.state）</summary>
    public enum EOrderState
    {
        PendingPayment = 0, //等待付款
        WaitSend = 1,       //等待发货
        Delivered = 2,      //已发货（等待确认收货）
        AgoCancel = 4       //交易关闭（付款后取消）
    }

    /// <summary>单据类型</summary>
    public enum BillType
    {
        ArticleOrder = 0
    }

    /// <summary>物流方式（2 配送）</summary>
    public enum ELogisticsType
    {
        Delivery = 2
    }

    /// <summary>买家即时通讯类型</summary>
    public enum EBuyerIMType
    {
        IxvonexWangwang = 0
    }
}
