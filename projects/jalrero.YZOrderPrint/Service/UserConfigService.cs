// UserConfigService: this tool's copy of the Kuaishou order tool's (109_jalreroKSOrderPrintService); no part of this tool holds it (the express template panel keeps its settings through it).
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.IDao;

namespace jalrero.YZOrderPrint.Service
{
    public class UserConfigService : IUserConfigService, Renrafen.ToolBox.Common.IServiceBase
    {
        private IUserConfigDao _dao;

        public UserConfigService(IUserConfigDao dao)
        {
            this._dao = dao;
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return this._dao.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            this._dao.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
