using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 使用统计服务的账号（配置 AppConfig/Fenxi）和本次登录在该服务的登录号
    /// Account of the usage statistics service, read from the AppConfig/Fenxi settings, and the
    /// login id that service gave this run.
    /// </summary>
    public static class GatherBaseInfo
    {
        public static string AdminName
        {
            get { return AppConfig.GetConfig("AppConfig", "Fenxi", "AdminName"); }
        }

        public static string AdminPwd
        {
            get { return AppConfig.GetConfig("AppConfig", "Fenxi", "AdminPwd"); }
        }

        public static int LoginId { get; set; }
    }
}
