using Renrafen.ToolBox;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.Dao
{
    /// <summary>
    /// 用户设置
    /// </summary>
    public class UserConfigDao:CommonBaseDao,IUserConfigDao
    {
        #region IUserConfigDao 成员

        /// <summary>
        /// 获取用户配置信息
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <param name="defaultConfigValue"></param>
        /// <returns></returns>
        public string GetUserConfig(string sectionGroup,string section, string configKey, string defaultConfigValue)
        {
            return ConfigData.GetUserConfig(sectionGroup,section, configKey, defaultConfigValue);
        }

        /// <summary>
        /// 记录用户如果修改了用户配置则需要将结果写入用户配置文件
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <param name="configValue"></param>
        public void SetUserConfig(string sectionGroup,string section, string configKey, string configValue)
        {
            ConfigData.SetUserConfig(sectionGroup,section, configKey, configValue);
        }

        #endregion
    }
}
