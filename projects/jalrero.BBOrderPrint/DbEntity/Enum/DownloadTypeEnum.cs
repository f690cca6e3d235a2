// DownloadTypeEnum: the download kinds that DownloadOfBBOrderDetailService compares with (Create); no BB part holds it: written after the other order tools' enum of this name (e.g. 157_jalreroDDDDOrderPrintDbEntity).
namespace jalrero.BBOrderPrint.DbEntity.Enum
{
    public enum DownloadTypeEnum
    {
        Create = 0,
        Update = 1
    }
}
