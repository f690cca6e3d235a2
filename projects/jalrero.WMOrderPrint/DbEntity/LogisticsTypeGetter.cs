/*
 * Maps a delivery type from 0 to 3 to its label; any other value gets the same label as 0.
 */
namespace jalrero.WMOrderPrint.DbEntity
{
    public class LogisticsTypeGetter
    {
        public static string GetLogisticsType(int type)
        {
            switch (type)
            {
                case 0: return "自己联系物流";
                case 1: return "无需物流";
                case 2: return "在线发货";
                case 3: return "限时物流";
                default: return "自己联系物流";
            }
        }
    }
}
