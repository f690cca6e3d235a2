/*
 * Reads and writes user configuration entries, named by section group, section and key, by passing
 * each call straight to ToolServer.ConfigData.
 */
using System.Data.SqlClient;
using Renrafen.ToolBox.Tool;

namespace jalrero.IxvonexOrderPrint.Dao
{
    public class UserConfigDao:CommonBaseDao, jalrero.IxvonexOrderPrint.IDao.IUserConfigDao
    {
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            // The default value is handed on unchanged, and ConfigData's result is returned
            // unchanged.
            return ToolServer.ConfigData.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            ToolServer.ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
