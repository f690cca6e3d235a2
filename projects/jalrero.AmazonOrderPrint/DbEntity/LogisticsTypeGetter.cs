/*
 * Maps a raw logistics-type number from 0 to 3 to its Chinese label.
 */
namespace jalrero.AmazonOrderPrint.DbEntity
{
    public class LogisticsTypeGetter
    {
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

                // Any other number, such as -1 or 4, falls back to the label for 0.
                default:
                    return "自己联系物流";

            }
        }
    }
}
