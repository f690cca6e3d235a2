/*
 * Reads and writes user configuration values addressed by section group, section and key, passing
 * every call unchanged to ConfigData.
 */
using jalrero.DOUYINOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.DOUYINOrderPrint.Dao
{
    public class UserConfigDao : CommonBaseDao, IUserConfigDao
    {
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {  
            // Any fallback to defaultConfigValue for a missing key happens inside ConfigData, not
            // here.
            return ConfigData.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
