/*
 * Static lookup tables that turn carrier identifiers into the strings other code needs.
 * GetLogisticsCompanyName maps a short code to a display name. Three methods map an integer
 * company ID to three different code vocabularies, and GetZhuzhuLogisticsCompanyByValue maps one
 * of those vocabularies back to a display name. GetLogisticsCompany maps an ID to the short codes
 * that GetLogisticsCompanyName accepts. Each method is a single switch with no shared state, so
 * calls can come in any order. The same integer can land differently in each table, and unknown
 * input falls back to "", "auto" or "X" depending on the method.
 */
using System;

namespace jalrero.PDDOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 物流公司编号映射类（内部维护内置物流公司列表）
    /// </summary>
    public class LogisticsCompanyGetter
    {
        /// <summary>
        /// 物流公司名称
        /// </summary>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public static string GetLogisticsCompanyName(string cpCode)
        {
            // Starts empty, so any code without a case, including null (a null string switch goes
            // to default), returns "".
            string name = "";
            // String cases compare exactly and case-sensitively: "SF" gets a name, while "sf" or "
            // SF" falls through to default.
            switch (cpCode)
            {
                // Keys here are the outputs of GetLogisticsCompany. For example,
                // GetLogisticsCompany(10) returns "SF", and this method turns that into its
                // display name.
                case "SF":
                    name = "顺丰速运";
                    break;
                case "EMS":
                    name = "EMS标准快递";
                    break;
                case "EYB":
                    name = "EMS经济快递";
                    break;
                case "ZJS":
                    name = "宅急送";
                    break;
                case "YTO":
                    name = "圆通快递";
                    break;
                case "ZTO":
                    name = "中通快递";
                    break;
                case "HT": //百世汇通
                    name = "百世汇通";
                    break;
                case "YS": //优速
                    name = "优速";
                    break;
                case "STO":
                    name = "申通快递";
                    break;
                case "TT":
                    name = "天天快递";
                    break;
                case "QFKD":
                    name = "全峰快递";
                    break;
                case "FAST":
                    name = "快捷速递";
                    break;
                case "YZXB":
                    name = "邮政小包";
                    break;
                case "YUNDA":
                    name = "韵达快递";
                    break;
                case "GTO":
                    name = "国通快递";
                    break;
                case "DB":
                    name = "德邦快递";
                    break;
                case "BESTQJT":
                    name = "百世快运";
                    break;
                case "RFD":
                    name = "如风达";
                    break;
                case "POSTBBZ":
                    name = "中国邮政国内标快";
                    break;
                case "ANNENG":
                    name = "安能快递";
                    break;
                case "KYE":
                    name = "跨越速运";
                    break;
                case "ZTOKY":
                    name = "中通快运";
                    break;
                case "YDKY":
                    name = "韵达快运";
                    break;
                case "SDSD":
                    name = "D速物流";
                    break;
                case "AIR":
                    name = "亚风速递";
                    break;
                case "OTP":
                    name = "承诺达特快";
                    break;
                case "AXWL":
                    name = "安迅物流";
                    break;
                case "SZKKE":
                    name = "京广速递";
                    break;
                case "RRS":
                    name = "日日顺物流";
                    break;
                case "SXJD":
                    name = "顺心捷达";
                    break;
                case "JD":
                    name = "京东快递";
                    break;
                case "SFKY":
                    name = "顺丰快运";
                    break;
                case "HOAU":
                    name = "天地华宇";
                    break;
                case "JIUYE":
                    name = "九曳供应链";
                    break;
                case "LBEX":
                    name = "龙邦快递";
                    break;
                case "EWE":
                    name = "EWE全球快递";
                    break;
                case "XLOBO":
                    name = "贝海国际速递";
                    break;
                case "ANKY":
                    name = "安能快运";
                    break;
                case "JTSD":
                    name = "极兔速递";
                    break;
                case "YDGJ":
                    name = "韵达国际";
                    break;
                // Unmatched codes leave name empty. The "YC", "DEBANGWULIU" and "X" values that
                // GetLogisticsCompany can return all end up here.
                default:
                    break;
            }

            return name;
        }




        #region 根据ID获取快递公司拼音

        /// <summary>
        /// 根据ID获取快递公司
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public static string GetLogisticsCompanyById(int companyId)
        {
            // The default here is "auto", not "", and every case assigns a non-empty word, so this
            // method never returns an empty string, unlike the other ID tables.
            string LGN = "";
            // C# rejects duplicate case labels, so each ID can appear only once per switch. To
            // move an ID to another code, remove its old label first.
            switch (companyId)
            {
                case 4://中通
                    LGN = "zhongtong";
                    break;
                case 3://圆通
                    LGN = "yuantong";
                    break;
                case 2://申通
                    LGN = "shentong";
                    break;
                // Stacked labels share one result: 7, 50 and 83 all return "huitong" here.
                // GetLogisticsCompanyByIdNew splits 50 off on its own code, and
                // GetLogisticsCompany maps 50 to "X".
                case 7://回通
                case 50://北通无地址信息
                case 83://百世快运
                    LGN = "huitong";
                    break;
                case 12://韵达
                    LGN = "yunda";
                    break;
                case 10://顺丰
                    LGN = "shunfeng";
                    break;
                // Codes here are not always the keys GetZhuzhuLogisticsCompanyByValue expects: 5
                // gives "zjs" in this table but "zhaijisong" in GetZhuzhuLogisticsCompanyById.
                case 5://宅急送
                    LGN = "zjs";
                    break;
                case 8://德邦
                    LGN = "debang";
                    break;
                case 73://众铁物流
                    LGN = "zhongtie";
                    break;
                case 6://天天
                    LGN = "tiantian";
                    break;
                // 1, 11 and 42 all give "ems" here. GetZhuzhuLogisticsCompanyById separates 42 as
                // "eyb", and GetLogisticsCompany returns "EYB" for 42 and "X" for 11.
                case 1:
                case 11:
                case 42:
                    LGN = "ems";
                    break;
                case 52://邮政小包
                    LGN = "chinapost";
                    break;
                case 33://优速
                    LGN = "yousu";
                    break;
                case 105://如风达
                    LGN = "rufengda";
                    break;
                // 59 has a case here, in the Zhuzhu table and in GetLogisticsCompany, but none in
                // GetLogisticsCompanyByIdNew, which returns "" for it.
                case 59://京东
                    LGN = "jingdong";
                    break;
                case 34://佳吉
                    LGN = "jiaji";
                    break;
                case 54://国通
                    LGN = "guotong";
                    break;
                case 40://天地华宇
                    LGN = "tiandihuayu";
                    break;
                case 49://速尔
                    LGN = "suer";
                    break;
                case 23://龙邦
                    LGN = "lbex";
                    break;
                case 30://快捷
                // 120 is stacked with 30 here, in GetLogisticsCompanyByIdNew and in
                // GetZhuzhuLogisticsCompanyById. It has no case in GetLogisticsCompany, which
                // returns "X" for it.
                case 120://中通快运
                    LGN = "kjkd";//快捷快递
                    break;
                case 65://增益速递
                    LGN = "zengyisudi";
                    break;
                case 47://联昊通
                    LGN = "lhtex";
                    break;
                case 51://新丰
                    LGN = "xinfengwuliu";
                    break;
                case 115://嘉运美
                    LGN = "jym56";
                    break;
                // 69, 145, 68 and 203 are mapped only in this table; every other ID method sends
                // them to its default.
                case 69: //DHL
                    LGN = "dhl";
                    break;
                case 145: //TNT
                    LGN = "tnt";
                    break;
                case 68: //UPS
                    LGN = "ups";
                    break;
                case 203: //美国邮政
                    LGN = "usps";
                    break;
                /*********************fedex**********************/
                case 103://FEDEX 国际经济FEDEX国际优先
                case 104://FEDEX国际优先Freight FEDEX国际优先Freight
                case 109://FEDEX国际优先（大货型） FEDEX国际优先（大货型
                    LGN = "fedex";
                    break;
                /******************1.4.390版本新增物流签名*********************/
                case 38://全峰
                    LGN = "quanfeng";
                    break;
                // 67 and 87 share one value here and in the Zhuzhu table, while
                // GetLogisticsCompany maps only 67 and gives "X" for 87.
                case 67://安能
                case 87://安能
                    LGN = "annengwuliu";
                    break;
                // Anything else, including 0 and negative IDs, maps to "auto".
                default:
                    LGN = "auto";
                    break;
            }
            return LGN;
        }

        #endregion


        #region 根据ID获取快递公司首字母简拼

        /// <summary>
        /// 根据ID获取快递公司
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public static string GetLogisticsCompanyByIdNew(int companyId)
        {
            // Starts empty, and the default leaves it so, so unlisted IDs return "" here rather
            // than "auto".
            string LGN = "";
            switch (companyId)
            {
                case 4://中通
                    LGN = "ZTO";
                    break;
                case 3://圆通
                    LGN = "YTO";
                    break;
                case 2://申通
                    LGN = "STO";
                    break;
                // Unlike GetLogisticsCompanyById, 50 has a code of its own here, and only 7 and 83
                // share "HTKY".
                case 50://北通无地址信息
                    LGN = "BTWL";
                    break;
                case 7://回通
                case 83://百世快运
                    LGN = "HTKY";
                    break;
                // These codes are a separate set from GetLogisticsCompanyName's keys: 12 gives
                // "YD" here, while that method only recognizes "YUNDA".
                case 12://韵达
                    LGN = "YD";
                    break;
                case 10://顺丰
                    LGN = "SF";
                    break;
                case 5://宅急送
                    LGN = "ZJS";
                    break;
                // 66 is grouped with 8 here, in the Zhuzhu table and in GetLogisticsCompany, but
                // falls to "auto" in GetLogisticsCompanyById.
                case 8://德邦
                case 66://德邦配送
                    LGN = "DBL";
                    break;
                case 18://中铁快运
                    LGN = "ZTKY";
                    break;
                case 73://众铁物流
                    LGN = "ZTWL";
                    break;
                case 6://天天
                    LGN = "HHTT";
                    break;
                case 1:
                case 11:
                case 42:
                    LGN = "EMS";
                    break;
                // 41 is mapped only by this method among the ID tables.
                case 41://广东EMS
                    LGN = "GDEMS";
                    break;
                case 52://邮政小包
                    LGN = "YZPY";
                    break;
                case 33://优速物流
                    LGN = "UC";
                    break;
                case 105://如风达
                    LGN = "RFD";
                    break;
                case 34://佳吉
                    LGN = "JJKY";
                    break;
                case 54://国通
                    LGN = "GTO";
                    break;
                case 40://天地华宇
                    LGN = "HOAU";
                    break;
                case 49://速尔
                    LGN = "SURE";
                    break;
                case 23://龙邦
                    LGN = "LB";
                    break;
                // 30 and 120 share "FAST" here, while GetLogisticsCompany returns "FAST" for 30
                // alone.
                case 30://快捷
                case 120://中通快运
                    LGN = "FAST"; //快捷快递
                    break;
                case 65://增益速递
                    LGN = "ZENY";
                    break;
                case 47://联昊通
                    LGN = "LHT";
                    break;
                case 51://新丰
                    LGN = "XFEX";
                    break;
                case 115://嘉运美
                    LGN = "JYM";
                    break;
                /*********************fedex**********************/
                case 103://FEDEX 国际经济FEDEX国际优先
                case 104://FEDEX国际优先Freight FEDEX国际优先Freight
                case 109://FEDEX国际优先（大货型） FEDEX国际优先（大货型
                    LGN = "FEDEX";
                    break;
                /******************1.4.390版本新增物流签名*********************/
                case 38://全峰
                    LGN = "QFKD";//全峰快递
                    break;
                case 67://安能
                case 87://安能
                    LGN = "ANE";
                    break;
                /*******************新增物流公司*********************/
                case 195://百千诚
                    LGN = "BQXHM";
                    break;
                case 90://百福达物流
                    LGN = "BFDF";
                    break;
                case 94://CITY100
                    LGN = "CITY100";
                    break;
                case 93://COE东方
                    LGN = "COE";
                    break;
                case 98://D速物流
                    LGN = "DSWL";
                    break;
                case 25://德坤
                    LGN = "DTWL";
                    break;
                case 78://富凯快递
                    LGN = "FKD";
                    break;
                case 79://飞远（爱彼欧）
                    LGN = "GSD";
                    break;
                case 112://呼啦啦
                    LGN = "HLWL";
                    break;
                case 28://汇强快递
                    // Returned in lower case exactly as written, unlike the other codes in this
                    // table, so a case-sensitive comparison against an upper-case form will not
                    // match.
                    LGN = "hq568";
                    break;
                case 113://恒瑞物流
                    LGN = "HXLWL";
                    break;
                case 117://京广速递
                    LGN = "JGSD";
                    break;
                // 168 gives "JIUYE" both here and in GetLogisticsCompany, and
                // GetLogisticsCompanyName also has a case for "JIUYE".
                case 168:// 9E供应链
                    LGN = "JIUYE";
                    break;
                case 61://京凌通达
                    LGN = "JLDT";
                    break;
                case 116://捷祥物流
                    LGN = "JXD";
                    break;
                case 118://包裹座座送
                    LGN = "JYKD";
                    break;
                case 72:// 晋越快递
                    LGN = "JYWL";
                    break;
                // 122 and 200 share "KYWL" here and "kuayue" in the Zhuzhu table, but
                // GetLogisticsCompany maps only 200, to "KYE".
                case 122:
                case 200:
                    LGN = "KYWL";
                    break;
                case 126://美呵快递
                    LGN = "MHKD";
                    break;
                case 129://民邦速递
                    LGN = "MLWL";
                    break;
                case 130://能达速递
                    LGN = "NEDA";
                    break;
                case 133://邦泰物流
                    LGN = "PADTF";
                    break;
                case 135://齐春宽物流
                    LGN = "QCKD";
                    break;
                case 53://全日通
                    LGN = "QRT";
                    break;
                case 27://赛澳递
                    LGN = "SAD";
                    break;
                case 142://世安达
                    LGN = "SAWL";
                    break;
                case 140://盛东物流
                    LGN = "SDWL";
                    break;
                case 139://盛丰物流
                    LGN = "SFWL";
                    break;
                case 74://盛辉物流
                    LGN = "SHWL";
                    break;
                case 22://优邦速运
                    LGN = "UAPEX";
                    break;
                case 151://万家通物流
                    LGN = "WJWL";
                    break;
                case 150://万象物流
                    LGN = "WXWL";
                    break;
                case 29://希伯来
                    LGN = "XBWL";
                    break;
                case 157://亚大物流
                    LGN = "YADEX";
                    break;
                case 76://远成物流
                case 218://远成快运
                    LGN = "YCWL";
                    break;
                case 159://远丰快递
                    LGN = "YFEX";
                    break;
                case 158://远方快递
                    LGN = "YFHEX";
                    break;
                // 21 and 156 share a code here. GetLogisticsCompany maps 156 to "AIR" and has no
                // case for 21.
                case 21://燕宁达
                case 156://亚风速递
                    LGN = "YFSD";
                    break;
                case 81://一统速递
                    LGN = "YTKD";
                    break;
                case 48://诸和物流
                    LGN = "ZHQKD";
                    break;
                case 160://中邮
                    LGN = "ZYWL";
                    break;
                case 179://亚马逊物流
                    LGN = "AMAZON";
                    break;
                case 202://承駿快递CJKD
                    LGN = "CJKD";
                    break;
                // 248 gives "JTSD" here and in GetLogisticsCompany, and "jito" in the Zhuzhu
                // table. GetLogisticsCompanyById has no case for it and returns "auto".
                case 248://冀通物流(极兔)
                    LGN = "JTSD";
                    break;
                default:
                    break;
            }
            return LGN;
        }

        #endregion


        /// <summary>
        /// 根据快递100ID获取快递公司(物流平台打印提交参数)
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public static string GetZhuzhuLogisticsCompanyById(int companyId)
        {
            // Produces the lower-case codes that GetZhuzhuLogisticsCompanyByValue accepts, and
            // every non-empty value returned here has a matching case there. Calling this and then
            // ByValue therefore turns an ID into a display name: for example, 42 gives "eyb",
            // which ByValue then turns into a name.
            string LGN = "";
            switch (companyId)
            {
                case 4:
                    LGN = "zhongtong";
                    break;
                case 3:
                    LGN = "yuantong";
                    break;
                case 2:
                    LGN = "shentong";
                    break;
                case 7:
                case 50:
                case 83:
                    LGN = "huitongkuaidi";
                    break;
                case 12://韵达
                    LGN = "yunda";
                    break;
                case 10://顺丰
                    LGN = "shunfeng";
                    break;
                case 5://宅急送
                    LGN = "zhaijisong";
                    break;
                case 8://德邦
                case 66://德邦配送
                    LGN = "debangwuliu";
                    break;
                case 6://天天
                    LGN = "tiantian";
                    break;
                // Here 1 and 11 give "ems", but 42 is split off to "eyb", unlike the two ID tables
                // above.
                case 1:
                case 11:
                    LGN = "ems";
                    break;
                case 42:
                    LGN = "eyb";
                    break;
                case 52://邮政小包
                    LGN = "youzhengguonei";
                    break;
                case 33://优速
                    LGN = "youshuwuliu";
                    break;
                case 105://如风达
                    LGN = "rufengda";
                    break;
                case 54://国通
                    LGN = "guotongkuaidi";
                    break;
                case 49://速尔
                    LGN = "suer";
                    break;
                case 23://龙邦
                    LGN = "longbanwuliu";
                    break;
                case 30://快捷
                case 120://中通快运
                    LGN = "kuaijiesudi";
                    break;
                case 51://新丰
                    LGN = "xinfengwuliu";
                    break;
                case 115://嘉运美
                    LGN = "jiayunmeiwuliu";
                    break;
                case 38://全峰
                    LGN = "quanfengkuaidi";
                    break;
                case 67://安能
                case 87://安能
                    LGN = "annengwuliu";
                    break;
                // 122 and 200 are stacked, so both return "kuayue" and reach the same name in
                // GetZhuzhuLogisticsCompanyByValue.
                case 122:
                case 200:
                    LGN = "kuayue";
                    break;
                case 22://优邦速运
                    LGN = "quanyikuaidi";
                    break;
                case 76://远成物流
                case 218://远成快运
                    LGN = "yuanchengwuliu";
                    break;
                // 163 appears in this ID table only.
                case 163:
                    LGN = "zhimakaimen";
                    break;
                case 59:
                    LGN = "jd";
                    break;
                case 248:
                    LGN = "jito";
                    break;
                // Unlisted IDs return "", which GetZhuzhuLogisticsCompanyByValue also maps to "".
                default:
                    break;
            }
            return LGN;
        }


        /// <summary>
        /// 根据快递100编码获取快递公司(物流平台打印提交参数)
        /// </summary>
        /// <param name="companyValue"></param>
        /// <returns></returns>
        public static string GetZhuzhuLogisticsCompanyByValue(string companyValue)
        {
            // Runs the opposite way to GetZhuzhuLogisticsCompanyById: its cases are exactly that
            // method's possible outputs, so several IDs can collapse to one name. For example, 7,
            // 50 and 83 all end at the "huitongkuaidi" case.
            string LGN = "";
            // Matching is exact and case-sensitive, and null or an unknown code yields "".
            switch (companyValue)
            {
                case "zhongtong":
                    LGN = "中通";
                    break;
                case "yuantong":
                    LGN = "圆通";
                    break;
                case "shentong":
                    LGN = "申通";
                    break;
                case "huitongkuaidi":
                    LGN = "百世";
                    break;
                case "yunda":
                    LGN = "韵达";
                    break;
                case "shunfeng":
                    LGN = "顺丰";
                    break;
                case "zhaijisong":
                    LGN = "宅急送";
                    break;
                case "debangwuliu":
                    LGN = "德邦";
                    break;
                case "tiantian":
                    LGN = "天天";
                    break;
                case "ems":
                    LGN = "EMS";
                    break;
                case "eyb":
                    LGN = "EMS经济快递";
                    break;
                case "youzhengguonei":
                    LGN = "邮政小包";
                    break;
                case "youshuwuliu":
                    LGN = "优速";
                    break;
                case "rufengda":
                    LGN = "如风达";
                    break;
                case "guotongkuaidi":
                    LGN = "国通";
                    break;
                case "suer":
                    LGN = "速尔";
                    break;
                case "longbanwuliu":
                    LGN = "龙邦速递";
                    break;
                case "kuaijiesudi":
                    LGN = "快捷快递";
                    break;
                case "xinfengwuliu":
                    LGN = "信丰物流";
                    break;
                case "jiayunmeiwuliu":
                    LGN = "加运美速递";
                    break;
                case "quanfengkuaidi":
                    LGN = "全峰快递";
                    break;
                case "annengwuliu":
                    LGN = "安能物流";
                    break;
                case "kuayue":
                    LGN = "跨越";
                    break;
                case "quanyikuaidi":
                    LGN = "全一";
                    break;
                case "yuanchengwuliu":
                    LGN = "远成";
                    break;
                case "zhimakaimen":
                    LGN = "芝麻开门";
                    break;
                case "jd":
                    LGN = "京东";
                    break;
                case "jito":
                    LGN = "极兔速递";
                    break;
                default:
                    break;
            }
            return LGN;
        }

        /// <summary>
        /// 根据ID获取物流公司（7788物流平台ID）
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public static string GetLogisticsCompany(int companyId)
        {
            // Returns the short codes GetLogisticsCompanyName takes as input, so the two chain: 4
            // gives "ZTO", which that method turns into a display name.
            string LGN = "";
            switch (companyId) {
                case 10://顺丰
                    LGN = "SF";
                    break;
                // Only 1 maps to "EMS" here: 11 falls to "X", and 42 has its own code.
                case 1:
                    LGN = "EMS";
                    break;
                case 42:
                    LGN = "EYB";
                    break;
                case 5://宅急送
                    LGN = "ZJS";
                    break;
                case 3://圆通
                    LGN = "YTO";
                    break;
                case 4://中通
                    LGN = "ZTO";
                    break;
                case 7://回通（目前没有地址信息中该字段的值会传回9，对应回通快递）
                    LGN = "HT";
                    break;
                case 33://优速物流
                    LGN = "YS";
                    break;
                case 2://申通
                    LGN = "STO";
                    break;
                case 6://天天
                    LGN = "TT";
                    break;
                case 38:
                    LGN = "QFKD";
                    break;
                case 30:
                    LGN = "FAST";
                    break;
                case 52://邮政小包
                    LGN = "YZXB";
                    break;
                case 12://韵达
                    LGN = "YUNDA";
                    break;
                case 54://国通
                    LGN = "GTO";
                    break;
                // 66 joins 8 on "DB". 245 gives a separate "DEBANGWULIU", which
                // GetLogisticsCompanyName has no case for.
                case 8:
                case 66:
                    LGN = "DB";
                    break;
                case 83:
                    LGN = "BESTQJT";
                    break;
                case 105://如风达
                    LGN = "RFD";
                    break;
                case 237:
                    LGN = "POSTBBZ";
                    break;
                case 67:
                    LGN = "ANNENG";
                    break;
                case 200:
                    LGN = "KYE";
                    break;
                case 238:
                    LGN = "ZTOKY";
                    break;
                // 218 gives "YC", and 76 has no case here, though the two share one code in
                // GetLogisticsCompanyByIdNew and the Zhuzhu table.
                case 218://远成快运
                    LGN = "YC";
                    break;
                case 240:
                    LGN = "YDKY";
                    break;
                case 98:
                    LGN = "SDSD";
                    break;
                case 156:
                    LGN = "AIR";
                    break;
                case 241:
                    LGN = "OTP";
                    break;
                case 242:
                    LGN = "AXWL";
                    break;
                case 117:
                    LGN = "SZKKE";
                    break;
                case 243:
                    LGN = "RRS";
                    break;
                case 244:
                    LGN = "SXJD";
                    break;
                case 59:
                    LGN = "JD";
                    break;
                case 246:
                    LGN = "SFKY";
                    break;
                case 40:
                    LGN = "HOAU";
                    break;
                case 168:
                    LGN = "JIUYE";
                    break;
                case 23:
                    LGN = "LBEX";
                    break;
                case 233:
                    LGN = "EWE";
                    break;
                case 211:
                    LGN = "XLOBO";
                    break;
                case 239:
                    LGN = "ANKY";
                    break;
                case 248://冀通物流(极兔)
                    LGN = "JTSD";
                    break;
                case 245:
                    LGN = "DEBANGWULIU";
                    break;
                case 250:
                    LGN = "YDGJ";
                    break;
                // Unknown IDs return the non-empty marker "X", which GetLogisticsCompanyName does
                // not recognize and so turns into "".
                default:
                    LGN = "X";//未识别
                    break;
            }
            return LGN;
        }
    }
}
