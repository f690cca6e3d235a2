// The form in which DeleverBillSetCntService calls the user settings (ConfigData.GetUserConfig/SetUserConfig with one array of section group,
// section, key and default or value), which the settings interface of Renrafen.ToolBox.Tool takes as four arguments: handed on as those.
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderPrint.Service
{
    internal static class ConfigDataCalls
    {
        /// <summary>
        /// 读取用户配置：{ 节组, 节, 键, 默认值 }
        /// </summary>
        public static string GetUserConfig(this IConfigData configData, string[] args)
        {
            return configData.GetUserConfig(args[0], args[1], args[2], args[3]);
        }

        /// <summary>
        /// 修改用户配置：{ 节组, 节, 键, 值 }
        /// </summary>
        public static void SetUserConfig(this IConfigData configData, string[] args)
        {
            configData.SetUserConfig(args[0], args[1], args[2], args[3]);
        }
    }
}
