// UserConfigDao: no part of this tool holds it; written after the Amazon tool's UserConfigDao (part 003), the tool its files follow.
using jalrero.TalvoVia.IDao;
using Renrafen.ToolBox.Common;

using Renrafen.ToolBox.Tool;

namespace jalrero.TalvoVia.Dao
{
    /// <summary>
    /// Reads and writes user settings by section group, section and key through the tool's
    /// configuration store instead of the database.
    /// </summary>
    public class UserConfigDao : CommonBaseDao, IUserConfigDao
    {
        #region IUserConfigDao 成员

        /// <summary>
        /// The default value is returned by the store when the key has no value.
        /// </summary>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return ToolServer.ConfigData.GetUserConfig(sectionGroup,section,configKey, defaultConfigValue);
        }

        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            ToolServer.ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }

        #endregion
    }
}
