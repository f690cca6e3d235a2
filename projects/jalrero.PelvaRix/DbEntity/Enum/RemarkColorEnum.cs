/*
 * Remark colour values 0 to 5, with None at -1, which RemarkColorGetter labels as all colours.
 */
using System;

namespace jalrero.PelvaRix.DbEntity.Enum
{
    /// <summary>
    /// 备注颜色枚举
    /// </summary>
    public enum RemarkColorEnum
    {
        None = -1,
        Gray = 0,
        Red = 1,
        Yellow = 2,
        Green = 3,
        Blue = 4,
        Purple = 5
    }
}
