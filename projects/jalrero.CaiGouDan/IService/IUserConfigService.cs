// IUserConfigService: the user settings service that ChoosePrinterAndTmpPresenter (part 211) takes; no part of this tool holds it, written
// after the FCC tool's copy (projects/jalrero.SoldaFen) with the members its caller uses.
namespace jalrero.CaiGouDan.IService
{
    public interface IUserConfigService
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
