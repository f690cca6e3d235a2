// DownloadTypeEnum: the download kinds (as the condition's CreateOrUpdate holds them); no part of this tool holds it, written from its callers.
namespace jalrero.RRDOrderPrint.DbEntity.Enum
{
    public enum DownloadTypeEnum
    {
        创建 = 0,
        修改 = 1
    }
}
