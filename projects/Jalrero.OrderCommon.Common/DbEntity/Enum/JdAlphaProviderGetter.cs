/*
 * Turns a courier code into a type and a numeric provider id in two steps. First, ConvertCode
 * rewrites an incoming code into this class's own code set. Then GetOperationType and
 * GetProviderId look up that rewritten code. GetOperationType returns 1 or 2 (standard or economy,
 * per its summary), or 0 when the code is unknown; GetProviderId returns a fixed integer id, or 0.
 * An input that ConvertCode does not list becomes "", and "" yields 0 from both other methods.
 */
using System;

namespace Jalrero.OrderCommon.Common.DbEntity.Enum
{
    /// <summary>
    /// 京东无界物流公司帮助类
    /// </summary>
    public class JdAlphaProviderGetter
    {
        /// <summary>
        /// 类型，1标准，2经济
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static int GetOperationType(string code)
        {
            switch (code)
            {
                //经济快递
                case "ZTO":
                case "YUNDA":
                case "STO":
                case "UC":
                case "QFKD":
                case "KJKD":
                case "GTO":
                case "QY":
                case "SE":
                case "ANXB":
                case "YTO":
                case "ZYKD":
                    return 2;

                case "EMS":
                case "EMSBZ":
                case "ZJS":
                case "ZGYZZHDD":
                case "KYSD":
                case "DBKD":
                case "SF":
                    return 1;

                // Returns 0 for null or any unlisted code. "FENGWANG" is not listed here, although
                // ConvertCode produces it from "FW" and GetProviderId gives it an id. A "FW" input
                // therefore gets a provider id but operation type 0.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 按业务需求修改物流公司编码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string ConvertCode(string code)
        {
            // Only the listed codes survive. The identity cases such as "SF" to "SF" are needed
            // because anything unlisted becomes "", including "JD" or "HTKY". Case order does not
            // matter, and each code can appear only once as a case label.
            switch (code)
            {
                case "SF":
                    return "SF";
                // The two postal codes swap meaning. "EMS" becomes "EMSBZ" (type 1, id 3668),
                // while "EYB" becomes "EMS" (type 1, id 465). Passing a raw "EMS" straight to
                // GetProviderId without this step gives 465 rather than 3668.
                case "EMS":
                    return "EMSBZ";
                case "EYB":
                    return "EMS";
                case "ZJS":
                    return "ZJS";
                case "ZTO":
                    return "ZTO";
                case "UC":
                    return "UC";
                case "STO":
                    return "STO";
                case "QFKD":
                    return "QFKD";
                case "FAST":
                    return "KJKD";
                case "POSTB":
                    return "ZGYZZHDD";
                case "YUNDA":
                    return "YUNDA";
                case "KY":
                    return "KYSD";
                case "AN":
                    return "ANXB";
                case "QY":
                    return "QY";
                case "SE":
                    return "SE";
                case "GTO":
                    return "GTO";
                case "YTO":
                    return "YTO";
                case "DBKD":
                    return "DBKD";
                case "ZYKD":
                    return "ZYKD";
                case "FW":
                    return "FENGWANG";

                default:
                    return "";
            }
        }

        /// <summary>
        /// 将竹子物流编码转为无界物流编码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static int GetProviderId(string code)
        {
            // Keyed on ConvertCode's output set. Checked case by case, every code ConvertCode can
            // return has an id here, so a non-empty ConvertCode result never yields 0.
            switch (code)
            {
                case "ZTO":
                    return 1499;
                case "YUNDA":
                    return 1327;
                case "STO":
                    return 470;
                case "UC":
                    return 1747;
                case "QFKD":
                    return 2016;
                case "KJKD":
                    return 2094;
                case "GTO":
                    return 2465;
                case "QY":
                    return 2100;
                case "SE":
                    return 2105;
                case "EMS":
                    return 465;
                case "EMSBZ":
                    return 3668;
                case "ZJS":
                    return 1409;
                case "ZGYZZHDD":
                    return 2170;
                case "KYSD":
                    return 599866;
                case "SF":
                    return 467;
                case "ANXB":
                    return 596494;
                case "YTO":
                    return 463;
                case "DBKD":
                    return 3046;
                case "ZYKD":
                    return 881232;
                case "FENGWANG":
                    return 1819479;

                default:
                    return 0;
            }
        }
    }
}
