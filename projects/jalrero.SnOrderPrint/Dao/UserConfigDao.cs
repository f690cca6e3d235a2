// UserConfigDao: this tool's copy of the Pinduoduo tool's dao of the same name (part 124); no Suning part holds it (the Vipshop tool's copy).
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.SnOrderPrint.Dao
{
    /// <summary>
    /// Thin data-access wrapper: both methods pass straight through to ToolServer.ConfigData, so
    /// settings are addressed by group, section and key there.
    /// </summary>
    public class UserConfigDao:CommonBaseDao, jalrero.SnOrderPrint.IDao.IUserConfigDao
    {
        /// <summary>
        /// Returns defaultConfigValue when the stored setting is absent, as resolved by
        /// ToolServer.ConfigData.
        /// </summary>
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
