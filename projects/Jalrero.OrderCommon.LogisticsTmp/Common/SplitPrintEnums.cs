// Enums that LogisticsSplitSinglePrintView (part 190) names and no part holds, written from its uses: the e-waybill sources it stores
// by name (user setting CaiNiaoPrintType, the same names the PrintInfo module's view offers) and the shop platforms (Sys_shop.Sysid) it tests.
namespace Jalrero.OrderCommon.LogisticsTmp
{
    /// <summary>电子面单来源（按名称保存在 CaiNiaoPrintType 设置中）</summary>
    public enum EnumDZMDPrintType
    {
        ByShop,
        ByAccount,
        ByPDD,
        ByNotPDD,
        ByJdAlpha,
        ByKdn,
        ByMELLEDOR
    }

    /// <summary>网店所属平台（Sys_shop.Sysid）：京东 9，拼多多 26，抖音 50（the Douyin tool's SysHelper），抖店 1066（the DYDD tool's, 0x42a in the view）</summary>
    public enum ShopSysEnm
    {
        JD = 9,
        PDD = 26,
        MELLEDOR = 50,
        SIIF = 1066
    }

    /// <summary>平台（Sys_shop.Sysid）</summary>
    public enum Platform
    {
        JD = 9
    }
}
