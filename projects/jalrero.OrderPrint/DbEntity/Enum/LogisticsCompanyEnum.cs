using System;

namespace jalrero.OrderPrint.DbEntity.Enum
{
    /// <summary>
    /// Values are carrier ids and are not contiguous (1 to 66), so they must not be used as array
    /// indexes; LogisticsCompanyGetter depends on them staying unique.
    /// </summary>
    public enum LogisticsCompanyEnum
    {
        /// <summary>
        /// 顺丰
        /// </summary>
        SF=10,
        /// <summary>
        /// EMS
        /// </summary>
        EMS=1,
        /// <summary>
        /// 邮政
        /// </summary>
        EYB=42,    
        /// <summary>
        /// 宅急送
        /// </summary>
        ZJS=5,
        
        /// <summary>
        /// 圆通
        /// </summary>
        YTO=3,
        /// <summary>
        /// 中通
        /// </summary>
        ZTO=4,
        /// <summary>
        /// 汇通
        /// </summary>
        HTKY=7,
        /// <summary>
        /// 优速
        /// </summary>
        UC=33,
        /// <summary>
        /// 申通
        /// </summary>
        STO=2,
        /// <summary>
        /// TNT
        /// </summary>
        TTKDEX=6,
        /// <summary>
        /// 全峰
        /// </summary>
        QFKD=38,
        /// <summary>
        /// 快捷
        /// </summary>
        FAST=30,
        /// <summary>
        /// EMS经济型
        /// </summary>
        POSTB=52,
        /// <summary>
        /// 韵达
        /// </summary>
        YUNDA=12,
        /// <summary>
        /// 德邦物流
        /// </summary>
        DBKD=66
    }
}
