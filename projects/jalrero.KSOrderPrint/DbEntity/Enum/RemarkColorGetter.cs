/*
 * Maps remark colors to Chinese names from a RemarkColorEnum or from an int cast to it; -1 (None)
 * gives the all-colors label, 0 to 5 give gray through purple, and any other value gives an empty
 * string.
 */
using System;

namespace jalrero.KSOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 备注颜色
    /// </summary>
   public  class RemarkColorGetter
    {
        /// <summary>
        /// 获取备注颜色 备注颜色，0灰色，1红色，2黄色，3绿色，4蓝色，5紫色
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
       public static string GetRemarkColorByEnum(RemarkColorEnum color)
        {
            // Chinese aliases such as 红色 share their value with Red, so they land on the same case
            // and return the same text.
            switch (color)
            {
                case RemarkColorEnum.None:
                    return "全部备注颜色";
                case RemarkColorEnum.Gray:
                    return "灰色";
                case RemarkColorEnum.Red:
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

        public static string GetRemarkColorByState(int State)
        {
            // The int is cast unchecked: 3 reaches Green and returns "绿色", while 6 matches nothing
            // and returns "".
            switch ((RemarkColorEnum)State)
            {

               case RemarkColorEnum.None:
                    return "全部备注颜色";
                case RemarkColorEnum.Gray:
                    return "灰色";
                case RemarkColorEnum.Red:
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

    }
}
