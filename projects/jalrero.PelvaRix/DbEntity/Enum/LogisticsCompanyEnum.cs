/*
 * Courier ids as integers, listed out of numeric order; each value is an id switched on in
 * LogisticsCompanyGetter, for example YTO = 3.
 */
using System;

namespace jalrero.PelvaRix.DbEntity.Enum
{
    /// <summary>
    /// 物流公司枚举
    /// </summary>
    public enum LogisticsCompanyEnum
    {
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
        POSTB = 52,
        YUNDA = 12,
        DBKD =66               //德邦快递
    }
}
