/*
 * Passes user configuration reads and writes, addressed by section group, section and key,
 * straight to the configuration DAO with no caching or validation here.
 */
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderCRM.Service
{
    /// <summary>
    /// 用户配置信息service
    /// </summary>
    public class UserConfigService : IUserConfigService
    {
        private IUserConfigDao _dao;

        public UserConfigService(IUserConfigDao dao)
        {
            this._dao = dao;
        }
        /// <summary>
        /// 获取用户配置信息
        /// </summary>
        /// <returns></returns>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            // The default value also goes to the DAO, which decides when it is returned in place
            // of a stored value.
            return _dao.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        /// <summary>
        /// 设置用户配置信息
        /// </summary>
        /// <returns></returns>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _dao.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
