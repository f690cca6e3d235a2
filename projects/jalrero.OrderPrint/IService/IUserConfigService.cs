// IUserConfigService: the service interface of UserConfigService, written from it and its callers (no part holds it).
namespace jalrero.OrderPrint.IService
{
    public interface IUserConfigService
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
        jalrero.OrderPrint.DbEntity.InvoiceBillPrintSettingEntity ReadPrintCnt();
        void SaveSettings(jalrero.OrderPrint.DbEntity.InvoiceBillPrintSettingEntity printSettingEntity);
    }
}
