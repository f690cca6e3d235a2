// jalrero.WirelessDesc.Common.ConfigDataExtensions: the typed form of IConfigData.GetUserConfig that the mobile-description service calls (GetUserConfig<string>), over the shell's string form.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.WirelessDesc.Common
{
    public static class ConfigDataExtensions
    {
        /// <summary>
        /// 读取用户配置并转换为T
        /// </summary>
        public static T GetUserConfig<T>(this IConfigData configData, string sectionGroup, string section, string configKey, string defaultValue)
        {
            return (T)System.Convert.ChangeType(configData.GetUserConfig(sectionGroup, section, configKey, defaultValue), typeof(T));
        }
    }
}
