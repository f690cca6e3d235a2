/*
 * Translates numeric logistics company ids into string codes, and each method serves its own code
 * family. GetLogisticsCompany, GetLogisticsCompanyById and GetLogisticsCompanyByIdNew each keep an
 * independent table. GetZhuzhuLogisticsCompanyById yields keys that
 * GetZhuzhuLogisticsCompanyByValue turns into Chinese display names. Because the tables differ,
 * one id can map differently per method: 83 gives "BESTQJT", "huitong" and "HTKY" from the first
 * three. The defaults for unknown input also differ ("X", "auto", "" and ""), so each caller must
 * test against its own method's sentinel.
 */
using System;

namespace jalrero.DDDDOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// The class holds static lookups only; it keeps no fields or state between calls.
    /// </summary>
    public class LogisticsCompanyGetter
    {
        public static String GetLogisticsCompany(int companyId){
            // Case order carries no meaning here, because each label is compared exactly. The
            // compiler rejects a repeated label, so each id can appear only once per method.
            switch (companyId)
            {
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
                    return "TT";
                case 7:
                    return "HT";
                case 10:
                    return "SF";
                case 12:
                    return "YUNDA";
                case 38:
                    return "QFKD";
                case 40:
                    return "HOAU";
                case 42:
                    return "EYB";
                case 52:
                    return "YZXB";
                case 33:
                    return "YS";
                case 105:
                    return "RFD";
                case 54:
                    return "GTO";
                case 59:
                    return "JD";
                case 30:
                    return "FAST";
                case 83:
                    return "BESTQJT";
                // Ids 66 and 8 are the only pair in this method that share a code; every other
                // listed id has its own.
                case 66:
                case 8:
                    return "DB";
                case 23:
                    return "LBEX";
                case 200:
                    return "KYE";
                case 237:
                    return "POSTBBZ";
                case 238:
                    return "ZTOKY";
                case 218:
                    return "YC";
                case 240:
                    return "YDKY";
                case 98:
                    return "SDSD";
                case 156:
                    return "AIR";
                case 241:
                    return "OTP";
                case 242:
                    return "AXWL";
                case 117:
                    return "SZKKE";
                case 243:
                    return "RRS";
                case 244:
                    return "SXJD";
                case 246:
                    return "SFKY";
                case 168:
                    return "JIUYE";
                case 233:
                    return "EWE";
                case 211:
                    return "XLOBO";
                case 239:
                    return "ANKY";
                case 67:
                    return "ANNENG";
                case 248:
                    return "JTSD";
                // Any unlisted id, such as 0, 9, 11 or a negative number, returns "X" rather than
                // null or an exception.
                default:
                    return "X";
            }
        }

        /// <summary>
        /// Produces lowercase codes. Here 7, 50 and 83 collapse to one value and 1, 11 and 42 to
        /// another, whereas GetLogisticsCompany treats 42 separately and does not list 11 or 50.
        /// </summary>
        public static String GetLogisticsCompanyById(int companyId)
        {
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
                // Only 8 is listed here. So 66, which shares a code with 8 in GetLogisticsCompany,
                // falls to the default and yields "auto".
                case 8:
                    return "debang";
                case 73:
                    return "zhongtie";
                case 6:
                    return "tiantian";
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
                // Unknown ids give "auto" here, not an empty string or "X".
                default: return "auto";
            }
        }

        /// <summary>
        /// 商户后台定义的物流公司ID
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public static String GetLogisticsCompanyByIdNew(int companyId)
        {
            // This is the largest table, and it lists ids such as 18, 41 and 195 that none of the
            // other methods know. Unlike GetLogisticsCompanyById, it gives 50 its own code instead
            // of grouping it with 7 and 83.
            switch (companyId)
            {
                case 4:
                    return "ZTO";
                case 3:
                    return "YTO";
                case 2:
                    return "STO";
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
                // Several pairs share a code in this table, for example 122 and 200, 76 and 218,
                // and 21 and 156.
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
                default:
                    // Unknown ids give an empty string, not null, so a caller can detect them with
                    // string.IsNullOrEmpty.
                    return "";
            }
        }

       /// <summary>
       /// Produces the keys that GetZhuzhuLogisticsCompanyByValue reads, and every non-empty result
       /// here has a matching case there. For example, 11 falls into the 1/11 group and returns
       /// "ems", and GetZhuzhuLogisticsCompanyByValue("ems") then returns "EMS".
       /// </summary>
       public static String GetZhuzhuLogisticsCompanyById(int companyId)
        {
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
                    return "huitongkuaidi";
                case 12:
                    return "yunda";
                case 10:
                    return "shunfeng";
                case 5:
                    return "zhaijisong";
                case 8:
                case 66:
                    return "debangwuliu";
                case 6:
                    return "tiantian";
                case 1:
                case 11:
                    return "ems";
                // Here 42 is split from 1 and 11 with a key of its own, while
                // GetLogisticsCompanyById and GetLogisticsCompanyByIdNew group all three ids
                // together.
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
                default:
                    // An unknown id gives "", and passing that on to
                    // GetZhuzhuLogisticsCompanyByValue also gives "".
                    return "";
            }
        }

        /// <summary>
        /// Takes a key from GetZhuzhuLogisticsCompanyById and returns its Chinese display name.
        /// Matching is exact and case-sensitive, so "EMS" or a key with surrounding spaces falls to
        /// the default.
        /// </summary>
        public static String GetZhuzhuLogisticsCompanyByValue(String companyValue)
        {
            // A null companyValue matches no case label and goes to default, so the method returns
            // an empty string instead of throwing.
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
                    return "顺丰";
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
                default:
                    return "";
            }
        }
    }
}
