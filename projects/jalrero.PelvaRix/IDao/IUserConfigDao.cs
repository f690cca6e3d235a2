// IUserConfigDao: the dao interface of this tool's UserConfigDao, written from it (no part holds it).
using jalrero.PelvaRix.Common;

namespace jalrero.PelvaRix.IDao
{
    public interface IUserConfigDao
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
