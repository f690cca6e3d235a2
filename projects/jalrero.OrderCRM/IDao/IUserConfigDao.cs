// IUserConfigDao: the interface of the SMS marketing tool's UserConfigDao (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.IDao
{
    public interface IUserConfigDao
    {
        string GetUserConfig(string sectionGroup,string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup,string section, string configKey, string configValue);
    }
}
