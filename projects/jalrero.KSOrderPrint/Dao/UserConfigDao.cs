/*
 * Reads and writes per-user configuration values, addressed by section group, section and key, by
 * passing each call unchanged to ToolServer.ConfigData.
 */
using jalrero.KSOrderPrint.IDao;
using Renrafen.ToolBox.Tool;

namespace jalrero.KSOrderPrint.Dao
{
    public class UserConfigDao : CommonBaseDao, IUserConfigDao
    {
        /// <summary>
        /// Returns whatever ToolServer.ConfigData gives back, and defaultConfigValue is handed to
        /// it as is.
        /// </summary>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return ToolServer.ConfigData.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            ToolServer.ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
