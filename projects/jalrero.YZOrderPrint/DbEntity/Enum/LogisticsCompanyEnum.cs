using System;

namespace jalrero.YZOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 物流公司ID
    /// </summary>
    public enum LogisticsCompanyEnum {

        #region 直接生成

        /// <summary>
        /// 顺丰
        /// </summary>
        SF = 10,

        /// <summary>
        /// EMS
        /// </summary>
        EMS = 1,

        /// <summary>
        /// 易邮宝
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
        /// 邮政国内
        /// </summary>
        UC = 33,

        /// <summary>
        /// 申通
        /// </summary>
        STO = 2,

        /// <summary>
        /// 天天
        /// </summary>
        TTKDEX = 6,

        /// <summary>
        /// 全峰
        /// </summary>
        QFKD = 38,

        /// <summary>
        /// 快捷快递
        /// </summary>
        FAST = 30,

        /// <summary>
        /// 邮政
        /// </summary>
        POSTB = 52,

        /// <summary>
        /// 韵达
        /// </summary>
        YUNDA = 12,

        /// <summary>
        /// 德邦
        /// </summary>
        DBKD = 66,

        #endregion 直接生成
    }
}
