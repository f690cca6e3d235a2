/*
 * Converts one waybill-type choice between three forms: a string code such as "ByShop", a DZMDEnum
 * member and a Chinese display label. For the eight listed codes, GetDZMDEnum and GetDZMDType are
 * inverses, so GetDZMDType(GetDZMDEnum("ByKdn")) gives "ByKdn" back. Both GetDZMDTypeName
 * overloads give the same label for a code and its member. Unknown input is handled differently by
 * each method: the string-to-enum lookup falls back to DZMDEnum.CN, while every string-returning
 * lookup falls back to an empty string.
 */
using System;

namespace Jalrero.OrderCommon.Common.DbEntity.Enum
{
    /// <summary>
    /// 电子面单类型枚举
    /// </summary>
    public class DZMDGetter
    {
        /// <summary>
        /// 根据电子面单类型获取电子面单类型枚举
        /// </summary>
        /// <param name="dzmdType"></param>
        /// <returns></returns>
        public static DZMDEnum GetDZMDEnum(string dzmdType)
        {
            // Matching is exact and case-sensitive, so "byshop" or "ByJd" match no case. A null
            // dzmdType does not throw in a C# string switch; it goes to the default like any other
            // unmatched value.
            switch (dzmdType)
            {
                case "ByShop":
                    return DZMDEnum.CN;

                case "ByAccount":
                    return DZMDEnum.NotCN;

                case "ByPDD":
                    return DZMDEnum.PDD;

                case "ByNotPDD":
                    return DZMDEnum.NotPDD;
                case "ByJD":
                    return DZMDEnum.JD;
                case "ByJdAlpha":
                    return DZMDEnum.JDWJ;
                case "ByKdn":
                    return DZMDEnum.WD;
                case "ByMELLEDOR":
                    return DZMDEnum.DY;
                // This fallback makes unknown, null and miscased codes look the same as "ByShop".
                // For example, GetDZMDEnum("xyz") is DZMDEnum.CN, and passing that to GetDZMDType
                // yields "ByShop", not the original text.
                default:
                    return DZMDEnum.CN;
            }
        }

        /// <summary>
        /// 根据电子面单类型获取电子面单类型描述
        /// </summary>
        /// <param name="dzmdType"></param>
        /// <returns></returns>
        public static string GetDZMDTypeName(string dzmdType)
        {
            switch (dzmdType)
            {
                case "ByShop":
                    return "有淘宝店";

                case "ByAccount":
                    return "无淘宝店";

                case "ByPDD":
                    return "有拼多多店";

                case "ByNotPDD":
                    return "无拼多多店";
                case "ByJD":
                    return "京东快递";
                case "ByJdAlpha":
                    return "京东无界";
                case "ByKdn":
                    return "网点";
                case "ByMELLEDOR":
                    return "抖音";

                // Unlike GetDZMDEnum, this overload does not fall back to the CN entry. So
                // GetDZMDTypeName("xyz") is "", while GetDZMDTypeName(GetDZMDEnum("xyz")) is the
                // "ByShop" label.
                default:
                    return "";
            }
        }

        /// <summary>
        /// 根据电子面单类型获取电子面单类型描述
        /// </summary>
        /// <param name="dzmdType"></param>
        /// <returns></returns>
        public static string GetDZMDTypeName(DZMDEnum dzmdType)
        {
            switch (dzmdType)
            {
                case DZMDEnum.CN:
                    return "有淘宝店";

                case DZMDEnum.NotCN:
                    return "无淘宝店";

                case DZMDEnum.PDD:
                    return "有拼多多店";

                case DZMDEnum.NotPDD:
                    return "无拼多多店";
                case DZMDEnum.DY:
                    return "抖音";
                case DZMDEnum.JD:
                    return "京东快递";
                case DZMDEnum.JDWJ:
                    return "京东无界";
                case DZMDEnum.WD:
                    return "网点";
                // Reached only by a DZMDEnum value outside the eight listed here, such as an
                // integer cast to the enum.
                default:
                    return "";
            }
        }

        /// <summary>
        /// 根据电子面单类型获取电子面单类型描述
        /// </summary>
        /// <param name="dzmdType"></param>
        /// <returns></returns>
        public static string GetDZMDType(DZMDEnum dzmdType)
        {
            // Inverse of GetDZMDEnum over the eight cases. Each returned string is accepted back
            // by GetDZMDEnum and by the string overload of GetDZMDTypeName.
            switch (dzmdType)
            {
                case DZMDEnum.CN:
                    return "ByShop";

                case DZMDEnum.NotCN:
                    return "ByAccount";

                case DZMDEnum.PDD:
                    return "ByPDD";

                case DZMDEnum.NotPDD:
                    return "ByNotPDD";

                case DZMDEnum.DY:
                    return "ByMELLEDOR";
                case DZMDEnum.JD:
                    return "ByJD";
                case DZMDEnum.JDWJ:
                    return "ByJdAlpha";
                case DZMDEnum.WD:
                    return "ByKdn";
                default:
                    return "";
            }
        }
    }
}
