namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 网店所属系统（平台）；值为网店表 Sys_shop.Sysid 中的系统ID（与 ShopPresenterTypeEnum 相同）
    /// </summary>
    public enum ShopSys
    {
        /// <summary>拼多多</summary>
        Sys_PDD = 26,
    }
}
