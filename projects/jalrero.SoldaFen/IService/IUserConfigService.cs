// IUserConfigService: the service interface of UserConfigService, written from it and its callers (no part holds it).
using System;
using jalrero.SoldaFen.IDao;
using jalrero.SoldaFen.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.SoldaFen.IService
{
    public interface IUserConfigService
    {
        InvoiceBillPrintSettingEntity ReadPrintCnt();
        void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
