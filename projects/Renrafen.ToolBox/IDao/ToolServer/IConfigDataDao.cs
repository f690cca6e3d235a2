/*
 * Declares data access for configuration values grouped by section group and section. System
 * values can be read as a DataTable or as one string, while only user values can be written and
 * deleted by section.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
namespace Renrafen.ToolBox.IDao.ToolServer
{
    internal interface IConfigDataDao : IDaoBase
    {
        DataTable GetSysConfigData(string sectionGroup, string section);

        string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue);

        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultValue);

        Dictionary<string,string> GetUserConfigBySection(string sectionGroup, string section);

        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);

        void DeleteUserConfigBySection(string sectionGroup, string section);
    }
}
