namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 订单所属平台；值为网店表 Sys_shop.Sysid 中的系统ID（与 ShopPresenterTypeEnum 相同）
    /// </summary>
    public enum OrderPlatformType
    {
        /// <summary>京东</summary>
        JD = 9,
    }
}
