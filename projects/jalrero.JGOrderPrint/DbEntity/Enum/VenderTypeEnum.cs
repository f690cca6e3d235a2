using System;

namespace jalrero.JGOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// Values jump from 2 to 5, so the numbers are not a dense range.
    /// </summary>
    public enum VenderTypeEnum
    {
        /// <summary>
        /// sop
        /// </summary>
        SOP = 0,
        /// <summary>
        /// fbp
        /// </summary>
        FBP = 1,
        /// <summary>
        /// lbp
        /// </summary>
        LBP = 2,
        SOPL = 5
    }
}
