namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 平台来源（值为平台的系统编号）
    /// </summary>
    public enum SysSource
    {
        /// <summary>
        /// 淘宝
        /// </summary>
        Taobao = 1,
    }
}
