/*
 * Reads and writes per-user settings, addressed by section group, section and key, by passing them
 * straight to ToolServer.ConfigData.
 */
using jalrero.AmazonOrderPrint.IDao;
using Renrafen.ToolBox.Common;

using Renrafen.ToolBox.Tool;

namespace jalrero.AmazonOrderPrint.Dao
{
    public class UserConfigDao : CommonBaseDao, IUserConfigDao
    {
        #region IUserConfigDao 成员

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            // The default value is passed through unchanged with the three address parts.
            return ToolServer.ConfigData.GetUserConfig(sectionGroup,section,configKey, defaultConfigValue);
        }

        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            ToolServer.ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }

        #endregion
    }
}
