/*
 * Turns a remark color, given either as a RemarkColorEnum member or as an int state, into its
 * Chinese display label. Both methods return the same seven labels: one for all remark colors,
 * then gray, red, yellow, green, blue and purple. Anything unmatched returns an empty string.
 */
using System;

namespace jalrero.SelveFenOrderPrint.DbEntity.Enum
{
    public class RemarkColorGetter
    {
        public static string GetRemarkColorByEnum(RemarkColorEnum color)
        {
            switch (color)
            {
                case RemarkColorEnum.None:
                    {
                        return "全部备注颜色";
                    }
                case RemarkColorEnum.Gray:
                    {
                        return "灰色";
                    }
                case RemarkColorEnum.Red:
                    {
                        return "红色";
                    }
                case RemarkColorEnum.Yellow:
                    {
                        return "黄色";
                    }
                case RemarkColorEnum.Green:
                    {
                        return "绿色";
                    }
                case RemarkColorEnum.Blue:
                    {
                        return "蓝色";
                    }
                case RemarkColorEnum.Purple:
                    {
                        return "紫色";
                    }
                default:
                    {
                        return "";
                    }
            }
        }

        /// <summary>
        /// Maps -1 to the all-colors label and 0 to 5 to gray through purple; for example, a state
        /// of 3 returns "绿色" (green).
        /// </summary>
        public static string GetRemarkColorByState(int State)
        {
            switch (State)
            {
                case -1:
                    {
                        return "全部备注颜色";
                    }
                case 0:
                    {
                        return "灰色";
                    }
                case 1:
                    {
                        return "红色";
                    }
                case 2:
                    {
                        return "黄色";
                    }
                case 3:
                    {
                        return "绿色";
                    }
                case 4:
                    {
                        return "蓝色";
                    }
                case 5:
                    {
                        return "紫色";
                    }
                // Any other int, such as 6 or -2, gives an empty string rather than an error, so
                // callers spot an unknown state by checking for an empty result.
                default:
                    {
                        return "";
                    }
            }
        }
    }
}
