// IUserConfigService: the user-configuration service that BatchEditPrintInfoPresenter (part 186) takes; no part of this tool holds it, written
// after the Kuaishou tool's with the members its callers use.
namespace jalrero.DOUYINOrderPrint.IService
{
    public interface IUserConfigService
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
