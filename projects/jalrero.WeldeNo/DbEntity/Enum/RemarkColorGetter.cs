// RemarkColorGetter (this tool's copy after the order query tool's): copied from projects/jalrero.OrderPrint/DbEntity/Enum/RemarkColorGetter.cs (the same class of the Taobao order tool) and fitted to this tool.
using System;

namespace jalrero.WeldeNo.DbEntity.Enum
{
    public class RemarkColorGetter
    {
        /// <summary>
        /// -1 is labelled "all remark colours" for filter drop-downs; undefined values give an
        /// empty string.
        /// </summary>
        public static string GetRemarkColorByEnum(RemarkColorEnum color)
        {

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

        /// <summary>
        /// Raw-int twin of GetRemarkColorByEnum; keep both switches identical.
        /// </summary>
        public static string GetRemarkColorByState(int State)
        {

            switch (State)
            {
                case (int)RemarkColorEnum.None:
                    return "全部备注颜色";
                case (int)RemarkColorEnum.Gray:
                    return "灰色";
                case (int)RemarkColorEnum.Red:
                    return "红色";
                case (int)RemarkColorEnum.Yellow:
                    return "黄色";
                case (int)RemarkColorEnum.Green:
                    return "绿色";
                case (int)RemarkColorEnum.Blue:
                    return "蓝色";
                case (int)RemarkColorEnum.Purple:
                    return "紫色";
                default:
                    return "";
            }
        }
    }
}
