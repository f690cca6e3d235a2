// DownloadTypeEnum / DownloadOrderSysTypeEnum: the download kinds (as the condition's CreateOrUpdate holds them) and the name the download
// service is registered and looked up under (DownloadOfOrderDetailService); no part of this tool holds them, written from their callers.
namespace jalrero.CCJOrderPrint.DbEntity.Enum
{
    public enum DownloadTypeEnum
    {
        Create = 0,
        Update = 1
    }

    public enum DownloadOrderSysTypeEnum
    {
        PaiPaiDownloadService = 0
    }
}

namespace jalrero.CCJOrderPrint.DbEntity
{
    /// <summary>
    /// 评价等级（PaipaiApiService.TradeRate 以其数值作评价等级发送），after the Weidian tool's (part 122)
    /// </summary>
    public enum AppraiseLevelEnum
    {
        good = 3,
        neutral = 2,
        bad = 1,
    }
}
