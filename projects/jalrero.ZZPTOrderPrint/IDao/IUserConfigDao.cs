// IUserConfigDao: this tool's copy of the Kuaishou tool's: the dao interface of UserConfigDao, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Tool;

namespace jalrero.ZZPTOrderPrint.IDao
{
    public interface IUserConfigDao
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
