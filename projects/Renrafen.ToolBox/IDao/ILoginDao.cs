/*
 * Data access for login: stores remembered credentials and flags, reads the last user and config
 * values, and logs in by password.
 */
namespace Renrafen.ToolBox.IDao
{
    using Renrafen.ApiClient.Response.Login;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;

    /// <summary>
    /// 用途：ILoginDao
    /// </summary>
    internal interface ILoginDao : IDaoBase
    {
        /// <summary>
        /// The order is user name, remember flag, password, then auto-login flag.
        /// </summary>
        void SaveLoginInfo(string userName,bool rememberPwd, string userPwd,  bool autoLogin);

        /// <summary>
        /// 获取上次登陆的用户名
        /// </summary>
        Sys_user GetLastLoginUser();

        /// <summary>
        /// 获取系统配置
        /// </summary>
        string GetConfig(string sectionGroup, string section, string configKey);


        LoginResponse LoginByPassword(string userName, string userPwd);
    }
}
