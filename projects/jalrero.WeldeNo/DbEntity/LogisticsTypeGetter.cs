/*
 * Converts a numeric logistics type into a display label.
 */
namespace jalrero.WeldeNo.DbEntity
{
    public class LogisticsTypeGetter
    {
        /// <summary>
        /// 获取物流方式
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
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
                // Every value outside 0–3 gets the same label as 0. For example, -1 or 7 both read
                // as self-arranged logistics.
                default:
                    return "自己联系物流";
            }
        }
    }
}
