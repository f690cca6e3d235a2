/*
 * Maps Pinduoduo logistics company ids and codes to carrier strings. Three methods pass straight
 * through to the getter of the same name in the DbEntity enum namespace, so that layer keeps its
 * own lookup tables. The rest are self-contained switch tables. One turns an id into a lowercase
 * carrier key, and a second turns that key into a Chinese display name, so the two chain as id →
 * key → name. Another gives uppercase carrier codes, and a last gives lowercase keys with "auto"
 * as its fallback. Of the four tables, all but the last return an empty string for input they do
 * not list.
 */
using System;
namespace Jalrero.OrderCommon.DzmdInfo.Common.Enum
{
    public class PddLogisticsCompanyGetter
    {
        /// <summary>
        /// Delegates unchanged to the DbEntity getter. The namespace is fully qualified because
        /// this class has the same name, so an unqualified call would resolve to this method and
        /// recurse forever.
        /// </summary>
        public static string GetLogisticsCompany(int companyId)
        {
            return Jalrero.OrderCommon.Common.DbEntity.Enum.PddLogisticsCompanyGetter.GetLogisticsCompany(companyId);
        }

        /// <summary>
        /// Same delegation for the reverse lookup from a carrier code to its numeric id; the result
        /// for an unknown code is whatever that getter returns.
        /// </summary>
        public static int GetLogisticsCompanyId(string cpCode)
        {
            return Jalrero.OrderCommon.Common.DbEntity.Enum.PddLogisticsCompanyGetter.GetLogisticsCompanyId(cpCode);
        }

        /// <summary>
        /// Same delegation, turning a carrier code into its name through the DbEntity getter.
        /// </summary>
        public static string GetLogisticsCompanyName(string cpCode)
        {
            return Jalrero.OrderCommon.Common.DbEntity.Enum.PddLogisticsCompanyGetter.GetLogisticsCompanyName(cpCode);
        }

        /// <summary>
        /// Several ids share a key: 7, 50 and 83 give "huitongkuaidi", 8 and 66 give "debangwuliu",
        /// and 1 and 11 give "ems", while 42 gets its own "eyb". Every key returned here has a case
        /// in PddGetZhuzhuLogisticsCompanyByValue, so 83 → "huitongkuaidi" → "百世" always ends in a
        /// display name.
        /// </summary>
        public static string PddGetZhuzhuLogisticsCompanyById(int companyId)
        {
            switch (companyId)
            {
                case 4: return "zhongtong";
                case 3: return "yuantong";
                case 2: return "shentong";
                case 7:
                case 50:
                case 83: return "huitongkuaidi";
                case 12: return "yunda";
                case 10: return "shunfeng";
                case 5: return "zhaijisong";
                case 8:
                case 66: return "debangwuliu";
                case 6: return "tiantian";
                case 1:
                case 11: return "ems";
                case 42: return "eyb";
                case 52: return "youzhengguonei";
                case 33: return "youshuwuliu";
                case 105: return "rufengda";
                case 54: return "guotongkuaidi";
                case 49: return "suer";
                case 23: return "longbanwuliu";
                case 30:
                case 120: return "kuaijiesudi";
                case 51: return "xinfengwuliu";
                case 115: return "jiayunmeiwuliu";
                case 38: return "quanfengkuaidi";
                case 67:
                case 87: return "annengwuliu";
                case 122:
                case 200: return "kuayue";
                case 22: return "quanyikuaidi";
                case 76:
                case 218: return "yuanchengwuliu";
                case 163: return "zhimakaimen";
                case 59: return "jd";
                // Ids not listed here, including enum members such as 246 or 252, give "". Passing
                // "" on to PddGetZhuzhuLogisticsCompanyByValue also yields "".
                default: return "";
            }
        }
        /// <summary>
        /// Matching is exact and case-sensitive, so "ZTO" or " zhongtong" fall through to the
        /// default. A null string matches no case and also returns "" rather than throwing.
        /// </summary>
        public static string PddGetZhuzhuLogisticsCompanyByValue(string companyValue)
        {
            switch (companyValue)
            {
                case "zhongtong": return "中通";
                case "yuantong": return "圆通";
                case "shentong": return "申通";
                case "huitongkuaidi": return "百世";
                case "yunda": return "韵达";
                case "shunfeng": return "顺丰";
                case "zhaijisong": return "宅急送";
                case "debangwuliu": return "德邦";
                case "tiantian": return "天天";
                case "ems": return "EMS";
                case "eyb": return "EMS经济快递";
                case "youzhengguonei": return "邮政小包";
                case "youshuwuliu": return "优速";
                case "rufengda": return "如风达";
                case "guotongkuaidi": return "国通";
                case "suer": return "速尔";
                case "longbanwuliu": return "龙邦速递";
                case "kuaijiesudi": return "快捷快递";
                case "xinfengwuliu": return "信丰物流";
                case "jiayunmeiwuliu": return "加运美速递";
                case "quanfengkuaidi": return "全峰快递";
                case "annengwuliu": return "安能物流";
                case "kuayue": return "跨越";
                case "quanyikuaidi": return "全一";
                case "yuanchengwuliu": return "远成";
                case "zhimakaimen": return "芝麻开门";
                case "jd": return "京东";
                default: return "";
            }
        }
        /// <summary>
        /// 对应拼多多官方的物流公司id值，很多填单物流公司没有官方物流公司id
        /// </summary>
        public static string PddGetLogisticsCompanyByIdNew(int companyId)
        {
            // Ids 1, 11 and 42 all give "EMS", while 41 gives the separate "GDEMS", and 103, 104
            // and 109 all give "FEDEX". Unlike the other tables, 50 gives "BTWL" here instead of
            // sharing the result for 7 and 83. Id 59 has no case, so it returns "". Most codes are
            // uppercase, but 28 gives lowercase "hq568".
            switch (companyId)
            {
                case 4: return "ZTO";
                case 3: return "YTO";
                case 2: return "STO";
                case 50: return "BTWL";
                case 7:
                case 83: return "HTKY";
                case 12: return "YD";
                case 10: return "SF";
                case 5: return "ZJS";
                case 8:
                case 66: return "DBL";
                case 18: return "ZTKY";
                case 73: return "ZTWL";
                case 6: return "HHTT";
                case 1:
                case 11: return "EMS";
                case 42: return "EMS";
                case 41:
                    return "GDEMS";
                case 52: return "YZPY";
                case 33: return "UC";
                case 105: return "RFD";
                case 34: return "JJKY";
                case 54: return "GTO";
                case 40: return "HOAU";
                case 49: return "SURE";
                case 23: return "LB";
                case 30:
                case 120: return "FAST";
                case 65: return "ZENY";
                case 47: return "LHT";
                case 51: return "XFEX";
                case 115: return "JYM";
                case 103:
                case 104:
                case 109: return "FEDEX";
                case 38: return "QFKD";
                case 67:
                case 87: return "ANE";
                case 195: return "BQXHM";
                case 90: return "BFDF";
                case 94: return "CITY100";
                case 93: return "COE";
                case 98: return "DSWL";
                case 25: return "DTWL";
                case 78: return "FKD";
                case 79: return "GSD";
                case 112: return "HLWL";
                case 28: return "hq568";
                case 113: return "HXLWL";
                case 117: return "JGSD";
                case 168: return "JIUYE";
                case 61: return "JLDT";
                case 116: return "JXD";
                case 118: return "JYKD";
                case 72: return "JYWL";
                case 122:
                case 200: return "KYWL";
                case 126: return "MHKD";
                case 129: return "MLWL";
                case 130: return "NEDA";
                case 133: return "PADTF";
                case 135: return "QCKD";
                case 53: return "QRT";
                case 27: return "SAD";
                case 142: return "SAWL";
                case 140: return "SDWL";
                case 139: return "SFWL";
                case 74: return "SHWL";
                case 22: return "UAPEX";
                case 151: return "WJWL";
                case 150: return "WXWL";
                case 29: return "XBWL";
                case 157: return "YADEX";
                case 76:
                case 218: return "YCWL";
                case 159: return "YFEX";
                case 158: return "YFHEX";
                case 21:
                case 156: return "YFSD";
                case 81: return "YTKD";
                case 48: return "ZHQKD";
                case 160: return "ZYWL";

                // 240 matches the YDKY member of PddLogisticsCompanyEnum.
                case 179: return "AMAZON";
                case 202: return "CJKD";
                case 240: return "YDKY";

                default: return "";
            }
        }
        /// <summary>
        /// Uses a different key vocabulary from PddGetZhuzhuLogisticsCompanyById. For example, 5
        /// gives "zjs" here but "zhaijisong" there, 59 gives "jingdong" rather than "jd", and 42
        /// joins 1 and 11 as "ems". Id 8 is listed but 66 is not.
        /// </summary>
        public static string PddGetLogisticsCompanyById(int companyId)
        {
            switch (companyId)
            {
                case 4: return "zhongtong";
                case 3: return "yuantong";
                case 2: return "shentong";
                case 7:
                case 50:
                case 83: return "huitong";
                case 12: return "yunda";
                case 10: return "shunfeng";
                case 5: return "zjs";
                case 8: return "debang";
                case 73: return "zhongtie";
                case 6: return "tiantian";
                case 1:
                case 11:
                case 42: return "ems";
                case 52: return "chinapost";
                case 33: return "yousu";
                case 105: return "rufengda";
                case 59: return "jingdong";
                case 34: return "jiaji";
                case 54: return "guotong";
                case 40: return "tiandihuayu";
                case 49: return "suer";
                case 23: return "lbex";
                case 30:
                case 120: return "kjkd";
                case 65: return "zengyisudi";
                case 47: return "lhtex";
                case 51: return "xinfengwuliu";
                case 115: return "jym56";
                case 69: return "dhl";
                case 145: return "tnt";
                case 68: return "ups";
                case 203: return "usps";
                case 103:
                case 104:
                case 109: return "fedex";
                case 38: return "quanfeng";
                case 67:
                case 87: return "annengwuliu";
                // A miss yields "auto" instead of "", so a caller that tests for "" to detect a
                // miss gets no signal from this table.
                default:
                    return "auto";
            }
        }
    }
}
