/*
 * Declares the service that loads and saves the whole InvoiceBillPrintSettingEntity through user
 * configuration, and also exposes the single-key get and set it builds on.
 */
using Jalrero.OrderCommon.DeliveryTmp.DbEntity;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DeliveryTmp.IService
{
    public interface IUserConfigService : IServiceBase
    {
        InvoiceBillPrintSettingEntity ReadPrintCnt();
        void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
