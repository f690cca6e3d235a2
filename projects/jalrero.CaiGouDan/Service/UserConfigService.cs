// UserConfigService: no part of this tool holds it; written after the FCC tool's UserConfigService (projects/jalrero.SoldaFen, after the Amazon
// tool's, part 004) with the members ChoosePrinterAndTmpPresenter uses: the user settings go through the tool's UserConfigDao.
using jalrero.CaiGouDan.IDao;
using jalrero.CaiGouDan.IService;

namespace jalrero.CaiGouDan.Service
{
    public class UserConfigService : IUserConfigService
    {
        private IUserConfigDao _dao;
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
