 /*
  * Exposes per-user configuration reads and writes by forwarding each call unchanged to
  * ToolServer.ConfigData, holding no state of its own.
  */
 using jalrero.PelvaRix.IDao;
using jalrero.PelvaRix.Common;

namespace jalrero.PelvaRix.Dao
{
    /// <summary>
    /// 用户配置数据Dao
    /// </summary>
    public class UserConfigDao : CommonBaseDao, IUserConfigDao
    {
        /// <summary>
        /// Returns what ConfigData gives for the group, section and key, passing the default value
        /// through to that call.
        /// </summary>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        /// <summary>
        /// Writes under the same three-part key that GetUserConfig reads.
        /// </summary>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }

    }
}
