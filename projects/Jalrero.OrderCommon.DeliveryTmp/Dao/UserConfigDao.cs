/*
 * Passes user configuration reads and writes straight to ToolServer.ConfigData, keyed by section
 * group, section and key, so services reach that store only through IUserConfigDao.
 */
using Jalrero.OrderCommon.Common.Dao;
using Jalrero.OrderCommon.DeliveryTmp.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DeliveryTmp.Dao
{
    public class UserConfigDao : CommonBaseDao, IUserConfigDao, IDaoBase
    {
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            // The default is passed along as given, and ConfigData decides when it is returned.
            return ToolServer.ConfigData.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            ToolServer.ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
