// DownloadTypeEnum: the download condition's time kind, written from the download service that compares OrderConditionEntity.CreateOrUpdate with its name (no part holds it).
namespace jalrero.SoldaFen.DbEntity.Enum
{
    /// <summary>
    /// 订单下载方式：按创建时间或更新时间
    /// </summary>
    public enum DownloadTypeEnum
    {
        创建时间,
        更新时间
    }
}
