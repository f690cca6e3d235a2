namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 网店来源平台；值为网店表 Sys_shop.Sysid 中的系统ID（与 ShopPresenterTypeEnum 相同）
    /// </summary>
    public enum enumSourcePlatform
    {
        /// <summary>折800</summary>
        Zhe800 = 21,
    }
}
