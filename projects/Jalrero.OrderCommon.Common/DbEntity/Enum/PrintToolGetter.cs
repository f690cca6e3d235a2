/*
 * Resolves a print tool from its name string, then describes it: a display label, a loopback
 * WebSocket address, the port in that address, and a process name. For each tool, the port from
 * GetPrintToolPort equals the port in the address from GetPrintToolUrl, including the shared
 * default of 5000. pttool has no case in the address, port and process lookups, so it gets the
 * same values there as pddtool.
 */
using System;

namespace Jalrero.OrderCommon.Common.DbEntity.Enum
{
    /// <summary>
    /// 打印工具枚举
    /// </summary>
    public class PrintToolGetter
    {
        /// <summary>
        /// 根据词名称获取枚举
        /// </summary>
        /// <param name="toolName"></param>
        /// <returns></returns>
        public static PrintToolEnum GetPrintTool(string toolName)
        {
            // Exact, case-sensitive match. "sszgtool" is an alias for cainiaotool, and null or any
            // unknown name also becomes cainiaotool. This method therefore only returns one of the
            // five listed members.
            switch (toolName)
            {
                case "pttool":
                    return PrintToolEnum.pttool;
                case "sszgtool":
                case "cainiaotool":
                    return PrintToolEnum.cainiaotool;
                case "pddtool":
                    return PrintToolEnum.pddtool;
                case "jdtool":
                    return PrintToolEnum.jdtool;
                case "dytool":
                    return PrintToolEnum.dytool;

                default:
                    return PrintToolEnum.cainiaotool;
            }
        }

        /// <summary>
        /// 根据工具枚举获取名称
        /// </summary>
        /// <param name="printTool"></param>
        /// <returns></returns>
        public static string GetPrintToolName(PrintToolEnum printTool)
        {
            switch (printTool)
            {
                case PrintToolEnum.pttool:
                    return "非菜鸟组件";

                case PrintToolEnum.cainiaotool:
                    return "菜鸟组件";

                case PrintToolEnum.pddtool:
                    return "拼多多组件";
                case PrintToolEnum.jdtool:
                    return "京东组件";
                case PrintToolEnum.dytool:
                    return "抖音组件";
                // "" is reached only for a value outside the five listed members, such as a cast
                // integer; GetPrintTool never produces one.
                default:
                    return "";
            }
        }

        /// <summary>
        /// 根据工具枚举获取Url
        /// </summary>
        /// <param name="printTool"></param>
        /// <returns></returns>
        public static string GetPrintToolUrl(PrintToolEnum printTool)
        {
            switch (printTool)
            {
                // The port in each address here must stay equal to the matching case in
                // GetPrintToolPort, or the two methods disagree for that tool.
                case PrintToolEnum.cainiaotool:
                    return "ws://127.0.0.1:13528";

                case PrintToolEnum.pddtool:
                    return "ws://127.0.0.1:5000";
                case PrintToolEnum.jdtool:
                    return "ws://127.0.0.1:9113";
                case PrintToolEnum.dytool:
                    return "ws://127.0.0.1:13888";
                default:
                    return "ws://127.0.0.1:5000";
            }
        }

        /// <summary>
        /// 根据工具枚举获取端口
        /// </summary>
        /// <param name="printTool"></param>
        /// <returns></returns>
        public static int GetPrintToolPort(PrintToolEnum printTool)
        {
            switch (printTool)
            {
                case PrintToolEnum.cainiaotool:
                    return 13528;

                case PrintToolEnum.pddtool:
                    return 5000;
                case PrintToolEnum.jdtool:
                    return 9113;
                case PrintToolEnum.dytool:
                    return 13888;
                default:
                    return 5000;
            }
        }

        /// <summary>
        /// 根据工具枚举获取进程名称
        /// </summary>
        /// <param name="printTool"></param>
        /// <returns></returns>
        public static string GetPrintToolProcessName(PrintToolEnum printTool)
        {
            switch (printTool)
            {
                case PrintToolEnum.cainiaotool:
                    return "CNPrintClient";

                case PrintToolEnum.pddtool:
                    return "PDDPrintClient";
                case PrintToolEnum.jdtool:
                    // The jdtool process name is the only one with non-ASCII characters, and it is
                    // returned exactly as written.
                    return "JD打印组件";
                case PrintToolEnum.dytool:
                    return "CloudPrintClient";
                default:
                    return "PDDPrintClient";
            }
        }
    }
}
