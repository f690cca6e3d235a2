/*
 * Declares reading a user setting with a fallback default and writing one, each addressed by
 * section group, section and key.
 */
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DeliveryTmp.IDao
{
    public interface IUserConfigDao : IDaoBase
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
