namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    /// <summary>
    /// 淘宝系平台的系统ID（网店表 Sys_shop.Sysid）：淘宝与天猫的网店同为 1，以 Istmall 区分
    /// </summary>
    internal enum SysType
    {
        淘宝 = 1,
        天猫 = 1
    }
}
