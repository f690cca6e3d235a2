/*
 * Reads and writes user settings through ToolServer.ConfigData, keyed by section group, section
 * and key, and passes a default value along with each read. The inherited database session is
 * never used.
 */
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleQuery.IDao;

namespace jalrero.OrderSaleQuery.Dao
{
    public class UserConfigDao : CommonBaseDao, IUserConfigDao
    {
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
