/*
 * Gives the Chinese name of a remark colour, from either the enum or its stored integer; both
 * switches hold the same seven pairs and must change together. -1 maps to the all-colours label
 * rather than to a colour, so it can serve as a filter option, and values outside -1 to 5 return
 * an empty string.
 */
using System;

namespace jalrero.PelvaRix.DbEntity.Enum
{
    /// <summary>
    /// 备注颜色枚举类
    /// </summary>
    public class RemarkColorGetter
    {
        /// <summary>
        /// 根据备注颜色枚举获取备注颜色
        /// </summary>
        /// <param name="color">备注颜色枚举</param>
        /// <returns>备注颜色状态</returns>
        public static string GetRemarkColorByEnum(RemarkColorEnum color)
        {
            switch (color)
            {
                case RemarkColorEnum.None :
                    return "全部备注颜色";
                case RemarkColorEnum.Gray :
                    return "灰色";
                case RemarkColorEnum.Red :
                    return "红色";
                case RemarkColorEnum.Yellow:
                    return "黄色";
                case RemarkColorEnum.Green:
                    return "绿色";
                case RemarkColorEnum.Blue:
                    return "蓝色";
                case RemarkColorEnum.Purple:
                    return "紫色";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 根据备注颜色状态获取备注颜色
        /// </summary>
        /// <param name="State">备注颜色状态</param>
        /// <returns>备注颜色状态</returns>
        public static string GetRemarkColorByState(int State)
        {
            // Example: a stored 3 gives the same label as RemarkColorEnum.Green, and 6 gives an
            // empty string.
            switch (State)
            {
                case -1 :
                    return "全部备注颜色";
                case 0 :
                    return "灰色";
                case 1 :
                    return "红色";
                case 2:
                    return "黄色";
                case 3:
                    return "绿色";
                case 4:
                    return "蓝色";
                case 5:
                    return "紫色";
                default :
                    return "";                
            }
        }
    }
}
