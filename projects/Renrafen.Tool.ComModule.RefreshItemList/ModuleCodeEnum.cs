// The platform codes that the Jingdong item-list download names (no part holds them): the Sys_sysInfo id of the platform, as RefreshItemListService maps them.
namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 平台编号（Sys_sysInfo 的 id）
    /// </summary>
    internal enum ModuleCodeEnum
    {
        /// <summary>京东</summary>
        JingDong = 9
    }
}
