// LogisticsTypeGetter: this tool's copy of the same class of the Tmall purchase-order tool (019_jalreroCaiGouDanDbEntity); no part of this tool holds it.
namespace jalrero.MTOrderPrint.DbEntity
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
                case (int)LogisticsTypeEnum.OfflineSend: return "自己联系物流";
                case (int)LogisticsTypeEnum.DummySend: return "无需物流";
                case (int)LogisticsTypeEnum.OnlineSend: return "在线发货";
                case (int)LogisticsTypeEnum.LimitSend: return "限时物流";
                // Unlike the other label getters, an unknown type falls back to the SELLER_SEND
                // label instead of an empty string, so it looks the same as SELLER_SEND.
                default:
                    return "自己联系物流";
            }
        }

    }
}
