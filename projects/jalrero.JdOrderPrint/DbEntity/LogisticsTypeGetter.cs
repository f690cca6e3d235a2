// LogisticsTypeGetter: the names of this tool's LogisticsTypeEnum (part 251) that the order list shows; no part of this tool holds it,
// as the Taobao tool's (part 108).
namespace jalrero.JdOrderPrint.DbEntity
{
    public class LogisticsTypeGetter
    {
        public static string GetLogisticsType(int type)
        {
            switch (type)
            {
                case (int)LogisticsTypeEnum.DummySend:
                    return "无需物流";
                case (int)LogisticsTypeEnum.OnlineSend:
                    return "在线发货";
                case (int)LogisticsTypeEnum.LimitSend:
                    return "限时物流";
                default:
                    return "自己联系物流";
            }
        }
    }

    /// <summary>
    /// 订单列表判断能否发货的状态：待发货（即本工具的 WAIT_SELLER_SEND_GOODS）
    /// </summary>
    public enum BillOrderState
    {
        UnSend = (int)OrderStateEnum.WAIT_SELLER_SEND_GOODS
    }
}
