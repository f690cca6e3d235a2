/*
 * Turns an int logistics type into a display label by comparing it with LogisticsTypeEnum members
 * cast to int.
 */
namespace jalrero.CaiGouDan.DbEntity
{
    /// <summary>
    /// 获取物流类型
    /// </summary>
    public class LogisticsTypeGetter
    {
        /// <summary>
        /// 0：
        /// 自己联系物流，
        /// 1：
        /// 无需物流，
        /// 2：
        /// 在线发货，
        /// 3：
        /// 限时物流
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetLogisticsType(int type)
        {
            switch (type)
            {
                case (int)LogisticsTypeEnum.SELLER_SEND: return "自己联系物流";
                case (int)LogisticsTypeEnum.WAP_SHIP: return "无需物流";
                case (int)LogisticsTypeEnum.ONLINE_SEND: return "在线发货";
                case (int)LogisticsTypeEnum.TIME_LIMITED_LOGISTICS: return "限时物流";
                // Unknown values do not come back empty: GetLogisticsType(9) returns the same
                // label as SELLER_SEND, so the result alone cannot tell unmatched input from that
                // case.
                default:
                    return "自己联系物流";
            }
        }

    }
}
