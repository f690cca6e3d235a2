// DownloadOrderSysTypeEnum: the names under which this tool's download services are registered (DownloadOfOrderDetailService asks for 淘宝); no part of this tool holds it.
namespace jalrero.CaiGouDan.DbEntity.Enum
{
    public enum DownloadOrderSysTypeEnum
    {
        淘宝 = 0
    }
}
