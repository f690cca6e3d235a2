/*
 * Static lookup tables translate between numeric logistics company ids, text codes and display
 * names; each method is a plain switch with no shared state, so they can be called in any order.
 * GetLogisticsCompany and GetLogisticsCompanyId form a pair over one code vocabulary, and
 * GetLogisticsCompanyName turns those same codes into Chinese display names.
 * GetLogisticsCompanyByIdNew maps ids into a second, separate code vocabulary.
 * GetZhuzhuLogisticsCompanyById maps ids into a third vocabulary of lowercase values, which
 * GetZhuzhuLogisticsCompanyByValue turns into display names. A miss gives a fallback value instead
 * of an exception: "X", 21111 or an empty string, depending on the method.
 */
namespace Jalrero.OrderCommon.Common.DbEntity.Enum
{
    /// <summary>
    /// Holds no fields and only static methods, so nothing needs to be constructed or initialised
    /// before calling them.
    /// </summary>
    public class PddLogisticsCompanyGetter
    {
        /// <summary>
        /// Turns an id into the code vocabulary that GetLogisticsCompanyId and
        /// GetLogisticsCompanyName read. Matching is exact on the int: for example, 12 gives
        /// "YUNDA", while 11 has no case and gives "X".
        /// </summary>
        public static string GetLogisticsCompany(int companyId)
        {
            switch (companyId)
            {
                case 10:
                    return "SF";
                case 1:
                    return "EMS";
                case 42:
                    return "EYB";
                case 5:
                    return "ZJS";
                case 3:
                    return "YTO";
                case 4:
                    return "ZTO";
                case 7:
                    return "HT";
                case 33:
                    return "YS";
                case 2:
                    return "STO";
                case 6:
                    return "TT";
                case 38:
                    return "QFKD";
                case 30:
                    return "FAST";
                case 52:
                    return "YZXB";
                case 12:
                    return "YUNDA";
                case 54:
                    return "GTO";
                case 66:
                    return "DB";
                case 8:
                    return "DEBANGWULIU";
                case 83:
                    return "BESTQJT";
                case 105:
                    return "RFD";
                case 237:
                    return "POSTBBZ";
                case 67:
                    return "ANNENG";
                case 200:
                    return "KYE";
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
                case 59:
                    return "JD";
                case 246:
                    return "SFKY";
                case 40:
                    return "HOAU";
                case 168:
                    return "JIUYE";
                case 23:
                    return "LBEX";
                case 233:
                    return "EWE";
                case 211:
                    return "XLOBO";
                case 239:
                    return "ANKY";
                case 248:
                    return "JTSD";
                // Both 245 and 8 produce "DEBANGWULIU", so 245 is the one id that does not survive
                // a round trip, because GetLogisticsCompanyId returns 8 for that code.
                case 245:
                    return "DEBANGWULIU";
                case 250:
                    return "YDGJ";
                case 252:
                    return "FENGWANG";
                // Unknown ids, including zero and negatives, land here. "X" has no case in
                // GetLogisticsCompanyId, so it maps back to 21111, and GetLogisticsCompanyName
                // gives an empty string for it.
                default:
                    return "X";
            }
        }

        /// <summary>
        /// Inverse of GetLogisticsCompany over its 43 distinct codes; each code maps back to the id
        /// that produced it, for example 10 → "SF" → 10. The string switch compares exactly and
        /// case-sensitively, so "sf" or " SF" miss, and a null code matches no case without
        /// throwing.
        /// </summary>
        public static int GetLogisticsCompanyId(string cpCode)
        {
            switch (cpCode)
            {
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
                case "HT":
                    return 7;
                case "YS":
                    return 33;
                case "STO":
                    return 2;
                case "TT":
                    return 6;
                case "QFKD":
                    return 38;
                case "FAST":
                    return 30;
                case "YZXB":
                    return 52;
                case "YUNDA":
                    return 12;
                case "GTO":
                    return 54;
                case "DB":
                    return 66;
                case "DEBANGWULIU":
                    return 8;
                case "BESTQJT":
                    return 83;
                case "RFD":
                    return 105;
                case "POSTBBZ":
                    return 237;
                case "ANNENG":
                    return 67;
                case "KYE":
                    return 200;
                case "ZTOKY":
                    return 238;
                case "YC":
                    return 218;
                case "YDKY":
                    return 240;
                case "SDSD":
                    return 98;
                case "AIR":
                    return 156;
                case "OTP":
                    return 241;
                case "AXWL":
                    return 242;
                case "SZKKE":
                    return 117;
                case "RRS":
                    return 243;
                case "SXJD":
                    return 244;
                case "JD":
                    return 59;
                case "SFKY":
                    return 246;
                case "HOAU":
                    return 40;
                case "JIUYE":
                    return 168;
                case "LBEX":
                    return 23;
                case "EWE":
                    return 233;
                case "XLOBO":
                    return 211;
                case "ANKY":
                    return 239;
                case "JTSD":
                    return 248;
                case "YDGJ":
                    return 250;
                case "FENGWANG":
                    return 252;
            }
            // Fallback for any code without a case, null included. 21111 is not an id
            // GetLogisticsCompany recognises, so passing it back there yields "X".
            return 21111;
        }

        /// <summary>
        /// Gives the Chinese display name for a code from the GetLogisticsCompany vocabulary, with
        /// the same exact, case-sensitive matching as GetLogisticsCompanyId. The codes from the
        /// other two vocabularies mostly miss here; for example "YD" or "zhongtong" return an empty
        /// string.
        /// </summary>
        public static string GetLogisticsCompanyName(string cpCode)
        {
            switch (cpCode)
            {
                case "SF":
                    return "顺丰速运";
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
                case "HT":
                    return "百世汇通";
                case "YS":
                    return "优速";
                case "STO":
                    return "申通快递";
                case "TT":
                    return "天天快递";
                case "QFKD":
                    return "全峰快递";
                case "FAST":
                    return "快捷速递";
                case "YZXB":
                    return "邮政小包";
                case "YUNDA":
                    return "韵达快递";
                case "GTO":
                    return "国通快递";
                case "DB":
                    return "德邦快递";
                // "DB" and "DEBANGWULIU" are separate codes with separate names, matching id 66 on
                // one side and ids 8 and 245 on the other in GetLogisticsCompany.
                case "DEBANGWULIU":
                    return "德邦物流";
                case "BESTQJT":
                    return "百世快运";
                case "RFD":
                    return "如风达";
                case "POSTBBZ":
                    return "中国邮政国内标快";
                case "ANNENG":
                    return "安能快递";
                case "KYE":
                    return "跨越速运";
                case "ZTOKY":
                    return "中通快运";
                case "YDKY":
                    return "韵达快运";
                case "SDSD":
                    return "D速物流";
                case "AIR":
                    return "亚风速递";
                case "OTP":
                    return "承诺达特快";
                case "AXWL":
                    return "安迅物流";
                case "SZKKE":
                    return "京广速递";
                case "RRS":
                    return "日日顺物流";
                case "SXJD":
                    return "顺心捷达";
                case "JD":
                    return "京东快递";
                case "SFKY":
                    return "顺丰快运";
                case "HOAU":
                    return "天地华宇";
                case "JIUYE":
                    return "九曳供应链";
                case "LBEX":
                    return "龙邦快递";
                case "EWE":
                    return "EWE全球快递";
                case "XLOBO":
                    return "贝海国际速递";
                case "ANKY":
                    return "安能快运";
                case "JTSD":
                    return "极兔速递";
                case "YDGJ":
                    return "韵达国际";
                case "FENGWANG":
                    return "丰网速运";
            }
            // Reached by unknown codes, by null, by "X" and by "YC", which is the one code
            // GetLogisticsCompany produces that has no case above. Callers get an empty string
            // rather than an error, so an empty result must be handled as "no name".
            return "";
        }

        /// <summary>
        /// Maps ids into a code vocabulary that differs from GetLogisticsCompany's: 12 gives "YD"
        /// here but "YUNDA" there, and 83 gives "HTKY" here but "BESTQJT" there. Passing this
        /// output to GetLogisticsCompanyId works only for the codes the two vocabularies share,
        /// such as "ZTO" → 4. "YD" gives 21111 there.
        /// </summary>
        public static string GetLogisticsCompanyByIdNew(int companyId)
        {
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
                // Stacked case labels share one return, so several ids collapse into one code: 7
                // and 83 both give "HTKY", and the other grouped labels below behave the same way.
                // The mapping therefore cannot be inverted back to a single id.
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
                // 1, 11 and 42 all give "EMS" here, whereas GetLogisticsCompany keeps 42 apart as
                // "EYB".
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
                // "hq568" is the only lowercase code this method returns, so any exact,
                // case-sensitive comparison against it needs this casing.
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
                case 240:
                    return "YDKY";
                // Ids without a case, such as 59 or 248, which GetLogisticsCompany does know,
                // return an empty string here rather than a marker like "X".
                default:
                    return "";
            }
        }
        /// <summary>
        /// Maps ids into lowercase values that GetZhuzhuLogisticsCompanyByValue accepts, and every
        /// value returned here has a case there. Chaining the two turns an id into a display name:
        /// for example, 83 → "huitongkuaidi" → its Chinese name. The id coverage differs from
        /// GetLogisticsCompanyByIdNew: 18 or 41 get a code there but an empty string here, and 59
        /// gets "jd" here but an empty string there.
        /// </summary>
        public static string GetZhuzhuLogisticsCompanyById(int companyId)
        {
            switch (companyId)
            {
                case 4:
                    return "zhongtong";
                case 3:
                    return "yuantong";
                case 2:
                    return "shentong";

                // 7, 50 and 83 all collapse to one value here, while GetLogisticsCompanyByIdNew
                // keeps 50 apart as "BTWL" and groups only 7 and 83.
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
                // Unlike GetLogisticsCompanyByIdNew, this method does not group 42 with 1 and 11;
                // 42 gets its own value, "eyb", below.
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
                // Unknown ids give an empty string, which GetZhuzhuLogisticsCompanyByValue in turn
                // maps to an empty string. A chained lookup therefore fails quietly with ""
                // instead of throwing.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Turns a value from GetZhuzhuLogisticsCompanyById into a Chinese display name, matching
        /// exactly and case-sensitively, so "JD" or "Zhongtong" miss.
        /// </summary>
        public static string GetZhuzhuLogisticsCompanyByValue(string companyValue)
        {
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
                // Unknown, empty or null values all land here. Codes from the other vocabularies,
                // such as "SF" or "ZTO", also land here, because this method knows only the
                // lowercase values.
                default:
                    return "";
            }
        }
    }
}
