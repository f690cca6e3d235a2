/*
 * Gives display names for order remark colors, either from a RemarkColorEnum value or from a raw
 * int in -1 to 5.
 */
using System;

namespace jalrero.JdOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 订单列表备注的颜色
    /// </summary>
    public enum RemarkColorEnum
    {
        /// <summary>
        /// All aliases None (-1) and White aliases Gray (0). C# allows the forward reference to
        /// Gray, so GetRemarkColorByEnum(RemarkColorEnum.White) returns "灰色".
        /// </summary>
        None = -1, All = None, White = Gray,
        Gray = 0,
        Red = 1,
        Yellow = 2,
        Green = 3,
        Blue = 4,
        Purple = 5,
    }
    public class RemarkColorGetter
    {
        /// <summary>
        /// 获取订单备注颜色
        /// </summary>
        /// <param name="color">颜色</param>
        /// <returns></returns>
        public static string GetRemarkColorByEnum(RemarkColorEnum color)
        {
            // Aliases share values, so each label also covers its alias. A separate case for All
            // or White would not compile, because it duplicates a label value.
            switch (color)
            {
                case RemarkColorEnum.None: return "全部备注颜色";
                case RemarkColorEnum.Gray: return "灰色";
                case RemarkColorEnum.Red: return "红色";
                case RemarkColorEnum.Yellow: return "黄色";
                case RemarkColorEnum.Green: return "绿色";
                case RemarkColorEnum.Blue: return "蓝色";
                case RemarkColorEnum.Purple: return "紫色";
                default: return "";
            }
        }
        /// <summary>
        /// 获取订单备注颜色
        /// </summary>
        /// <param name="State">State值</param>
        /// <returns></returns>
        public static string GetRemarkColorByState(int State)
        {
            // Numbers outside -1 to 5 return an empty string.
            switch (State)
            {
                case -1: return "全部备注颜色";
                case 0: return "灰色";
                case 1: return "红色";
                case 2: return "黄色";
                case 3: return "绿色";
                case 4: return "蓝色";
                case 5: return "紫色";
                default: return "";
            }
        }
    }
}
