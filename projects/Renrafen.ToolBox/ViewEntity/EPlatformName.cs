namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 网店平台（值为平台编号 sysId，与 ShopServiceTypeEnum、ShopPresenterTypeEnum 相同）
    /// Marketplaces by name; each value is the platform id (sysId) the shop rows carry.
    /// </summary>
    public enum EPlatformName
    {
        天猫 = 1,
        拍拍 = 2,
        阿里巴巴 = 7,
        一号店 = 10,
        当当 = 13,
        微店 = 18,
        聚美 = 24,
        拼多多 = 26,
        微盟 = 28,
        蜜芽 = 38,
        微分销 = 45,
        凡泰极品 = 46
    }
}
