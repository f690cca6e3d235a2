// IUserConfigService: this tool's copy of the Kuaishou tool's: the service interface of UserConfigService, written from it and its callers (no part holds it).
using System;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.IDao;

namespace jalrero.ZZPTOrderPrint.IService
{
    public interface IUserConfigService
    {
        InvoiceBillPrintSettingEntity ReadPrintCnt();
        void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
