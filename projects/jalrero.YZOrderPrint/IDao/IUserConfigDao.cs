// IUserConfigDao: the interface of UserConfigDao, which no part of this tool holds; its members are those UserConfigDao implements and its callers use.
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.YZOrderPrint.IDao;

namespace jalrero.YZOrderPrint.IDao
{
    public interface IUserConfigDao
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
