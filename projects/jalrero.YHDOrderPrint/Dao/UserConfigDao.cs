/*
 * Passes user configuration reads and writes, addressed by section group, section and key,
 * straight to ConfigData.
 */
using jalrero.YHDOrderPrint.IDao;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool.ORSSESSIONID;
using YhdSdk;

namespace jalrero.YHDOrderPrint.Dao
{
    public class UserConfigDao : CommonBaseDao, IUserConfigDao
    {
        /// <summary>
        /// The default value is handed to ConfigData along with the key, and ConfigData decides
        /// what is returned for a missing key.
        /// </summary>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return ConfigData.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
