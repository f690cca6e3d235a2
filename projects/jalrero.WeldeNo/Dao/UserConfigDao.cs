/*
 * Reads and writes per-user configuration values, addressed by section group, section and key, by
 * passing each call straight to ConfigData.
 */
namespace jalrero.WeldeNo.Dao
{
    using jalrero.WeldeNo.IDao;
    using static Renrafen.ToolBox.Tool.ToolServer;

    public class UserConfigDao : CommonBaseDao, IUserConfigDao
    {
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            // The default is passed on unchanged, so ConfigData decides what comes back for a
            // missing key.
            return ConfigData.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            // ConfigData comes from the static import of ToolServer.
            ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
