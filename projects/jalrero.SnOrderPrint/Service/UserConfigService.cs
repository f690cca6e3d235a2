// UserConfigService: the user's settings of this tool's print choosers (no part of this tool holds it), written after the Kuaishou tool's
// (part 109) with the members its callers use, over UserConfigDao.
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.SnOrderPrint.Service
{
    public class UserConfigService : IUserConfigService, IServiceBase
    {
        private readonly IUserConfigDao _dao;

        public UserConfigService(IUserConfigDao dao)
        {
            _dao = dao;
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _dao.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _dao.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
