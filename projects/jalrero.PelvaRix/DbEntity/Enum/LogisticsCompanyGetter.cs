/*
 * Translates integer courier ids into the string codes and names that different consumers expect,
 * using five independent static switches with no shared state. The same id gives a different
 * string depending on the method: id 83 gives "BESTQJT" from GetLogisticsCompany, "huitong" from
 * GetLogisticsCompanyById and "HTKY" from GetLogisticsCompanyByIdNew, so a caller must pick the
 * method whose vocabulary its consumer uses. Unknown inputs do not throw; each method falls back
 * to a fixed default, and the defaults differ. GetZhuzhuLogisticsCompanyById and
 * GetZhuzhuLogisticsCompanyByValue form a pair: the first turns an id into a key that the second
 * turns into a display name.
 */
using System;

namespace jalrero.PelvaRix.DbEntity.Enum
{
    /// <summary>
    /// 物流公司枚举类
    /// </summary>
    public class LogisticsCompanyGetter
    {
        /// <summary>
        /// 根据物流公司编号获取物流公司
        /// </summary>
        /// <param name="companyId">公司编号</param>
        /// <returns>公司名</returns>
        public static string GetLogisticsCompany(int companyId)
        {
            // Every case has a single label and a code of its own, so no two ids share a code
            // here, unlike in the other id methods. An id that is not listed reaches the default
            // and gets the same code as id 10, so GetLogisticsCompany(999) and
            // GetLogisticsCompany(10) return identical strings; a new courier id needs its own
            // case or it silently takes id 10's code.
            switch (companyId)
            {
                // 顺丰
                case 10:
                    return "SF";
                // EMS
                case 1:
                    return "EMS";
                // 邮EMS经济快递
                case 42:
                    return "EYB";
                // 宅急送
                case 5:
                    return "ZJS";
                //圆通
                case 3:
                    return "YTO";
                //中通
                case 4:
                    return "ZTO";
                //汇通
                case 7:
                    return "HTKY";
                //优速
                case 33:
                    return "UC";
                //申通
                case 2:
                    return "STO";
                //天天
                case 6:
                    return "TTKDEX";
                //全峰
                case 38:
                    return "QFKD";
                //快捷
                case 30:
                    return "FAST";
                //邮政小包
                case 52:
                    return "POSTB";
                //韵达
                case 12:
                    return "YUNDA";
                //百世快运
                case 83:
                    // Here id 83 has a code separate from id 7's, while the other three id methods
                    // group 83 with 7 under one code.
                    return "BESTQJT";
                //如风达
                case 105:
                    return "RFD";
                //邮政小包绑定账号
                case 237:
                    return "POSTBBZ";
                //安能经济物流
                case 67:
                    return "ANNENG";
                //跨越速运
                case 200:
                    return "KYE";
                //中通快运
                case 238:
                    return "ZTOKY";
                //国通快递
                case 54:
                    return "GTO";
                //德邦
                case 8:
                    return "DB";
                //速达速递
                case 98:
                    return "SDSD";
                case 156:
                    return "AIR";
                //韵达快运
                case 240:
                    return "YDKY";
                //OTP运通国际速递
                case 241:
                    return "OTP";
                //安迅物流
                case 242:
                    return "AXWL";
                //科科快递速运
                case 117:
                    return "SZKKE";
                //日日顺
                case 243:
                    return "RRS";
                // 顺心捷达物流
                case 244:
                    return "SXJD";
                // 京东物流
                case 59:
                    return "JD";
                case 246:
                    return "SFKY";
                // 天地华宇
                case 40:
                    return "HOAU";
                // 九曳
                case 168:
                    return "JIUYE";
                // 龙邦
                case 23:
                    return "LBEX";
                // EWE国际快递
                case 233:
                    return "EWE";
                // 鑫乐邦物流
                case 211:
                    return "XLOBO";
                // 安能跨越ka
                case 239:
                    return "ANKY";
                default:
                    // Because the fallback is a real courier code and not an empty string, the
                    // result alone cannot show that the id was unmapped.
                    return "SF";
            }
        }




        /// <summary>
        /// Returns lower-case codes and collapses several ids onto one code: 7, 50 and 83 all give
        /// "huitong", and 1, 11 and 42 all give "ems", so a result cannot be mapped back to a
        /// single id. Unlisted ids return "auto" rather than an empty string, so a caller that
        /// tests for "" to detect an unknown courier will not find one.
        /// </summary>
        public static string GetLogisticsCompanyById(int companyId)
        {

            // These codes are not all keys that GetZhuzhuLogisticsCompanyByValue knows: id 5 gives
            // "zjs" here, which that method turns into an empty string, whereas
            // GetZhuzhuLogisticsCompanyById(5) gives "zhaijisong", which it does recognise.
            switch (companyId)
            {
                //中通
                case 4:
                    return "zhongtong";
                //圆通
                case 3:
                    return "yuantong";
                //申通
                case 2:
                    return "shentong";
                //汇通
                case 7:
                case 50:
                case 83:
                    return "huitong";
                //韵达
                case 12:
                    return "yunda";
                //顺丰
                case 10:
                    return "shunfeng";
                //宅急送
                case 5:
                    return "zjs";
                //德邦
                case 8:
                    return "debang";
                //中铁物流
                case 73:
                    return "zhongtie";
                //天天
                case 6:
                    return "tiantian";
                //EMS
                case 1:
                case 11:
                case 42:
                    // Ids 1, 11 and 42 share this code here; GetZhuzhuLogisticsCompanyById keeps
                    // 42 apart as "eyb".
                    return "ems";
                //邮政小包
                case 52:
                    return "chinapost";
                //优速
                case 33:
                    return "yousu";
                //如风达
                case 105:
                    return "rufengda";
                //京东
                case 59:
                    return "jingdong";
                //佳吉物流
                case 34:
                    return "jiaji";
                //国通快递
                case 54:
                    return "guotong";
                //天地华宇
                case 40:
                    return "tiandihuayu";
                //苏尔物流
                case 49:
                    return "suer";
                //龙邦速递
                case 23:
                    return "lbex";
                //快捷速递
                case 30:
                case 120:
                    return "kjkd";
                //增益速递
                case 65:
                    return "zengyisudi";
                //联昊通快递
                case 47:
                    return "lhtex";
                //新丰物流
                case 51:
                    return "xinfengwuliu";
                //嘉诺美速递
                case 115:
                    return "jym56";
                //DHL
                case 69:
                    return "dhl";
                //TNT
                case 145:
                    return "tnt";
                //UPS
                case 68:
                    return "ups";
                //USPS
                case 203:
                    return "usps";
                //FedEx
                case 103:
                case 104:
                case 109:
                    // Three ids give one code; GetLogisticsCompanyByIdNew groups the same three
                    // ids.
                    return "fedex";
                //全峰快递
                case 38:
                    return "quanfeng";
                case 67:
                case 87:
                    // Ids 67 and 87 share a code; GetLogisticsCompany lists only 67, so 87 gets
                    // its default there.
                    return "annengwuliu";
                default:
                    return "auto";
            }
        }

        /// <summary>
        /// 根据物流公司编号获取大写物流公司
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public static string GetLogisticsCompanyByIdNew(int companyId)
        { 
            // The id groups differ from GetLogisticsCompanyById: 50 is split from 7 and 83, and 8
            // and 66 share a code where that method lists only 8. Unlisted ids return an empty
            // string, so "" marks an unmapped courier here. Example: 122 and 200 both give "KYWL",
            // while GetLogisticsCompany gives "KYE" for 200 and its default for 122.
            switch (companyId)
            {
                //中通
                case 4:
                    return "ZTO";
                //圆通
                case 3:
                    return "YTO";
                //申通
                case 2:
                    return "STO";
                //百世汇通
                case 50:
                    // Id 50 has its own code even though 7 and 83 below share one;
                    // GetLogisticsCompanyById and GetZhuzhuLogisticsCompanyById keep all three
                    // together.
                    return "BTWL";
                case 7:
                case 83:
                    // Ids 7 and 83 share a code here, whereas GetLogisticsCompany gives them
                    // "HTKY" and "BESTQJT" respectively.
                    return "HTKY";
                //韵达
                case 12:
                    return "YD";
                //顺丰
                case 10:
                    return "SF";
                //宅急送
                case 5:
                    return "ZJS";
                //德邦
                case 8:
                case 66:
                    return "DBL";
                //中铁快运
                case 18:
                    return "ZTKY";
                //中铁物流
                case 73:
                    return "ZTWL";
                //天天
                case 6:
                    return "HHTT";
                //EMS国内快递
                case 1:
                case 11:
                case 42:
                    // The same 1, 11 and 42 group as in GetLogisticsCompanyById, only with a
                    // different spelling of the code.
                    return "EMS";
                //EMS国际快递
                case 41:
                    // Id 41 stays outside the 1, 11 and 42 group, and no other method in this
                    // class lists 41.
                    return "GDEMS";
                //邮政小包
                case 52:
                    return "YZPY";
                //优速
                case 33:
                    return "UC";
                //如风达
                case 105:
                    return "RFD";
                //嘉里物流
                case 34:
                    return "JJKY";
                //国通快递
                case 54:
                    return "GTO";
                //天地华宇
                case 40:
                    return "HOAU";
                //苏尔物流
                case 49:
                    return "SURE";
                //龙邦速递
                case 23:
                    return "LB";
                //快捷速递
                case 30:
                case 120:
                    return "FAST";
                //增益速递
                case 65:
                    return "ZENY";
                //联昊通快递
                case 47:
                    return "LHT";
                //新丰物流
                case 51:
                    return "XFEX";
                //嘉诺美速递
                case 115:
                    return "JYM";
                //FedEx
                case 103:
                case 104:
                case 109:
                    return "FEDEX";
                //全峰快递
                case 38:
                    return "QFKD";
                case 67:
                case 87:
                    return "ANE";
                case 195:
                    return "BQXHM";
                //百福东方物流
                case 90:
                    return "BFDF";
                //城市100
                case 94:
                    return "CITY100";
                //COE东方快递
                case 93:
                    return "COE";
                //速达物流
                case 98:
                    // Ids 98, 117 and 156 show that the vocabularies cannot be swapped: here they
                    // give "DSWL", "JGSD" and "YFSD", while GetLogisticsCompany gives "SDSD",
                    // "SZKKE" and "AIR".
                    return "DSWL";
                //大田物流
                case 25:
                    return "DTWL";
                //飞康达
                case 78:
                    return "FKD";
                // 冠盛达物流
                case 79:
                    return "GSD";
                // 黑狼物流
                case 112:
                    return "HLWL";
                //顺高
                case 28:
                    return "hq568";
                // 华信联合物流
                case 113:
                    return "HXLWL";
                //京广速递
                case 117:
                    return "JGSD";
                //九曳
                case 168:
                    return "JIUYE";
                //捷特
                case 61:
                    return "JLDT";
                // 加运美
                case 116:
                    return "JXD";
                //佳怡物流
                case 118:
                    return "JYKD";
                //佳吉物流
                case 72:
                    return "JYWL";
                //跨越速递
                case 122:
                case 200:
                    return "KYWL";
                //明航物流
                case 126:
                    return "MHKD";
                //明亮物流
                case 129:
                    return "MLWL";
                //能达速递
                case 130:
                    return "NEDA";
                // 配安达
                case 133:
                    return "PADTF";
                // 全晨快递
                case 135:
                    return "QCKD";
                //全日通物流
                case 53:
                    return "QRT";
                //泰国航空
                case 27:
                    return "SAD";
                // 上大物流
                case 142:
                    return "SAWL";
                //双通物流
                case 140:
                    return "SDWL";
                //速腾物流
                case 139:
                    return "SFWL";
                //上海物流（上海速派信息技术）
                case 74:
                    return "SHWL";
                // 优时达物流
                case 22:
                    return "UAPEX";
                //万家物流
                case 151:
                    return "WJWL";
                // 万象物流
                case 150:
                    return "WXWL";
                //鑫宝物流
                case 29:
                    return "XBWL";
                // 亚马逊物流
                case 157:
                    return "YADEX";
                //远成物流
                case 76:
                case 218:
                    // Ids 76 and 218 share a code here and in GetZhuzhuLogisticsCompanyById;
                    // neither GetLogisticsCompany nor GetLogisticsCompanyById lists either id.
                    return "YCWL";
                //亿发物流
                case 159:
                    return "YFEX";
                // 原飞航
                case 158:
                    return "YFHEX";
                //源伟丰物流
                case 21:
                case 156:
                    return "YFSD";
                //一统物流
                case 81:
                    return "YTKD";
                //中货全
                case 48:
                    return "ZHQKD";
                //正一物流
                case 160:
                    return "ZYWL";
                // Amazon物流
                case 179:
                    return "AMAZON";
                // 长江快递
                case 202:
                    return "CJKD";
                // 极兔快递
                case 248:
                    return "JTSD";
                default:
                    // An empty string marks an unmapped id, unlike GetLogisticsCompany, which
                    // returns id 10's code, and GetLogisticsCompanyById, which returns "auto".
                    return "";
            }

        }

        /// <summary>
        /// 根据物流公司编号获取爱打印物流公司
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public static string GetZhuzhuLogisticsCompanyById(int companyId)
        {

            // Every code returned here is a case in GetZhuzhuLogisticsCompanyByValue, so chaining
            // the two gives a display name for any listed id: 50 gives "huitongkuaidi", which that
            // method turns into a name, while an unlisted id such as 999 gives "", which it also
            // maps to "". A new id with a new code here needs a matching case there, or the name
            // lookup returns an empty string.
            switch (companyId)
            {
                //中通
                case 4:
                    return "zhongtong";
                //圆通
                case 3:
                    return "yuantong";
                //申通
                case 2:
                    return "shentong";
                //汇通
                case 7:
                case 50:
                case 83:
                    return "huitongkuaidi";
                //韵达
                case 12:
                    return "yunda";
                //顺丰
                case 10:
                    return "shunfeng";
                //宅急送
                case 5:
                    return "zhaijisong";
                //德邦
                case 8:
                case 66:
                    // Ids 8 and 66 share a code here, as they do in GetLogisticsCompanyByIdNew.
                    return "debangwuliu";
                //天天
                case 6:
                    return "tiantian";
                //EMS
                case 1:
                case 11:
                    return "ems";
                //EMS经济快递
                case 42:
                    // Id 42 gets its own key here, split from 1 and 11, and
                    // GetZhuzhuLogisticsCompanyByValue gives that key a name of its own.
                    return "eyb";
                //邮政小包
                case 52:
                    return "youzhengguonei";
                //优速
                case 33:
                    return "youshuwuliu";
                //如风达
                case 105:
                    return "rufengda";
                //国通快递
                case 54:
                    return "guotongkuaidi";
                //苏尔物流
                case 49:
                    return "suer";
                //龙邦速递
                case 23:
                    return "longbanwuliu";
                //快捷速递
                case 30:
                case 120:
                    return "kuaijiesudi";
                //新丰物流
                case 51:
                    return "xinfengwuliu";
                //嘉诺美速递
                case 115:
                    return "jiayunmeiwuliu";
                //全峰快递
                case 38:
                    return "quanfengkuaidi";
                case 67:
                case 87:
                    return "annengwuliu";
                case 122:
                case 200:
                    return "kuayue";
                //全一物流
                case 22:
                    return "quanyikuaidi";
                //远成物流
                case 76:
                case 218:
                    return "yuanchengwuliu";
                //芝麻开门
                case 163:
                    return "zhimakaimen";
                // 京东物流
                case 59:
                    return "jd";
                // 极兔物流
                case 248:
                    return "jito";
                default:
                    // An empty result reaches GetZhuzhuLogisticsCompanyByValue's default, which
                    // also returns an empty string, so an unknown id ends up as an empty name.
                    return "";
            }
        }

        /// <summary>
        /// Turns a key from GetZhuzhuLogisticsCompanyById into a Chinese display name. A C# string
        /// switch compares exactly and with case, so "ZhongTong", or "zhongtong" with a trailing
        /// space, returns an empty string; a null argument matches no case and returns an empty
        /// string as well.
        /// </summary>
        public static string GetZhuzhuLogisticsCompanyByValue(string companyValue)
        {
            // Only some of GetLogisticsCompanyById's codes are keys here, such as "zhongtong" and
            // "annengwuliu"; others, such as "zjs" and "debang", fall to the default.
            switch (companyValue)
            {
                //中通
                case "zhongtong":
                    return "中通";
                //圆通
                case "yuantong":
                    return "圆通";
                //申通
                case "shentong":
                    return "申通";
                //汇通
                case "huitongkuaidi":
                    // GetZhuzhuLogisticsCompanyById returns this key for ids 7, 50 and 83, so all
                    // three end with this one name.
                    return "百世";
                //韵达
                case "yunda":
                    return "韵达";
                //顺丰
                case "shunfeng":
                    return "顺丰";
                //宅急送
                case "zhaijisong":
                    return "宅急送";
                //德邦
                case "debangwuliu":
                    return "德邦";
                //天天
                case "tiantian":
                    return "天天";
                //EMS
                case "ems":
                    return "EMS";
                case "eyb"://eyb是ems经济快递
                    return "EMS经济快递";
                //邮政小包
                case "youzhengguonei":
                    return "邮政小包";
                //优速
                case "youshuwuliu":
                    return "优速";
                //如风达
                case "rufengda":
                    return "如风达";
                //国通快递
                case "guotongkuaidi":
                    return "国通";
                //苏尔物流
                case "suer":
                    return "速尔";
                //龙邦速递
                case "longbanwuliu":
                    return "龙邦速递";
                //快捷速递
                case "kuaijiesudi":
                    return "快捷快递";
                //新丰物流
                case "xinfengwuliu":
                    return "信丰物流";
                //嘉诺美速递
                case "jiayunmeiwuliu":
                    return "加运美速递";
                //全峰快递
                case "quanfengkuaidi":
                    return "全峰快递";
                case "annengwuliu":
                    return "安能物流";
                //跨越速递
                case "kuayue":
                    return "跨越";
                //全一物流
                case "quanyikuaidi":
                    return "全一";
                //远成物流
                case "yuanchengwuliu":
                    return "远成";
                //芝麻开门
                case "zhimakaimen":
                    return "芝麻开门";
                case "jd":
                    return "京东";
                // 极兔物流
                case "jito":
                    return "极兔速递";
                default:
                    return "";
            }
        }
    }
}
