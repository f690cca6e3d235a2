/*
 * Maps an int logistics type to its display label.
 */
namespace jalrero.SelveFenOrderPrint.DbEntity
{
    public class LogisticsTypeGetter
    {
        public static string GetLogisticsType(int type)
        {
            switch(type)
            {
                case 0:
                    return "自己联系物流";
                case 1:
                    return "无需物流";
                case 2:
                    return "在线发货";
                case 3:
                    return "限时物流";
                // Unknown values, negatives included, get the same label as type 0, so they look
                // the same as type 0 when shown.
                default:
                    return "自己联系物流";
            }
        }
    }
}
