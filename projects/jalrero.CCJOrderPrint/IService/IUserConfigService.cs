// IUserConfigService: the interface of UserConfigService (part 022), written from it with its public members (no part of this tool holds it).
using System;
using jalrero.CCJOrderPrint.IService;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IUserConfigService
    {
        InvoiceBillPrintSettingEntity ReadPrintCnt();
        void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
