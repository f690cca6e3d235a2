// IUserConfigService: no part of this tool holds it; written after the Taobao order tool's IUserConfigService (projects/jalrero.OrderPrint/IService/IUserConfigService.cs), in this tool's namespace.
// IUserConfigService: the service interface of UserConfigService, written from it and its callers (no part holds it).
namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IUserConfigService
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
        Jalrero.OrderCommon.DeliveryTmp.DbEntity.InvoiceBillPrintSettingEntity ReadPrintCnt();
        void SaveSettings(Jalrero.OrderCommon.DeliveryTmp.DbEntity.InvoiceBillPrintSettingEntity printSettingEntity);
    }
}
