// IUserConfigService: the service interface of UserConfigService, written from it and its callers (no part holds it).
namespace jalrero.SnOrderPrint.IService
{
    public interface IUserConfigService
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
