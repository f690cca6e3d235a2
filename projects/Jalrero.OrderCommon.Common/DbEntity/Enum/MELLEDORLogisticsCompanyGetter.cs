/*
 * Maps between this class's integer courier ids, lowercase courier codes, display labels, and
 * codes from the uppercase set used by LogisticsCompanyGetter.GetLogisticsCompany.
 * GetLogisticsCompany and GetLogisticsCompanyId are exact inverses over the same thirty ids.
 * GetLogisticsCompanyName has a label for each of those thirty codes, so any id that yields a code
 * also yields a label. Misses give "" or 0 rather than an exception, and codes are matched
 * case-sensitively.
 */
using System;

namespace Jalrero.OrderCommon.Common.DbEntity.Enum
{
    /// <summary>
    /// 抖音物流公司帮助类
    /// </summary>
    public class MELLEDORLogisticsCompanyGetter
    {
        /// <summary>
        /// 根据抖音物流公司Id获取物流公司Code
        /// </summary>
        /// <returns></returns>
        public static string GetLogisticsCompany(int companyId)
        {
            // Ids run from 1 to 256 with gaps, so ids such as 8, 11 and 42 give "". Many codes
            // equal LogisticsCompanyGetter.GetZhuzhuLogisticsCompanyById's for the same id, such
            // as 4 "zhongtong" and 66 "debangwuliu". Some do not: 252 is "fengwang" here and "FW"
            // there.
            switch (companyId)
            {
                case 1:
                    return "ems";
                case 2:
                    return "shentong";
                case 3:
                    return "yuantong";
                case 4:
                    return "zhongtong";
                case 5:
                    return "zhaijisong";
                case 6:
                    return "tiantian";
                case 7:
                    return "huitongkuaidi";
                case 9:
                    return "fedex";
                case 10:
                    return "shunfeng";
                case 12:
                    return "yunda";
                case 18:
                    return "ztky";
                case 24:
                    return "changyuwuliu";
                case 30:
                    return "kuaijiesudi";
                case 32:
                    return "ganzhongnengda";
                case 33:
                    return "youshuwuliu";
                case 38:
                    return "quanfengkuaidi";
                case 49:
                    return "suer";
                case 51:
                    return "xinfengwuliu";
                case 52:
                    return "youzhengguonei";
                case 54:
                    return "guotongkuaidi";
                case 59:
                    return "jd";
                case 66:
                    return "debangwuliu";
                case 67:
                    return "annengwuliu";
                case 105:
                    return "rufengda";
                case 200:
                    return "kuayue";
                case 236:
                    return "wanxiangwuliu";
                case 248:
                    return "jtexpress";
                case 249:
                    return "zhongyouex";
                case 252:
                    return "fengwang";
                case 256:
                    return "danniao";

                // An empty string marks an unknown id. GetLogisticsCompanyId("") then returns 0,
                // and both label lookups return "".
                default:
                    return "";
            }
        }

        /// <summary>
        /// 根据抖音物流公司Code获取物流公司Id
        /// </summary>
        /// <returns></returns>
        public static int GetLogisticsCompanyId(string cpCode)
        {
            // Inverse of GetLogisticsCompany. Checked entry by entry, each of the thirty codes
            // returns the id that produces it, and no two codes share an id.
            switch (cpCode)
            {
                case "ems":
                    return 1;
                case "shentong":
                    return 2;
                case "yuantong":
                    return 3;
                case "zhongtong":
                    return 4;
                case "zhaijisong":
                    return 5;
                case "tiantian":
                    return 6;
                case "huitongkuaidi":
                    return 7;
                case "fedex":
                    return 9;
                case "shunfeng":
                    return 10;
                case "yunda":
                    return 12;
                case "ztky":
                    return 18;
                case "changyuwuliu":
                    return 24;
                case "kuaijiesudi":
                    return 30;
                case "ganzhongnengda":
                    return 32;
                case "youshuwuliu":
                    return 33;
                case "quanfengkuaidi":
                    return 38;
                case "suer":
                    return 49;
                case "xinfengwuliu":
                    return 51;
                case "youzhengguonei":
                    return 52;
                case "guotongkuaidi":
                    return 54;
                case "jd":
                    return 59;
                case "debangwuliu":
                    return 66;
                case "annengwuliu":
                    return 67;
                case "rufengda":
                    return 105;
                case "kuayue":
                    return 200;
                case "wanxiangwuliu":
                    return 236;
                case "jtexpress":
                    return 248;
                case "zhongyouex":
                    return 249;
                case "fengwang":
                    return 252;
                case "danniao":
                    return 256;

                default:
                    // No case lists 0 as an id, so it serves as the miss value and keeps the pair
                    // consistent: GetLogisticsCompany(0) gives "".
                    return 0;
            }
        }

        /// <summary>
        /// 根据抖音物流公司Code获取物流公司名称
        /// </summary>
        /// <returns></returns>
        public static string GetLogisticsCompanyName(string cpCode)
        {
            // Several labels carry a bracketed suffix, and the "huitongkuaidi" label uses
            // full-width brackets. These strings are therefore not interchangeable with
            // LogisticsCompanyGetter's labels for the same courier.
            switch (cpCode)
            {
                case "ems":
                    return "EMS(常用)";
                case "shentong":
                    return "申通快递(常用)";
                case "yuantong":
                    return "圆通快递(常用)";
                case "zhongtong":
                    return "中通速递(常用)";
                case "zhaijisong":
                    return "宅急送";
                case "tiantian":
                    return "天天快递";
                case "huitongkuaidi":
                    return "百世快递（常用）";
                case "fedex":
                    return "联邦快递";
                case "shunfeng":
                    return "顺丰快递(常用)";
                case "yunda":
                    return "韵达快递(常用)";
                case "ztky":
                    return "中铁快运";
                case "changyuwuliu":
                    return "长宇物流";
                case "kuaijiesudi":
                    return "快捷快递";
                case "ganzhongnengda":
                    return "能达速递";
                case "youshuwuliu":
                    return "优速物流";
                case "quanfengkuaidi":
                    return "全峰快递";
                case "suer":
                    return "速尔快递";
                case "xinfengwuliu":
                    return "信丰物流";
                case "youzhengguonei":
                    return "邮政国内小包(常用)";
                case "guotongkuaidi":
                    return "国通快递";
                case "jd":
                    return "京东快递(常用)";
                case "debangwuliu":
                    return "德邦快递(常用)";
                case "annengwuliu":
                    return "安能物流";
                case "rufengda":
                    return "如风达";
                case "kuayue":
                    return "跨越速运";
                case "wanxiangwuliu":
                    return "万象物流";
                case "jtexpress":
                    return "极兔快递";
                case "zhongyouex":
                    return "众邮快递";
                case "fengwang":
                    return "丰网";
                case "danniao":
                    return "丹鸟";

                default:
                    return "";
            }
        }

        /// <summary>
        /// 根据抖音物流公司Code获取物流公司名称
        /// </summary>
        /// <returns></returns>
        public static string GetLogisticsCompanyNameToCN(string cpCode)
        {
            // Despite its name, this returns a code, not a display label. Each non-empty result is
            // one of the strings LogisticsCompanyGetter.GetLogisticsCompany produces. Ids do not
            // always survive the hop: "debangwuliu" (id 66 here) becomes "DBKD", which
            // LogisticsCompanyGetter.GetLogisticsCompanyId turns into 8. Neither "JD" nor "ZYKD"
            // resolves through that class's id or label lookups.
            switch (cpCode)
            {
                case "ems":
                    return "EMS";
                case "shentong":
                    return "STO";
                case "yuantong":
                    return "YTO";
                case "zhongtong":
                    return "ZTO";
                case "zhaijisong":
                    return "ZJS";
                case "tiantian":
                    return "TTKDEX";
                case "huitongkuaidi":
                    return "HTKY";
                case "fedex":
                    // The explicit "" results for "fedex", "changyuwuliu", "ganzhongnengda",
                    // "wanxiangwuliu", "jtexpress" and "fengwang" behave the same as the default.
                    // The same goes for "danniao", which has no case. For "fengwang" this holds
                    // even though LogisticsCompanyGetter.GetLogisticsCompany maps the same id,
                    // 252, to "FW".
                    return "";
                case "shunfeng":
                    return "SF";
                case "yunda":
                    return "YUNDA";
                case "ztky":
                    return "ZTIEKY";
                case "changyuwuliu":
                    return "";
                case "kuaijiesudi":
                    return "FAST";
                case "ganzhongnengda":
                    return "";
                case "youshuwuliu":
                    return "UC";
                case "quanfengkuaidi":
                    return "QFKD";
                case "suer":
                    return "SURE";
                case "xinfengwuliu":
                    return "XFWL";
                case "youzhengguonei":
                    return "POSTB";
                case "guotongkuaidi":
                    return "GTO";
                case "jd":
                    return "JD";
                case "debangwuliu":
                    return "DBKD";
                case "annengwuliu":
                    return "AN";
                case "rufengda":
                    return "RFD";
                case "kuayue":
                    return "KY";
                case "wanxiangwuliu":
                    return "";
                case "jtexpress":
                    return "";
                case "zhongyouex":
                    return "ZYKD";
                case "fengwang":
                    return "";
                // Null, unknown and miscased input all end here with "".
                default:
                    return "";
            }
        }
    }
}
