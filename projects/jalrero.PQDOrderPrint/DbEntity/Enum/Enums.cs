// DownloadTypeEnum: the download kinds (as the condition's CreateOrUpdate holds them); no part of this tool holds it, written from its callers.
namespace jalrero.PQDOrderPrint.DbEntity.Enum
{
    public enum DownloadTypeEnum
    {
        Create = 0,
        Update = 1
    }
}
