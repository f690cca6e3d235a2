// LogisticsTypeGetter: no part of this tool holds it; this tool's copy of the Amazon tool's LogisticsTypeGetter (part 147), the tool its files follow.
namespace jalrero.TalvoVia.DbEntity
{
    public class LogisticsTypeGetter
    {
        /// <summary>
        /// Unknown codes fall back to the label for 0, so an unexpected value cannot be told apart
        /// from type 0 by its label.
        /// </summary>
        public static string GetLogisticsType(int type)
        {
            switch (type)
            {
                case 0:
                    return "自己联系物流";
                case 1:
                    return "无需物流";
                case 2:
                    return "在线发货";
                case 3:
                    return "限时物流";

                default:
                    return "自己联系物流";

            }
        }
    }
}
