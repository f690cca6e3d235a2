// IUserConfigService: the interface of the SMS marketing tool's UserConfigService (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.IService;

namespace jalrero.OrderCRM.IService
{
    public interface IUserConfigService
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
