using jalrero.WMOrderPrint.IDao;

namespace jalrero.WMOrderPrint.Dao
{
    /// <summary>
    /// 用户配置
    /// </summary>
    public class UserConfigDao : CommonBaseDao, IUserConfigDao
    {
        /// <summary>
        /// 获取用户配置
        /// </summary>
        /// <param name="sectionGroup">节组名称</param>
        /// <param name="section">节名称</param>
        /// <param name="configKey">关键字</param>
        /// <param name="defaultConfigValue">默认配置</param>
        /// <returns></returns>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            // Reads through the shared config store, so a value saved by SetUserConfig under the
            // same group, section and key is what comes back. When nothing is stored, the caller's
            // default is returned.
            return Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        /// <summary>
        /// 设置用户配置
        /// </summary>
        /// <param name="sectionGroup">节组名称</param>
        /// <param name="section">节名称</param>
        /// <param name="configKey">关键字</param>
        /// <param name="configValue">配置值</param>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            // Writes to the same store GetUserConfig reads. Callers such as the index upgrade
            // flags depend on this round trip.
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
