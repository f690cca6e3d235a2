// DownloadTypeEnum: the Shopee tool's download kinds, as its download service compares them by name with OrderConditionEntity.CreateOrUpdate; no part holds it.
namespace jalrero.XPOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// All and WaitConsignment download by status (WaitConsignment: READY_TO_SHIP only); any other value by update time.
    /// </summary>
    public enum DownloadTypeEnum
    {
        Update,
        All,
        WaitConsignment
    }
}

namespace jalrero.XPOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 订单下载服务的名字（ServiceRegister 以此注册下载服务）
    /// </summary>
    public enum DownloadOrderSysTypeEnum
    {
        Pinduoduo = 0
    }
}
