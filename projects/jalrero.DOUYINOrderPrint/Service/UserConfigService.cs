// UserConfigService: reads and keeps the user configuration through the tool's UserConfigDao (part 114); no part of this tool holds it,
// written after the Kuaishou tool's (part 109) with the members BatchEditPrintInfoPresenter calls.
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;

namespace jalrero.DOUYINOrderPrint.Service
{
    public class UserConfigService : IUserConfigService, Renrafen.ToolBox.Common.IServiceBase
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
