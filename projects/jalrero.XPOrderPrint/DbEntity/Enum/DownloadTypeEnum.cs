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
