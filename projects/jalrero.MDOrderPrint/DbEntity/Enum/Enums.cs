// DownloadTypeEnum / PayTypeGetter: the download kinds (as the condition's CreateOrUpdate holds them) and the payment kinds' texts that the
// export writes (the values the other order tools store, as the Weimob tool's PayTypeGetter reads them); no part of this tool holds them, written from their callers.
namespace jalrero.MDOrderPrint.DbEntity.Enum
{
    public enum DownloadTypeEnum
    {
        Create = 0,
        Update = 1
    }

    public class PayTypeGetter
    {
        /// <summary>
        /// 付款方式名称（6 一口价, 7 分阶段付款, 8 货到付款, 9 其他；未定义的为空）
        /// </summary>
        public static string GetOrderStateNameByValue(int payType)
        {
            switch (payType)
            {
                case 6: return "一口价";
                case 7: return "分阶段付款";
                case 8: return "货到付款";
                case 9: return "其他";
                default: return "";
            }
        }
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
