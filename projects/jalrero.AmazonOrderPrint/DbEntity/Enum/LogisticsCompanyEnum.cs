using System;

namespace jalrero.AmazonOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// Values are set explicitly and are not in order, so declaration order means nothing. Stored
    /// ints depend on these exact numbers.
    /// </summary>
    public enum LogisticsCompanyEnum
    {
        SF = 10,  // name="顺丰速运"
        EMS = 1,  // name="EMS"
        EYB = 42, // name="邮政快递包裹"  
        ZJS = 5,  // name="宅急送"
        YTO = 3,  // name="圆通速递"
        ZTO = 4,  // name="中通速递"
        HTKY = 7, // name="汇通速递"
        UC = 33,  // name="优速快递"
        STO = 2,  // name="申通速递"
        TTKDEX = 6, // "天天快递"
        QFKD = 38,  // "全峰快递"
        FAST = 30,  // "快捷速递"
        POSTB = 52, // "邮政"
        YUNDA = 12, // "韵达"
        DBKD = 66,  // "德邦快递"
    }
}
