/*
 * Reads and writes system and user configuration entries addressed by section group, section and
 * key, by forwarding each call to the IConfigDataDao passed in. System settings are only read
 * here. User settings can be read one key at a time or a whole section at once, written per key
 * and deleted per section.
 */
using System.Collections.Generic;

namespace Renrafen.ToolBox.Service.ToolServer
{
    /// <summary>
    /// 配置数据的实现类
    /// </summary>
    class ConfigDataService:Renrafen.ToolBox.IService.ToolServer.IConfigDataService, Renrafen.ToolBox.Common.IServiceBase
    {

        /// <summary>
        /// Set once in the constructor and shared by all five methods.
        /// </summary>
        private Renrafen.ToolBox.IDao.ToolServer.IConfigDataDao _configDataDao = null;
        public ConfigDataService(Renrafen.ToolBox.IDao.ToolServer.IConfigDataDao configDataDao)
        {
            _configDataDao = configDataDao;
        }

        /// <summary>
        /// 根据指定的配置分组、配置节名称、配置项名称查询系统配置
        /// </summary>
        /// <param name="sectionGroup">配置分组</param>
        /// <param name="section">配置节名称</param>
        /// <param name="configKey">配置项名称</param>
        /// <returns>系统配置值</returns>
        public string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue)
        {
            // defaultValue is passed through to the DAO, and its result is returned as is; this
            // method supplies no fallback of its own.
            return _configDataDao.GetSysConfig(sectionGroup,section,configKey,defaultValue);
        }


        /// <summary>
        /// 根据指定的配置分组、配置节名称、配置项名称查询用户配置
        /// </summary>
        /// <param name="sectionGroup">配置分组</param>
        /// <param name="section">配置节名称</param>
        /// <param name="configKey">配置项名称</param>
        /// <param name="defaultValue">配置默认值</param>
        /// <returns>系统配置值</returns>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultValue)
        {
            return _configDataDao.GetUserConfig(sectionGroup,section,configKey,defaultValue);
        }

        /// <summary>
        /// 设置指定配置分组、配置节下的配置项的配置值
        /// </summary>
        /// <param name="sectionGroup">配置分组</param>
        /// <param name="section">配置节名称</param>
        /// <param name="configKey">配置项名称</param>
        /// <param name="configValue">配置值</param>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            // Writes a single key; this service has no matching setter for system configuration.
            _configDataDao.SetUserConfig(sectionGroup,section,configKey,configValue);
        }

        /// <summary>
        /// 根据指定的配置分组、配置节名称获取用户某个配置节下的所有配置
        /// </summary>
        /// <param name="sectionGroup">配置分组</param>
        /// <param name="section">配置节名称</param>
        /// <returns>配置列表（配置项名称及配置值）</returns>
        public Dictionary<string, string> GetUserConfigBySection(string sectionGroup, string section)
        {
            // Returns the same set of keys that DeleteUserConfigBySection would remove for the
            // same group and section.
            return _configDataDao.GetUserConfigBySection(sectionGroup,section);
        }

        /// <summary>
        /// 删除指定的配置分组、配置节下的所有配置
        /// </summary>
        /// <param name="sectionGroup">配置分组</param>
        /// <param name="section">配置节名称</param>
        public void DeleteUserConfigBySection(string sectionGroup, string section)
        {
            _configDataDao.DeleteUserConfigBySection(sectionGroup,section);
        }
    }
}
