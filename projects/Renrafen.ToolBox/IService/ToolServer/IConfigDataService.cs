using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.ToolBox.IService.ToolServer
{
    /// <summary>
    /// Sys config is read only here, while user config can be read, set and cleared per section.
    /// Keys are sectionGroup, section and configKey.
    /// </summary>
    interface IConfigDataService : IServiceBase
    {
        /// <summary>
        /// 获取系统配置项
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue);

        /// <summary>
        /// 获取用户配置项
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultValue);
        /// <summary>
        /// Returns every key and value in one user config section.
        /// </summary>
        Dictionary<string, string> GetUserConfigBySection(string sectionGroup, string section);

        /// <summary>
        /// Writes one user config value. DeleteUserConfigBySection removes a whole section.
        /// </summary>
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
        void DeleteUserConfigBySection(string sectionGroup, string section);
    }
}
