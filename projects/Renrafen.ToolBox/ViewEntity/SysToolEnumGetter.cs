/*
 * Maps tool code strings to SysToolEnum values, and SysToolEnum values to their display names.
 */
using System;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 系统工具枚举获取器
    /// </summary>
    class SysToolEnumGetter
    {
        /// <summary>
        /// 根据工具编码获取枚举
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public static SysToolEnum GetSysTool(string toolCode)
        {
            // Null or empty codes map to None without scanning the members.
            if (string.IsNullOrEmpty(toolCode)) return SysToolEnum.None;

            // Matching ignores case and outer spaces: " tool_startpage " becomes "TOOL_STARTPAGE"
            // and equals the upper-cased Tool_StartPage name.
            toolCode = toolCode.Trim().ToUpper();

            System.Array st = Enum.GetValues(typeof(SysToolEnum));
            foreach (SysToolEnum s in st)
            {
                if (toolCode == s.ToString().ToUpper())
                    return s;
            }
            // Codes that match no member name also give None, so None covers both absent and
            // unknown codes.
            return SysToolEnum.None;
        }

        /// <summary>
        /// 根据系统工具枚举获取工具名称
        /// </summary>
        /// <param name="sysToolEnum"></param>
        public static string GetSysToolNameByEnum(SysToolEnum sysToolEnum)
        {
            switch (sysToolEnum)
            {
                case SysToolEnum.None:
                    return "无效工具类型";
                case SysToolEnum.Tool_ShopSet:
                    return "配置网店";
                case SysToolEnum.Tool_StartPage:
                    return "起始页";
                case SysToolEnum.Tool_ViewTool:
                    return "查看工具详情"; 
                case SysToolEnum.Tool_DownOrUpgrade:
                    return "下载/升级工具";
                case SysToolEnum.Tool_UseHelp:
                    return "使用教程";
                case SysToolEnum.Tool_SettleAccounts:
                    return "运费结算";
                
            }
            // Members not listed in the switch fall through to an empty string, unlike None, which
            // has its own text.
            return "";
        }
    }
}
