namespace Jalrero.OrderCommon.LogisticsTmp.Common
{
    /// <summary>
    /// 物流公司枚举
    /// 10：顺丰
    /// 1 EMS
    /// 42 EMS经济型
    /// 5 宅急送
    /// 3 圆通
    /// 4 中通
    /// 7 汇通
    /// 33 城市100
    /// 2 申通
    /// 6 天天
    /// 38 全峰
    /// 30 快捷
    /// 52 邮政小包
    /// 12 韵达
    /// 66 德邦
    /// 105 如风达
    /// </summary>
    public enum LogisticsCompanyEnum
    {
        /// <summary>
        /// Values are fixed courier codes, so members must not be renumbered; BESTQJT (83) is not
        /// in the list above.
        /// </summary>
        SF = 10, EMS = 1, EYB = 42, ZJS = 5, YTO = 3, ZTO = 4, HTKY = 7, UC = 33, STO = 2,
        TTKDEX = 6, QFKD = 38, FAST = 30, POSTB = 52, YUNDA = 12, DBKD = 66, BESTQJT = 83, RFD = 105

    };
}
