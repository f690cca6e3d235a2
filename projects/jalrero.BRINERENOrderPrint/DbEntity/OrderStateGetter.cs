// OrderStateGetter / LogisticsTypeGetter: the texts of this tool's order states (OrderStateEnum, as its download stores them) and sending kinds (LogisticsTypeEnum) that the
// order list, the high search and the export show; no part of this tool holds them, written from those callers and the enums' own comments.
namespace jalrero.BRINERENOrderPrint.DbEntity
{
    public class OrderStateGetter
    {
        public static string GetGetOrderStateByEnum(OrderStateEnum orderState)
        {
            return GetGetOrderStateByState((int)orderState);
        }

        /// <summary>
        /// 订单状态名称（未定义的状态为空）
        /// </summary>
        public static string GetGetOrderStateByState(int orderState)
        {
            switch ((OrderStateEnum)orderState)
            {
                case OrderStateEnum.待发货: return "待发货";
                case OrderStateEnum.部分发货: return "部分发货";
                case OrderStateEnum.全部发货: return "已发货";
                case OrderStateEnum.已发货: return "已发货";
                case OrderStateEnum.已签收: return "已签收";
                case OrderStateEnum.交易完成: return "交易完成";
            }
            return "";
        }
    }

    public class LogisticsTypeGetter
    {
        public static string GetLogisticsType(int type)
        {
            switch ((LogisticsTypeEnum)type)
            {
                case LogisticsTypeEnum.DummySend: return "虚拟发送";
                case LogisticsTypeEnum.OnlineSend: return "在线发送";
                case LogisticsTypeEnum.LimitSend: return "受限发送";
            }
            return "线下发送";
        }
    }
}
