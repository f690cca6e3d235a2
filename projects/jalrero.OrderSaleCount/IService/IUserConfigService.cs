// IUserConfigService: the interface of the order query tool's UserConfigService (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface IUserConfigService
    {
        InvoiceBillPrintSettingEntity ReadPrintCnt();
        void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
