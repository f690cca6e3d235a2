using System;

namespace Jalrero.OrderCommon.DzmdInfo.Common.Enum
{
    /// <summary>
    /// The values are the courier ids used by the getter tables; they must stay in step with the
    /// ids in those switch cases.
    /// </summary>
    public enum PddLogisticsCompanyEnum
    {
        SF = 10,  //顺丰
        EMS = 1,  //EMS
        EYB = 42,  //EMS经济快递
        ZJS = 5,  //宅急送
        YTO = 3,  //圆通
        ZTO = 4,  //中通
        /// <summary>
        /// HT and BESTQJT (83) are separate members, but the getters map 7 and 83 to the same code.
        /// </summary>
        HT = 7,  //汇通
        YS = 33,  //优速
        STO = 2,  //申通
        TT = 6,  //天天
        QFKD = 38,  //全峰快递
        FAST = 30,  //快捷
        YZXB = 52,  //国内邮政小包
        YUNDA = 12,  //韵达
        BESTQJT = 83,  //百世快递
        RFD = 105,  //如风达
        POSTBBZ = 237,  //邮政标准快递
        ANNENG = 67,  //安能物流
        /// <summary>
        /// Id 200 shares a code with 122 in the getters, but only 200 is listed here.
        /// </summary>
        KYE = 200,  //跨越物流
        ZTOKY = 238,//中通快运
        YDKY = 240,//韵达快运

        GTO = 54,   //国通快递
        DB = 8,  //德邦快递
        SDSD = 98,  //闪电送
        AIR = 156,  //美国联合航空（的士快递）
        OTP = 241,//其他运力
        AXWL = 242,//安迅物流
        SZKKE = 117, //速转快客-无编码
        RRS = 243,//日日顺快递
        SXJD = 244,//顺心捷达
        JD = 59, //京东物流
        SFKY = 246, //顺丰快运
        HOAU = 40, //天地华宇快递
        JIUYE = 168, //九曳
        LBEX = 23,//龙邦
        EWE = 233,//EVKCA  E邮快三
        XLOBO = 211,//小螺博
        ANKY = 239,//安能快运

        JTSD = 248,//即时同城配送
        YDGJ = 250,//韵达国际快递
        FENGWANG = 252,//丰网速运
    }
}
