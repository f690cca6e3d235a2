using System;

namespace jalrero.JGOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// Values are fixed carrier codes with gaps and no order; never renumber or sort them.
    /// </summary>
    public enum LogisticsCompanyEnum
    {
        /// <summary>
        /// 顺丰
        /// </summary>
        SF = 10,
        /// <summary>
        /// EMS
        /// </summary>
        EMS = 1,
        /// <summary>
        /// 邮政
        /// </summary>
        EYB = 42,
        /// <summary>
        /// 宅急送
        /// </summary>
        ZJS = 5,
        /// <summary>
        /// 圆通
        /// </summary>
        YTO = 3,
        /// <summary>
        /// 中通
        /// </summary>
        ZTO = 4,
        /// <summary>
        /// 汇通
        /// </summary>
        HTKY = 7,
        /// <summary>
        /// UC优速
        /// </summary>
        UC = 33,
        /// <summary>
        /// 申通
        /// </summary>
        STO = 2,
        /// <summary>
        /// 天天快递
        /// </summary>
        TTKDEX = 6,
        /// <summary>
        /// 全峰
        /// </summary>
        QFKD = 38,
        /// <summary>
        /// 快捷
        /// </summary>
        FAST = 30,
        /// <summary>
        /// 邮政国内小包
        /// </summary>
        POSTB = 52,
        /// <summary>
        /// 韵达
        /// </summary>
        YUNDA = 12,
        /// <summary>
        /// 德邦快递
        /// </summary>
        DBKD = 66
    }
}
