// DownloadTypeEnum: the download kinds (as the condition's CreateOrUpdate holds them); no part of this tool holds it, written from its callers.
namespace jalrero.MDOrderPrint.DbEntity.Enum
{
    public enum DownloadTypeEnum
    {
        Create = 0,
        Update = 1
    }
}

namespace jalrero.MDOrderPrint.DbEntity
{
    /// <summary>
    /// 微店平台的系统编号（Sys_shop.Sysid），发货时按它换算快递公司（WMApiService）；本工具的网店为萌店（32）
    /// </summary>
    public enum Vshop
    {
        wangmeng = 32
    }
}
