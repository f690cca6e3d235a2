/*
 * Reads and writes per-user settings, identified by section group, section and key, by passing
 * each call straight to ConfigData from ToolServer. The caller's default value is passed through
 * on reads.
 */
using jalrero.BELTETRAOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.BELTETRAOrderPrint.Dao
{
    public class UserConfigDao : CommonBaseDao,IUserConfigDao
    {
        public string GetUserConfig(string sectionGroup,string section,string configKey,string defaultConfigValue)
        {
            return ConfigData.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SetUserConfig(string sectionGroup,string section,string configKey,string configValue)
        {
            ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
