/*
 * Converts logistics company ids into names through three switch tables. GetLogisticsCompany turns
 * an id into a short code. GetZhuzhuLogisticsCompanyById turns an id into a lower-case key, and
 * GetZhuzhuLogisticsCompanyByValue turns that key into a Chinese display name, so the last two
 * chain: 4 gives "zhongtong", then "中通". Every non-empty key the id method returns has a name in
 * the value method.
 */
using System;

namespace jalrero.JdOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 物流公司
    /// </summary>
    public enum LogisticsCompanyEnum
    {
        /// <summary>
        /// Each member's value matches a case in GetLogisticsCompany, and the string returned for
        /// it is the member's name; for example, YUNDA = 12 and case 12 returns "YUNDA".
        /// </summary>
        SF = 10,
        EMS = 1,
        EYB = 42,
        ZJS = 5,
        YTO = 3,
        ZTO = 4,
        HTKY = 7,
        UC = 33,
        STO = 2,
        TTKDEX = 6,
        QFKD = 38,
        FAST = 30,
        POSTB = 52,//邮政小包
        YUNDA = 12,
        DBKD = 66//德邦修改后
    }

    public class LogisticsCompanyGetter
    {

        /// <param name="companyId"></param>
        /// <returns></returns>
        public static string GetLogisticsCompany(int companyId)
        {
            // Any id without a case, including 0 and negatives, returns "SF", the same as 10, so
            // an unknown id cannot be told from SF by the result. 54 returns "GTO" although the
            // enum has no member with that value. Of the codes returned, YTO, HTKY, TTKDEX and
            // DBKD have no case in JdAlphaProviderGetter.ConvertCode and convert there to an empty
            // string.
            switch (companyId)
            {
                case 10: return "SF";    
                case 1: return "EMS";
                case 42: return "EYB";
                case 5: return "ZJS";
                case 3: return "YTO";
                case 4: return "ZTO";      
                case 7: return "HTKY";      
                case 33: return "UC";     
                case 2: return "STO";       
                case 6: return "TTKDEX";       
                case 38: return "QFKD";          
                case 30: return "FAST";      
                case 52: return "POSTB";//邮政小包      
                case 12: return "YUNDA";    
                case 66: return "DBKD";//德邦
                case 54: return "GTO";//国通快递
                default: return "SF";//默认顺丰
            }
        }
        public static string GetZhuzhuLogisticsCompanyById(int companyId)
        {
            // Unlike GetLogisticsCompany, the default here is an empty string, not "SF". Several
            // ids share one key: 7, 50 and 83 all give "huitongkuaidi", and 30 and 120 give
            // "kuaijiesudi". The ids reach beyond LogisticsCompanyEnum, for example 105 and 218.
            switch (companyId)
            {
                case 4: return "zhongtong";
                case 3: return "yuantong";
                case 2: return "shentong";
                case 7: return "huitongkuaidi";
                case 50: return "huitongkuaidi";//百世新款
                case 83: return "huitongkuaidi";//百世新款
                case 12: return "yunda";
                case 10: return "shunfeng";//顺丰
                case 5: return "zhaijisong";//宅急送
                case 8: return "debangwuliu";
                case 66: return "debangwuliu";
                case 6: return "tiantian";//天天
                case 1: return "ems";
                case 11: return "ems";
                case 42: return "eyb";
                case 52: return "youzhengguonei";
                case 33: return "youshuwuliu";
                case 105: return "rufengda";
                case 54: return "guotongkuaidi";
                case 49: return "suer";
                case 23: return "longbanwuliu";
                case 30: return "kuaijiesudi";
                case 120: return "kuaijiesudi";//快捷新款
                case 51: return "xinfengwuliu";
                case 115: return "jiayunmeiwuliu";
                case 38: return "quanfengkuaidi";
                case 67: return "annengwuliu";
                case 87: return "annengwuliu";//安能新款
                case 122: return "kuayue";//跨越
                case 200: return "kuayue";//跨越新款
                case 22: return "quanyikuaidi";//全一
                case 76: return "yuanchengwuliu";//远成
                case 218: return "yuanchengwuliu";//远成第二个
                case 163: return "zhimakaimen";//芝麻开门
                case 59: return "jd";//京东快递
                default: return "";

            }
        }
        public static string GetZhuzhuLogisticsCompanyByValue(string companyValue)
        {
            // Matching is exact and case-sensitive, so "Zhongtong", a key with spaces, or null all
            // return an empty string.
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
    }
}
