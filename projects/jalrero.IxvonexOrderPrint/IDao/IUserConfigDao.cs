// IUserConfigDao: written from its implementer UserConfigDao (its public members).
using System.Data.SqlClient;
using Renrafen.ToolBox.Tool;

namespace jalrero.IxvonexOrderPrint.IDao
{
    public interface IUserConfigDao
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
