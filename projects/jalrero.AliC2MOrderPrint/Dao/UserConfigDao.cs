using jalrero.AliC2MOrderPrint.IDao;
using jalrero.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.AliC2MOrderPrint.Dao
{
    /// <summary>
    /// 用户配置数据库操作类
    /// </summary>
    public class UserConfigDao : CommonBaseDao, IUserConfigDao
    {
        /// <summary>
        /// 获取用户ini配置
        /// </summary>
        /// <param name="sectionGroup">节组</param>
        /// <param name="section">节</param>
        /// <param name="configKey">键</param>
        /// <param name="defaultConfigValue">默认值</param>
        /// <returns></returns>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            // Pure pass-through: lookup, missing-key handling and the returned default all come
            // from the shared ToolServer.ConfigData store, so behaviour matches every other user
            // of that store.
            return ToolServer.ConfigData.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        /// <summary>
        /// 设置用户ini配置
        /// </summary>
        /// <param name="sectionGroup">节组</param>
        /// <param name="section">节</param>
        /// <param name="configKey">键</param>
        /// <param name="configValue">值</param>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            // Writes go straight to the shared ToolServer.ConfigData store with the same group,
            // section and key triple that GetUserConfig reads back.
            ToolServer.ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
