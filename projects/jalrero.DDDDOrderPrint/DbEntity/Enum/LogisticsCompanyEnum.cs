/*
 * Lists logistics companies by code name, each with an explicitly assigned integer rather than a
 * value from declaration order.
 */
using jalrero.DDDDOrderPrint.DbEntity;
using System;

namespace jalrero.DDDDOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 物流公司
    /// </summary>
    public enum LogisticsCompanyEnum
    {
        /// <summary>
        /// Values are neither sorted nor contiguous, and none is 0, so
        /// default(LogisticsCompanyEnum) and unlisted codes cast without error but match no named
        /// member.
        /// </summary>
        SF = 10,
        EMS = 1,
        EYB = 42,
        ZJS = 5,
        YTO = 3,
        ZTO = 4,
        HT = 7,
        YS = 33,
        STO = 2,
        TT = 6,
        QFKD = 38,
        FAST = 30,
        YZXB = 52,
        YUNDA = 12,
        BESTQJT = 83,
        RFD = 105,
        POSTBBZ = 237,
        ANNENG = 67,
        KYE = 200,
        ZTOKY = 238,
        YDKY = 240,
        GTO = 54,
        DB = 8,
        SDSD = 98,
        AIR = 156,
        OTP = 241,
        AXWL = 242,
        SZKKE = 117,
        RRS = 243,
        SXJD = 244,
        JD = 59,
        SFKY = 246,
        HOAU = 40,
        JIUYE = 168,
        LBEX = 23,
        EWE = 233,
        XLOBO = 211,
        ANKY = 239,
        JTSD = 248,
    }
}
