// DownloadTypeEnum: by which time the distribution download asks for purchase orders (the service compares OrderConditionEntity.CreateOrUpdate
// with its names); no part holds this tool's.
namespace jalrero.CaiGouDan.DbEntity.Enum
{
    public enum DownloadTypeEnum
    {
        新建时间,
        更新时间
    }
}
