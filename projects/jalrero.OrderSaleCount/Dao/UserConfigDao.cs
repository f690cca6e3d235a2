/*
 * Reads and writes user configuration values by section group, section and key. Each call goes
 * straight to ConfigData, which comes in through the static import of ToolServer, with no caching
 * or checks added here.
 */
using Renrafen.ToolBox.Common.CommonImpl;
using jalrero.OrderSaleCount.IDao;
using static Renrafen.ToolBox.Tool.ToolServer;
namespace jalrero.OrderSaleCount.Dao
{
    public class UserConfigDao : CommonBaseDao, IUserConfigDao
    {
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
