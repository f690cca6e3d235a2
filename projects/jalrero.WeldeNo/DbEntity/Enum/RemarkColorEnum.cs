// RemarkColorEnum (this tool's copy after the order query tool's): copied from projects/jalrero.OrderPrint/DbEntity/Enum/RemarkColorEnum.cs (the same class of the Taobao order tool) and fitted to this tool.
using System;

namespace jalrero.WeldeNo.DbEntity.Enum
{
    /// <summary>
    /// -1 is a filter value meaning all colours; 0 to 5 are real remark colours.
    /// </summary>
    public enum RemarkColorEnum
    {
        /// <summary>
        /// 全部
        /// </summary>
        None = -1,
        /// <summary>
        /// 灰色
        /// </summary>
        Gray = 0,
        /// <summary>
        /// 红色
        /// </summary>
        Red = 1,
        /// <summary>
        /// 黄色
        /// </summary>
        Yellow = 2,
        /// <summary>
        /// 绿色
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
        全部 = None, 灰色 = Gray, 红色 = Red, 黄色 = Yellow, 绿色 = Green, 蓝色 = Blue, 紫色 = Purple,
        // the names this tool's order list gives the flags (in the order of its flag images 备注_0..备注_5)
        All = None, First = Gray, Second = Red, Third = Yellow, Fourth = Green, Fifth = Blue, Sixth = Purple,
        // the names this tool's order list gives them
        RemarkGray = Gray, RemarkRed = Red, RemarkYellow = Yellow, RemarkGreen = Green, RemarkBlue = Blue, RemarkPurple = Purple
    }
}
