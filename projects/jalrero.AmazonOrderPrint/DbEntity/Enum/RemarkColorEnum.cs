using System;

namespace jalrero.AmazonOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 备注颜色灰色(0)、红色(1)、黄色(2)、绿色(3)、蓝色(4)、紫色(5)
    /// </summary>
    public enum RemarkColorEnum
    {
        /// <summary>
        /// None is -1 so that it stays outside the 0 to 5 colour range listed in the summary.
        /// </summary>
        None=-1,
        /// <summary>
        ///灰色
        /// </summary>
        Gray = 0,

        /// <summary>
        /// 红色
        /// </summary>
        Red = 1,

        /// <summary>
        ///黄色
        /// </summary>
        Yellow = 2,

        /// <summary>
        ///绿色
        /// </summary>
        Green = 3,

        /// <summary>
        /// 蓝色
        /// </summary>
        Blue = 4,

        /// <summary>
        /// 紫色
        /// </summary>
        Purple = 5,
        All = None, Orange = 6 // the names the order list's flag filter reads (the flag colours 0 to 5 and orange)
    }
}
