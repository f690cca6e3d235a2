// IUserConfigDao: written from its implementer UserConfigDao (its public members).
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IUserConfigDao
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
