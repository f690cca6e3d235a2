/*
 * Passes system and user configuration reads, writes and section-level queries, keyed by section
 * group, section and key, unchanged to the injected configuration service.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    class ConfigData : IConfigData
    {
        /// <summary>
        /// Set once by the constructor and never checked, so a null service makes every method
        /// throw a NullReferenceException.
        /// </summary>
        private IConfigDataService service = null;
        public ConfigData(IConfigDataService service)
        {
            this.service = service;
        }




        public string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue)
        {
            // defaultValue is forwarded as is; whether it comes back when the key is missing is up
            // to the service.
            return service.GetSysConfig(sectionGroup, section, configKey, defaultValue);
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultValue)
        {
            return service.GetUserConfig(sectionGroup, section, configKey, defaultValue);
        }

        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            service.SetUserConfig(sectionGroup, section, configKey, configValue);
        }

        public Dictionary<string, string> GetUserConfigBySection(string sectionGroup, string section)
        {
            return service.GetUserConfigBySection(sectionGroup, section);
        }

        public void DeleteUserConfigBySection(string sectionGroup, string section)
        {
            // Removes every user entry under the given section in one call; the keys are not
            // listed or confirmed first.
            service.DeleteUserConfigBySection(sectionGroup, section);
        }
    }
}
