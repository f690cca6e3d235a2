/*
 * Print style types numbered 0 to 2 in declaration order.
 */
using System;

namespace jalrero.PelvaRix.DbEntity.Enum
{
    /// <summary>
    /// 打印样式类型枚举
    /// </summary>
    public enum RedrawStyleTypeEnum
    {
        NormalStyle = 0,
        NormalStyleWithImg = 1,
        DistrictScreening = 2
    }
}
