/*
 * Reads and writes per-user settings by forwarding each call unchanged to the shared
 * ToolServer.ConfigData service, keyed by section group, section and key.
 */
using jalrero.JdOrderPrint.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.JdOrderPrint.DbEntity;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.JdOrderPrint.Dao
{
    /// <summary>
    /// 用户配置对象DAO接口实现类
    /// </summary>
    public class UserConfigDao : CommonBaseDao, IUserConfigDao
    {
        /// <summary>
        /// The default value is passed through to the service together with the three-part key.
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
