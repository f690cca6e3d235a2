// IUserConfigDao: no part of this tool holds it; written after the FCC tool's IUserConfigDao (projects/jalrero.SoldaFen), itself after the Amazon tool's, with this tool's namespace.
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.CaiGouDan.IDao
{
    public interface IUserConfigDao
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
