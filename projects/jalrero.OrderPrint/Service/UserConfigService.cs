// UserConfigService: the tool's user-settings service that ServiceRegister registers and its presenters call (no part of this tool holds it;
// the other order tools each have their own copy), written from its callers over the tool's UserConfigDao.
using Renrafen.ToolBox.Common;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;

namespace jalrero.OrderPrint.Service
{
    public class UserConfigService : IUserConfigService, IServiceBase
    {
        private IUserConfigDao _dao;

        public UserConfigService(IUserConfigDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 读取用户配置（未保存时返回默认值）
        /// </summary>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _dao.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        /// <summary>
        /// 修改用户配置
        /// </summary>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _dao.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
