// IUserConfigDao: the interface of UserConfigDao, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.SnOrderPrint.IDao
{
    public interface IUserConfigDao
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
