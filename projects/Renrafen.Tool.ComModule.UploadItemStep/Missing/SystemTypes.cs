// Renrafen.Tool.ComModule.UploadItemStep: the system ids that the default-value step compares a task's Sysid with (SysTool in its presenter, EnumSystemType in its service), which no part holds; numbers as the program's shops use them (sys_sysInfo).
namespace Renrafen.Tool.ComModule.UploadItemStep
{
    /// <summary>
    /// 网店所属系统（Sp_task.Sysid）
    /// </summary>
    public enum SysTool
    {
        Taobao = 1,
        Jd = 9
    }

    /// <summary>
    /// 网店所属系统（默认值校验用）
    /// </summary>
    public enum EnumSystemType
    {
        /// <summary>
        /// No part numbers this system: 9901 is an id that no platform of the code or of
        /// toolboxdata.sql (sys_sysInfo) uses, so this branch is not taken for the known platforms.
        /// </summary>
        maiziqiApp = 9901
    }
}
