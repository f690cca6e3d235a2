/*
 * Exposes per-user settings through the DAO interface by passing every read and write unchanged to
 * the shared ToolServer.ConfigData store, addressed by section group, section and key.
 */
using jalrero.OrderPrint.IDao;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderPrint.Dao {
    public class UserConfigDao : CommonBaseDao, IUserConfigDao {
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue) {
            return ToolServer.ConfigData.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        /// <summary>
        /// Passes its arguments on without checking them.
        /// </summary>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue) {
            ToolServer.ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
