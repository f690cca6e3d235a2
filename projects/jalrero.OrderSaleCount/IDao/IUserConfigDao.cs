// IUserConfigDao: the interface of the order query tool's UserConfigDao (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface IUserConfigDao
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
