// Platform ids (Sys_shop.Sysid) that the first commit's client factories check shops against:
// (int)SysShopEnum.CCJ / .BELTETRA / .DD and (int)SysType.BRINEREN; the numbers are those the shop
// presenters save for each platform (ShopPresenterTypeEnum).
namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    /// <summary>
    /// 网店所属平台（Sys_shop.Sysid）
    /// </summary>
    internal enum SysShopEnum
    {
        DD = 13,
        BELTETRA = 35,
        CCJ = 37
    }

    /// <summary>
    /// 网店所属平台（Sys_shop.Sysid）
    /// </summary>
    internal enum SysType
    {
        BRINEREN = 39
    }
}
