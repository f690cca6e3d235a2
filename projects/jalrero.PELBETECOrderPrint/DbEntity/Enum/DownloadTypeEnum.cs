// DownloadTypeEnum: the download modes that the download service compares its condition's CreateOrUpdate with (no part holds this tool's).
namespace jalrero.PELBETECOrderPrint.DbEntity.Enum
{
    public enum DownloadTypeEnum
    {
        // 按创建时间下载
        CreateTime = 0,
        // 按修改时间下载
        UpdateTime = 1
    }
}
