// IUserConfigDao: the dao interface of UserConfigDao, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Tool;

namespace jalrero.CCJOrderPrint.IDao
{
    public interface IUserConfigDao
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
