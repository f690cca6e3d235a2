/*
 * Holds several separate id-to-code and code-to-name tables for courier companies. The integer ids
 * line up across the tables: 4 is "ZTO" in one table and "zhongtong" in another.
 * GetLogisticsCompany, GetLogisticsCompanyId and GetLogisticsCompanyName share one uppercase code
 * set. GetZhuzhuLogisticsCompanyById feeds GetZhuzhuLogisticsCompanyByValue with a second, mostly
 * lowercase set, and GetLogisticsCompanyById and GetLogisticsCompanyByIdNew each produce a further
 * set of their own. Each method has its own fallback for unmatched input: "S", 21111, "", "", "",
 * "auto" and "" in order. Matching is exact and case-sensitive throughout.
 */
using System;

namespace Jalrero.OrderCommon.Common.DbEntity.Enum
{
    /// <summary>
    /// 物流公司帮助类
    /// </summary>
    public class LogisticsCompanyGetter
    {
        /// <summary>
        /// 根据物流公司Id获取物流公司Code
        /// </summary>
        /// <returns></returns>
        public static string GetLogisticsCompany(int companyId)
        {
            // Maps a numeric courier id to the uppercase code set. Ids 8 and 66 both return
            // "DBKD", so this mapping is not one-to-one. The round trip is not guaranteed either:
            // GetLogisticsCompanyId maps "DBKD" back to 8, never to 66.
            switch (companyId)
            {
                // Case order does not affect the result, and an id can appear only once as a
                // label. The ids run from 1 to 255 with gaps, so ids such as 9 and 11 go to the
                // default.
                case 1:
                    return "EMS";
                case 2:
                    return "STO";
                case 3:
                    return "YTO";
                case 4:
                    return "ZTO";
                case 5:
                    return "ZJS";
                case 6:
                    return "TTKDEX";
                case 7:
                    return "HTKY";
                case 8:
                    return "DBKD";
                case 10:
                    return "SF";
                case 12:
                    return "YUNDA";
                case 18:
                    return "ZTIEKY";
                case 30:
                    return "FAST";
                case 33:
                    return "UC";
                case 38:
                    return "QFKD";
                case 40:
                    return "HOAU";
                case 42:
                    return "EYB";
                case 49:
                    return "SURE";
                case 51:
                    return "XFWL";
                case 52:
                    return "POSTB";
                case 54:
                    return "GTO";
                case 59:
                    return "JD";
                case 66:
                    return "DBKD";
                case 67:
                    return "AN";
                case 83:
                    return "BESTQJT";
                case 105:
                    return "RFD";
                // Codes such as "CP449455" and the "CN…" and "LE…" strings for ids 251 to 255 are
                // matched character for character by GetLogisticsCompanyId and
                // GetLogisticsCompanyName. Any difference between the copies breaks the round
                // trip.
                case 117:
                    return "CP449455";
                case 133:
                    return "CP446881";
                case 200:
                    return "KY";
                case 218:
                    return "YC";
                case 237:
                    return "YZBK";
                case 238:
                    return "ZTKY";
                case 240:
                    return "YDKY";
                case 241:
                    return "YTOCND";
                case 239:
                    return "ANKY";
                case 244:
                    return "SXJD";
                case 245:
                    return "DBKY";
                case 246:
                    return "SFKY";
                case 247:
                    return "YMDD";
                // Id 249 yields "ZYKD", which GetLogisticsCompanyId does not list. So
                // GetLogisticsCompanyId(GetLogisticsCompany(249)) is 21111, and
                // GetLogisticsCompanyName("ZYKD") is "".
                // MELLEDORLogisticsCompanyGetter.GetLogisticsCompanyNameToCN also produces "ZYKD".
                case 249:
                    return "ZYKD";
                case 251:
                    return "CN7000001003876";
                case 252:
                    return "FW";
                case 253:
                    return "LE10032270";
                case 254:
                    return "LE10576340";
                case 255:
                    return "CN7000001028572";

                default:
                    // "S" comes back for every unlisted id, for example 9. Neither
                    // GetLogisticsCompanyId nor GetLogisticsCompanyName recognizes "S":
                    // GetLogisticsCompany(9) passed to the first gives 21111, and passed to the
                    // second gives "".
                    return "S";
            }
        }

        /// <summary>
        /// 根据物流公司Code获取物流公司Id
        /// </summary>
        /// <returns></returns>
        public static int GetLogisticsCompanyId(string cpCode)
        {
            // Inverse lookup, keyed on the codes GetLogisticsCompany produces. Ids 40 ("HOAU") and 59
            // ("JD") have no reverse case here. Those codes fall to the default. "DBKD" returns 8.
            switch (cpCode)
            {
                // Checked case by case, every other code from GetLogisticsCompany returns its own
                // id here. So 40, 59, 66 and 249 are the only listed ids that do not round-trip.
                case "SF":
                    return 10;
                case "EMS":
                    return 1;
                case "EYB":
                    return 42;
                case "ZJS":
                    return 5;
                case "YTO":
                    return 3;
                case "ZTO":
                    return 4;
                case "HTKY":
                    return 7;
                case "UC":
                    return 33;
                case "STO":
                    return 2;
                case "TTKDEX":
                    return 6;
                case "QFKD":
                    return 38;
                case "FAST":
                    return 30;
                case "POSTB":
                    return 52;
                case "YUNDA":
                    return 12;
                case "GTO":
                    return 54;
                // "DB" is an extra alias that no forward case returns. It maps to 8 here, and
                // GetLogisticsCompanyName treats it like "DBKD".
                case "DB":
                case "DBKD":
                    return 8;
                case "BESTQJT":
                    return 83;
                case "RFD":
                    return 105;
                case "YZBK":
                    return 237;
                case "AN":
                    return 67;
                case "KY":
                    return 200;
                case "ZTKY":
                    return 238;
                case "YC":
                    return 218;
                case "YDKY":
                    return 240;
                case "YTOCND":
                    return 241;
                case "ANKY":
                    return 239;
                case "SURE":
                    return 49;
                case "DBKY":
                    return 245;
                case "SFKY":
                    return 246;
                case "YMDD":
                    return 247;
                case "SXJD":
                    return 244;
                case "XFWL":
                    return 51;
                case "CP449455":
                    return 117;
                case "ZTIEKY":
                    return 18;
                case "CN7000001003876":
                    return 251;
                case "LE10032270":
                    return 253;
                case "LE10576340":
                    return 254;
                case "CP446881":
                    return 133;
                case "FW":
                    return 252;
                case "CN7000001028572":
                    return 255;

                default:
                    // No table in this file lists 21111 as an id, so GetLogisticsCompany(21111)
                    // gives "S". A miss here is a non-zero value, unlike
                    // MELLEDORLogisticsCompanyGetter.GetLogisticsCompanyId, which returns 0.
                    return 21111;
            }
        }

        /// <summary>
        /// 根据物流公司Code获取物流公司名称
        /// </summary>
        /// <returns></returns>
        public static string GetLogisticsCompanyName(string cpCode)
        {
            // Display name per uppercase code. "AXWL" has a name here but no id in either
            // direction. "JD" has an id but no name, so it returns "".
            switch (cpCode)
            {
                // Names only the uppercase set. A lowercase code such as "zhongtong" gets "" here;
                // only GetZhuzhuLogisticsCompanyByValue names it.
                case "SF":
                    return "顺丰速运";
                case "SFKY":
                    return "顺丰快运";
                case "FW":
                    return "丰网速运";
                case "EMS":
                    return "EMS标准快递";
                case "EYB":
                    return "EMS经济快递";
                case "ZJS":
                    return "宅急送";
                case "YTO":
                    return "圆通快递";
                case "ZTO":
                    return "中通快递";
                case "HTKY":
                    return "百世汇通";
                case "UC":
                    return "优速";
                case "STO":
                    return "申通快递";
                case "TTKDEX":
                    return "天天快递";
                case "QFKD":
                    return "全峰快递";
                case "FAST":
                    return "快捷速递";
                case "POSTB":
                    return "邮政小包";
                case "YUNDA":
                    return "韵达快递";
                case "GTO":
                    return "国通快递";
                case "DB":
                case "DBKD":
                    return "德邦快递";
                case "BESTQJT":
                    return "百世快运";
                case "RFD":
                    return "如风达";
                case "YZBK":
                    return "中国邮政国内标快";
                case "AN":
                    return "安能快递";
                case "KY":
                    return "跨越速运";
                case "ZTKY":
                    return "中通快运";
                case "YDKY":
                    return "韵达快运";
                case "YTOCND":
                    return "承诺达特快";
                case "AXWL":
                    return "安迅物流";
                case "ANKY":
                    return "安能快运";
                case "SURE":
                    return "速尔快递";
                case "DBKY":
                    return "德邦快运";
                case "YMDD":
                    return "壹米滴答";
                case "SXJD":
                    return "顺心捷达";
                case "HOAU":
                    return "天地华宇";
                case "XFWL":
                    return "信丰物流";
                case "CP449455":
                    return "京广速递";
                case "ZTIEKY":
                    return "中铁快运";
                case "CN7000001003876":
                    return "淘特官方物流";
                case "LE10032270":
                    return "韵达同城";
                case "LE10576340":
                    return "菜鸟同城特快";
                case "CP446881":
                    return "平安达腾飞";
                case "CN7000001028572":
                    return "速腾";

                default:
                    // An empty string covers unknown, null and miscased codes alike, including the
                    // "S" fallback from GetLogisticsCompany.
                    return "";
            }
        }

        /// <summary>
        /// 根据物流公司Id转换为住住物流公司Code
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public static string GetZhuzhuLogisticsCompanyById(int companyId)
        {
            // Maps ids to the code set that GetZhuzhuLogisticsCompanyByValue names. Checked case
            // by case, every non-empty result here has a name there. Three entries break the
            // lowercase pattern and reuse GetLogisticsCompany's uppercase strings: 246 "SFKY", 252
            // "FW" and 255 "CN7000001028572".
            switch (companyId)
            {
                case 4:
                    return "zhongtong";
                case 3:
                    return "yuantong";
                case 2:
                    return "shentong";
                // Several ids collapse onto one code, so this table cannot be inverted. For
                // example, 7, 50 and 83 all give "huitongkuaidi", while GetLogisticsCompany keeps
                // 7 ("HTKY") and 83 ("BESTQJT") apart.
                case 7:
                case 50:
                case 83:
                    return "huitongkuaidi";
                case 12:
                    return "yunda";
                case 10:
                    return "shunfeng";
                case 5:
                    return "zhaijisong";
                // Both 8 and 66 give "debangwuliu", matching GetLogisticsCompany's duplicate
                // "DBKD" pair.
                case 8:
                case 66:
                    return "debangwuliu";
                case 6:
                    return "tiantian";
                // Ids 11, 22, 23, 50, 76, 87, 115, 120, 122 and 163 are accepted here, although
                // GetLogisticsCompany returns "S" for each of them.
                case 1:
                case 11:
                    return "ems";
                case 42:
                    return "eyb";
                case 52:
                    return "youzhengguonei";
                case 33:
                    return "youshuwuliu";
                case 105:
                    return "rufengda";
                case 54:
                    return "guotongkuaidi";
                case 49:
                    return "suer";
                case 23:
                    return "longbanwuliu";
                case 30:
                case 120:
                    return "kuaijiesudi";
                case 51:
                    return "xinfengwuliu";
                case 115:
                    return "jiayunmeiwuliu";
                case 38:
                    return "quanfengkuaidi";
                case 67:
                case 87:
                    return "annengwuliu";
                case 122:
                case 200:
                    return "kuayue";
                case 22:
                    return "quanyikuaidi";
                case 76:
                case 218:
                    return "yuanchengwuliu";
                case 163:
                    return "zhimakaimen";
                case 59:
                    return "jd";
                case 246:
                    return "SFKY";
                case 252:
                    return "FW";
                case 255:
                    return "CN7000001028572";

                default:
                    // Unlisted ids give "", which GetZhuzhuLogisticsCompanyByValue also turns into
                    // "".
                    return "";
            }
        }

        /// <summary>
        /// 根据物流公司Code转换为住住物流公司名称
        /// </summary>
        /// <param name="companyValue"></param>
        /// <returns></returns>
        public static string GetZhuzhuLogisticsCompanyByValue(string companyValue)
        {
            // Matching is case-sensitive. "SFKY", "FW" and "CN7000001028572" are matched in upper
            // case and the rest in lower case, so "sfky" or "fw" give "".
            // MELLEDORLogisticsCompanyGetter uses many of the same lowercase strings, but codes
            // only that class produces, such as "fengwang" or "danniao", have no case here.
            switch (companyValue)
            {
                case "zhongtong":
                    return "中通";
                case "yuantong":
                    return "圆通";
                case "shentong":
                    return "申通";
                case "huitongkuaidi":
                    return "百世";
                case "yunda":
                    return "韵达";
                case "shunfeng":
                    return "顺丰速运";
                case "SFKY":
                    return "顺丰快运";
                case "FW":
                    return "丰网速运";
                case "zhaijisong":
                    return "宅急送";
                case "debangwuliu":
                    return "德邦";
                case "tiantian":
                    return "天天";
                case "ems":
                    return "EMS";
                case "eyb":
                    return "EMS经济快递";
                case "youzhengguonei":
                    return "邮政小包";
                case "youshuwuliu":
                    return "优速";
                case "rufengda":
                    return "如风达";
                case "guotongkuaidi":
                    return "国通";
                case "suer":
                    return "速尔";
                case "longbanwuliu":
                    return "龙邦速递";
                case "kuaijiesudi":
                    return "快捷快递";
                case "xinfengwuliu":
                    return "信丰物流";
                case "jiayunmeiwuliu":
                    return "加运美速递";
                case "quanfengkuaidi":
                    return "全峰快递";
                case "annengwuliu":
                    return "安能物流";
                case "kuayue":
                    return "跨越";
                case "quanyikuaidi":
                    return "全一";
                case "yuanchengwuliu":
                    return "远成";
                case "zhimakaimen":
                    return "芝麻开门";
                case "jd":
                    return "京东";
                case "CN7000001028572":
                    return "速腾";

                default:
                    return "";
            }
        }

        /// <summary>
        /// 根据物流公司Id转换为物流公司Code
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public static string GetLogisticsCompanyById(int companyId)
        {
            // Yields another lowercase set that differs from the Zhuzhu one for some ids. For
            // example, 5 is "zjs" here and "zhaijisong" there, and 8 is "debang" rather than
            // "debangwuliu". Some strings coincide ("zhongtong", "yunda", "rufengda"), so
            // GetZhuzhuLogisticsCompanyByValue names only part of these results; for "zjs" it
            // gives "".
            switch (companyId)
            {
                case 4:
                    return "zhongtong";
                case 3:
                    return "yuantong";
                case 2:
                    return "shentong";
                case 7:
                case 50:
                case 83:
                    return "huitong";
                case 12:
                    return "yunda";
                case 10:
                    return "shunfeng";
                case 5:
                    return "zjs";
                // Only 8 is listed for "debang". Id 66, which the other three by-id tables pair
                // with 8, falls to "auto" here.
                case 8:
                    return "debang";
                case 73:
                    return "zhongtie";
                case 6:
                    return "tiantian";
                // Id 42 is folded into "ems" together with 1 and 11. GetZhuzhuLogisticsCompanyById
                // instead gives 42 its own "eyb", and GetLogisticsCompany gives it "EYB".
                case 1:
                case 11:
                case 42:
                    return "ems";
                case 52:
                    return "chinapost";
                case 33:
                    return "yousu";
                case 105:
                    return "rufengda";
                case 59:
                    return "jingdong";
                case 34:
                    return "jiaji";
                case 54:
                    return "guotong";
                case 40:
                    return "tiandihuayu";
                case 49:
                    return "suer";
                case 23:
                    return "lbex";
                case 30:
                case 120:
                    return "kjkd";
                case 65:
                    return "zengyisudi";
                case 47:
                    return "lhtex";
                case 51:
                    return "xinfengwuliu";
                case 115:
                    return "jym56";
                case 69:
                    return "dhl";
                case 145:
                    return "tnt";
                case 68:
                    return "ups";
                case 203:
                    return "usps";
                case 103:
                case 104:
                case 109:
                    return "fedex";
                case 38:
                    return "quanfeng";
                case 67:
                case 87:
                    return "annengwuliu";
                default:
                    // Unlike the other by-id tables, unknown ids give the non-empty "auto". An
                    // empty-string check therefore does not detect a miss from this method.
                    return "auto";
            }
        }

        /// <summary>
        /// 根据物流公司Id转换为物流公司Code
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public static string GetLogisticsCompanyByIdNew(int companyId)
        {
            // Produces another uppercase set that resembles GetLogisticsCompany's but differs for
            // several ids. 12 is "YD" rather than "YUNDA", 6 is "HHTT", 52 is "YZPY", 67 is "ANE",
            // 200 is "KYWL", and 8 and 66 are "DBL". Its results resolve through
            // GetLogisticsCompanyId or GetLogisticsCompanyName only where the strings coincide,
            // such as "ZTO" or "SF".
            switch (companyId)
            {
                case 4:
                    return "ZTO";
                case 3:
                    return "YTO";
                case 2:
                    return "STO";
                // Unlike the two lowercase by-id tables, this one splits 50 from 7 and 83 and
                // gives it its own "BTWL".
                case 50:
                    return "BTWL";
                case 7:
                case 83:
                    return "HTKY";
                case 12:
                    return "YD";
                case 10:
                    return "SF";
                case 5:
                    return "ZJS";
                case 8:
                case 66:
                    return "DBL";
                // Id 18 gives "ZTKY" here, while GetLogisticsCompany gives 18 "ZTIEKY" and uses
                // "ZTKY" for 238. So GetLogisticsCompanyId(GetLogisticsCompanyByIdNew(18)) is 238,
                // not 18.
                case 18:
                    return "ZTKY";
                case 73:
                    return "ZTWL";
                case 6:
                    return "HHTT";
                case 1:
                case 11:
                case 42:
                    return "EMS";
                case 41:
                    return "GDEMS";
                case 52:
                    return "YZPY";
                case 33:
                    return "UC";
                case 105:
                    return "RFD";
                case 34:
                    return "JJKY";
                case 54:
                    return "GTO";
                case 40:
                    return "HOAU";
                case 49:
                    return "SURE";
                case 23:
                    return "LB";
                case 30:
                case 120:
                    return "FAST";
                case 65:
                    return "ZENY";
                case 47:
                    return "LHT";
                case 51:
                    return "XFEX";
                case 115:
                    return "JYM";
                case 103:
                case 104:
                case 109:
                    return "FEDEX";
                case 38:
                    return "QFKD";
                case 67:
                case 87:
                    return "ANE";
                case 195:
                    return "BQXHM";
                case 90:
                    return "BFDF";
                case 94:
                    return "CITY100";
                case 93:
                    return "COE";
                case 98:
                    return "DSWL";
                case 25:
                    return "DTWL";
                case 78:
                    return "FKD";
                case 79:
                    return "GSD";
                case 112:
                    return "HLWL";
                // "hq568" is the only code in this table that is not upper case, so a
                // case-sensitive comparison has to use it exactly as written.
                case 28:
                    return "hq568";
                case 113:
                    return "HXLWL";
                case 117:
                    return "JGSD";
                case 168:
                    return "JIUYE";
                case 61:
                    return "JLDT";
                case 116:
                    return "JXD";
                case 118:
                    return "JYKD";
                case 72:
                    return "JYWL";
                case 122:
                case 200:
                    return "KYWL";
                case 126:
                    return "MHKD";
                case 129:
                    return "MLWL";
                case 130:
                    return "NEDA";
                case 133:
                    return "PADTF";
                case 135:
                    return "QCKD";
                case 53:
                    return "QRT";
                case 27:
                    return "SAD";
                case 142:
                    return "SAWL";
                case 140:
                    return "SDWL";
                case 139:
                    return "SFWL";
                case 74:
                    return "SHWL";
                case 22:
                    return "UAPEX";
                case 151:
                    return "WJWL";
                case 150:
                    return "WXWL";
                case 29:
                    return "XBWL";
                case 157:
                    return "YADEX";
                case 76:
                case 218:
                    return "YCWL";
                case 159:
                    return "YFEX";
                case 158:
                    return "YFHEX";
                case 21:
                case 156:
                    return "YFSD";
                case 81:
                    return "YTKD";
                case 48:
                    return "ZHQKD";
                case 160:
                    return "ZYWL";
                case 179:
                    return "AMAZON";
                case 202:
                    return "CJKD";
                // Ids 240 and 241 give the same strings as GetLogisticsCompany ("YDKY", "YTOCND").
                // These two therefore resolve through GetLogisticsCompanyId back to 240 and 241.
                case 240:
                    return "YDKY";
                case 241:
                    return "YTOCND";
                // Unlisted ids give "". Examples are 9, and 59, which each of the other three
                // by-id tables in this file does list.
                default:
                    return "";
            }
        }
    }
}
