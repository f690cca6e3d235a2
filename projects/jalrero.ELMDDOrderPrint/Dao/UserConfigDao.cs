/*
 * Reads and writes per-user configuration values addressed by a section group, section and key,
 * handing each call directly to ToolServer.ConfigData without caching, validation or
 * transformation of its own.
 */
using jalrero.ELMDDOrderPrint.Common;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IDao;
using Jalrero.OrderCommon.Common;
using Pop.Api;
using Renrafen.ToolBox.Tool;

namespace jalrero.ELMDDOrderPrint.Dao
{
    /// <summary>
    /// 用户打印配置
    /// </summary>
    public class UserConfigDao : CommonBaseDao, IUserConfigDao
    {
        #region 获取用户配置

        /// <summary>
        /// 获取用户配置
        /// </summary>
        /// <param name="sectionGroup">配置节组</param>
        /// <param name="section">配置节</param>
        /// <param name="configKey">配置项</param>
        /// <param name="defaultConfigValue">默认值</param>
        /// <returns></returns>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            // The default value is handed on rather than applied here, so ConfigData decides when
            // a value counts as missing.
            return ToolServer.ConfigData.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        #endregion

        #region 设置用户配置
        /// <summary>
        /// 设置用户配置
        /// </summary>
        /// <param name="sectionGroup">配置节组</param>
        /// <param name="section">配置节</param>
        /// <param name="configKey">配置项</param>
        /// <param name="configValue">配置值</param>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            // Nothing is returned, so this method gives the caller no success or failure result
            // for the write.
            ToolServer.ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }

        #endregion
    }
}
