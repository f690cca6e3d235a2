/*
 * Turns numeric logistics company ids into the code strings that different consumers expect, and
 * turns one family of those codes back into Chinese display names. Four id lookups each keep their
 * own table: GetLogisticsCompany returns texts equal to LogisticsCompanyEnum member names,
 * GetLogisticsCompanyById returns lowercase pinyin codes, GetLogisticsCompanyByIdNew returns
 * uppercase codes, and GetZhuzhuLogisticsCompanyById returns pinyin codes that
 * GetZhuzhuLogisticsCompanyByValue maps to names. The tables share one id numbering (4 is 中通 in
 * every one of them) but differ in how many ids they cover, which ids they fold together and what
 * they return for an unknown id: "SF", "auto" or an empty string. Every method is static and keeps
 * no state, so calls can come in any order.
 */
using System;

namespace jalrero.KSOrderPrint.DbEntity.Enum
{
    public class LogisticsCompanyGetter
    {
        /// <summary>
        /// The cases are LogisticsCompanyEnum values cast to int, so the returned text equals the
        /// member name, e.g. 12 gives "YUNDA" and 66 gives "DBKD"; renumbering a member in the enum
        /// changes which id matches here.
        /// </summary>
        public static string GetLogisticsCompany(int companyId)
        { 
            switch(companyId)
            {
                case (int)LogisticsCompanyEnum.SF:
                    return "SF";
                case (int)LogisticsCompanyEnum.EMS:
                    return "EMS";
                case (int)LogisticsCompanyEnum.EYB:
                    return "EYB";
                case (int)LogisticsCompanyEnum.ZJS:
                    return "ZJS";
                case (int)LogisticsCompanyEnum.YTO:
                    return "YTO";
                case (int)LogisticsCompanyEnum.ZTO:
                    return "ZTO";
                case (int)LogisticsCompanyEnum.HTKY:
                    return "HTKY";
                case (int)LogisticsCompanyEnum.UC:
                    return "UC";
                case (int)LogisticsCompanyEnum.STO:
                    return "STO";
                case (int)LogisticsCompanyEnum.TTKDEX:
                    return "TTKDEX";
                case (int)LogisticsCompanyEnum.QFKD:
                    return "QFKD";
                case (int)LogisticsCompanyEnum.FAST:
                    return "FAST";
                case (int)LogisticsCompanyEnum.POSTB:
                    return "POSTB";
                case (int)LogisticsCompanyEnum.YUNDA:
                    return "YUNDA";
                case (int)LogisticsCompanyEnum.DBKD:
                    return "DBKD";
                // 54 has no LogisticsCompanyEnum member, so it is matched as a bare number; if a
                // member with value 54 were added and given its own case, the switch would hold a
                // duplicate case label and fail to compile.
                case 54:
                    return "GTO";
                // Any id not listed, including 0 or a negative number, yields "SF", the same text
                // as id 10, so the result alone cannot show whether the id was known.
                default:
                  return "SF";
            }
        }


        /// <summary>
        /// 碧合达接口使用参数公司编码
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public static string GetLogisticsCompanyById(int companyId)
        {
            // These cases are plain integers, not tied to LogisticsCompanyEnum, and several ids
            // fold into one code; 66, which is DBKD in the enum, has no case here and falls
            // through to "auto".
            switch (companyId)
            {
                case 4:
                    return "zhongtong";
                case 3:
                    return "yuantong";
                case 2:
                    return "shentong";
                // 7, 50 and 83 all give "huitong", so this code cannot be mapped back to a single
                // id.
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
                case 8:
                    return "debang";
                case 73:
                    return "zhongtie";
                case 6:
                    return "tiantian";
                // 1, 11 and 42 all give "ems"; 42 is EYB in LogisticsCompanyEnum but is not told
                // apart in this table.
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
                // Unknown ids return the literal "auto" here, whereas the two id tables below
                // return an empty string.
                default:
                    return "auto";
            }
        }

        /// <summary>
        /// Uses the same id numbering as GetLogisticsCompanyById but returns uppercase codes and
        /// covers many more carriers; an unknown id returns "" and the method never returns null.
        /// </summary>
        public static string GetLogisticsCompanyByIdNew(int companyId)
        {
            switch (companyId)
            {
                case 4:
                    return "ZTO"; //中通
                case 3:
                    return "YTO"; //圆通
                case 2:
                    return "STO"; //申通
                // 50 returns "BTWL" here while 7 and 83 return "HTKY"; in GetLogisticsCompanyById
                // and GetZhuzhuLogisticsCompanyById, 50 gets the same code as 7.
                case 50:
                    return "BTWL";//百世物流
                case 7:
                case 83:
                    return "HTKY"; //百世汇通
                case 12:
                    return "YD"; //韵达快运
                case 10:
                    return "SF";//顺丰
                case 5:
                    return "ZJS"; //宅急送
                // 8 and 66 both give "DBL"; GetLogisticsCompanyById has no case for 66, so the two
                // tables disagree for that id ("DBL" against "auto").
                case 8:
                case 66:
                    return "DBL";//德邦物流
                case 18:
                    return "ZTKY";//中铁物流
                case 73:
                    return "ZTWL";//中铁物流
                case 6:
                    return "HHTT";//天天物流
                // As in GetLogisticsCompanyById, 1, 11 and 42 share one code, so "EMS" cannot be
                // traced back to a single id.
                case 1:
                case 11:
                case 42:
                    return "EMS";//EMS经济快递
                case 41:
                    return "GDEMS";//广东EMS
                case 52:
                    return "YZPY";//中国邮政
                case 33:
                    return "UC"; //优速快递
                case 105:
                    return "RFD";//如风达
                case 34:
                    return "JJKY";//佳吉快运
                case 54:
                    return "GTO";//国通快递
                case 40:
                    return "HOAU";//天地华宇物流
                case 49:
                    return "SURE";//速尔物流
                case 23:
                    return "LB"; //龙邦物流
                // 30 and 120 both give "FAST", matching the text GetLogisticsCompany returns for
                // id 30.
                case 30:
                case 120:
                    return "FAST"; //快捷快递
                case 65:
                    return "ZENY";//增益速递
                case 47:
                    return "LHT";//联昊通快递
                case 51:
                    return "XFEX";//新丰物流
                case 115:
                    return "JYM";//加运美物流
                case 103:
                case 104:
                case 109:
                    return "FEDEX";//国际快递  
                case 38:
                    return "QFKD";//全峰快递
                case 67:
                case 87:
                    return "ANE";//安能快递   
                case 195:
                    return "BQXHM";//便签小助手
                case 90:
                    return "BFDF";//百福东方
                case 94:
                    return "CITY100";//城市100
                case 93:
                    return "COE";//COE国际物流
                case 98:
                    return "DSWL";//DSWL国际物流
                case 25:
                    return "DTWL";//大田物流
                case 78:
                    return "FKD";//飞康达物流
                case 79:
                    return "GSD";//高铁速递
                case 112:
                    return "HLWL";//天地华宇物流
                case 28:
                    return "hq568";//华企物流
                case 113:
                    return "HXLWL";//华夏龙物流
                case 117:
                    return "JGSD";//京广速递
                case 168:
                    return "JIUYE";//久曳物流
                case 61:
                    return "JLDT";//嘉里大通
                case 116:
                    return "JXD";//急先达物流
                case 118:
                    return "JYKD";//晋越物流
                case 72:
                    return "JYWL";//佳怡物流
                case 122:
                case 200:
                    return "KYWL";//跨越快运
                case 126:
                    return "MHKD";//民航国际
                case 129:
                    return "MLWL";//明亮物流
                case 130:
                    return "NEDA";//NEDA国际物流
                case 133:
                    return "PADTF";//平安达腾飞
                case 135:
                    return "QCKD";//全晨快递
                case 53:
                    return "QRT";//奇瑞物流
                case 27:
                    return "SAD";//顺安达快递
                case 142:
                    return "SAWL";//上海安达
                case 140:
                    return "SDWL";//上大物流
                case 139:
                    return "SFWL";//盛丰物流
                case 74:
                    return "SHWL";//盛辉物流
                case 22:
                    return "UAPEX";//全一快递
                case 151:
                    return "WJWL";//万家物流
                case 150:
                    return "WXWL";//万象物流
                case 29:
                    return "XBWL";//新邦物流
                case 157:
                    return "YADEX";//源安达
                case 76:
                case 218:
                    return "YCWL"; //远成物流
                case 159:
                    return "YFEX";//越丰物流
                case 158:
                    return "YFHEX";//原飞航
                case 21:
                case 156:
                    return "YFSD"; //亚风速递
                case 81:
                    return "YTKD";//运通快递
                case 48:
                    return "ZHQKD";//中天宏泰
                case 160:
                    return "ZYWL";//中邮物流
                case 179:
                    return "AMAZON";//亚马逊物流
                case 202:
                    return "CJKD";//希伊艾斯（CJ）
                // An unmatched id yields an empty string rather than null, so a caller sees "" for
                // any id not listed above, e.g. 999.
                default:
                    return "";
            }
        }

        /// <summary>
        /// 株株打印机
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public static string GetZhuzhuLogisticsCompanyById(int companyId)
        {
            // Produces exactly the keys that GetZhuzhuLogisticsCompanyByValue understands: every
            // non-empty result here has a matching case there, so chaining the two turns an id
            // into a display name, e.g. 4 gives "zhongtong", which gives "中通".
            switch (companyId)
            {

                case 4:
                    return "zhongtong";
                case 3:
                    return "yuantong";
                case 2:
                    return "shentong";
                case 7:
                case 50://之前是百世，暂时按照汇通处理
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
                // 42 gets its own code "eyb" in this table, whereas the two tables above return
                // the same code for 42 as for 1.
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
                // Unmatched ids return "", which GetZhuzhuLogisticsCompanyByValue in turn also
                // maps to "".
                default:
                    return "";
            }
        }

        /// <summary>
        /// 株株打印机
        /// </summary>
        /// <param name="companyValue"></param>
        /// <returns></returns>
        public static string GetZhuzhuLogisticsCompanyByValue(string companyValue)
        {
            // A string switch compares ordinally and case-sensitively, so "Zhongtong" or a value
            // with extra spaces falls to default; a null companyValue matches no case and also
            // returns "" instead of throwing.
            switch (companyValue)
            {
                case "zhongtong":
                    return "中通";
                case "yuantong":
                    return "圆通";
                case "shentong":
                    return "申通";
                // huitongkuaidi is produced for ids 7, 50 and 83 alike, so all three display as
                // 百世.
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
