// IUserConfigService: the service interface of UserConfigService, written from it and its callers (no part holds it).
using System;
using jalrero.TalvoVia.IDao;
using jalrero.TalvoVia.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.TalvoVia.IService
{
    public interface IUserConfigService
    {
        InvoiceBillPrintSettingEntity ReadPrintCnt();
        void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
