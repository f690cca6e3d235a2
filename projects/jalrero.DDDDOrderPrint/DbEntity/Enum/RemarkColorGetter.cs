/*
 * Turns remark colours into Chinese labels, either from the RemarkColorEnum value or from an int
 * state. Both methods share the same seven labels, and anything unmatched gives an empty string.
 */
using System;
namespace jalrero.DDDDOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 备注颜色名称
    /// </summary>
    public class RemarkColorGetter
    {
        /// <summary>
        /// None maps to the "all colours" label rather than to a colour, so this label suits a
        /// filter choice.
        /// </summary>
        public static string GetRemarkColorByEnum(RemarkColorEnum color)
        {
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
        /// States -1 through 5 give the same labels as None through Purple above; for example, 3
        /// gives "绿色". Any other number, such as 6, gives an empty string.
        /// </summary>
        public static string GetRemarkColorByState(int State)
        {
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
