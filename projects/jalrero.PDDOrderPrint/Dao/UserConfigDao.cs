/*
 * Per-user configuration is read and written by forwarding each call, keyed by section group,
 * section and key, to ToolServer.ConfigData; this class keeps no state.
 */
using Renrafen.HC.Data;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Data;

namespace jalrero.PDDOrderPrint.Dao
{
    public class UserConfigDao:CommonBaseDao, jalrero.PDDOrderPrint.IDao.IUserConfigDao
    {
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            // The default value is passed through unchanged; this method adds no fallback of its
            // own.
            return ToolServer.ConfigData.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            // configValue is forwarded as given, with no null or empty check here.
            ToolServer.ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
