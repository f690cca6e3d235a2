using System;

namespace jalrero.SelveFenOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 物流公司
    /// </summary>
    public enum LogisticsCompanyEnum
    {
        /// <summary>
        ///  顺丰
        /// </summary>
        SF = 10,
        /// <summary>
        ///  EMS
        /// </summary>
        EMS = 1,
        /// <summary>
        ///  EMS经济快递
        /// </summary>
        EYB = 42,
        /// <summary>
        ///  宅急送
        /// </summary>
        ZJS = 5,
        /// <summary>
        ///  圆通速递
        /// </summary>
        YTO = 3,
        /// <summary>
        ///  中通速递
        /// </summary>
        ZTO = 4,
        /// <summary>
        ///  汇通快运
        /// </summary>
        HTKY = 7,
        /// <summary>
        ///  UC优速快递
        /// </summary>
        UC = 33,
        /// <summary>
        ///   申通快递
        /// </summary>
        STO = 2,
        /// <summary>
        ///   天天快递
        /// </summary>
        TTKDEX = 6,
        /// <summary>
        ///   全峰快递
        /// </summary>
        QFKD = 38,
        /// <summary>
        ///   快捷快递
        /// </summary>
        FAST = 30,
        /// <summary>
        ///  邮政平邮
        /// </summary>
        POSTB = 52,
        /// <summary>
        ///  韵达快递
        /// </summary>
        YUNDA = 12,
        /// <summary>
        ///  德邦快递
        /// </summary>
        DBKD = 66
    }
}
