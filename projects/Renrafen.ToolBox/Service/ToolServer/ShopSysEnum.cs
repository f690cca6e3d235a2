namespace Renrafen.ToolBox.Service.ToolServer
{
    /// <summary>
    /// 网店所属平台（Sys_shop.Sysid），值与 ShopPresenterTypeEnum 中各平台的编号相同
    /// </summary>
    internal enum ShopSysEnum
    {
        淘宝天猫 = 1,
        /// <summary>首次提交的文件中没有单独的系统ID，按淘宝网店处理</summary>
        淘宝全球购 = 淘宝天猫,
        拍拍 = 2,
        阿里巴巴 = 7,
        京东 = 9,
        苏宁 = 12,
        京东国际 = 24,
        拼多多 = 26,
        蜂老味_电商版 = 34,
        橙啊 = 35,
        乔乔电商 = 36,
        橙心集 = 37,
        贝贝 = 38,
        海商圈 = 39
    }
}
