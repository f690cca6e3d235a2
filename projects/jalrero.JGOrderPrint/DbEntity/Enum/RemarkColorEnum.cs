/*
 * Remark colours numbered 0 to 5, with None as -1 for no colour.
 */
using System;

namespace jalrero.JGOrderPrint.DbEntity.Enum
{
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
