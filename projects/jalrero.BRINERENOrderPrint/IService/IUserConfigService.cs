// IUserConfigService: the interface of UserConfigService, written from that implementer (no part of this tool holds it).
using System;
using jalrero.BRINERENOrderPrint.IDao;
using jalrero.BRINERENOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.BRINERENOrderPrint.IService
{
    public interface IUserConfigService
    {
        InvoiceBillPrintSettingEntity ReadPrintCnt();
        void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
