// OrderStateGetter / LogisticsTypeGetter: the texts of this tool's order states (OrderStateEnum) and sending kinds (LogisticsTypeEnum) that the
// order list, the high search and the export show; no part of this tool holds them, written from those callers and the enums' own comments.
namespace jalrero.IxvonexOrderPrint.DbEntity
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
                case OrderStateEnum.waitbuyerpay: return "等待买家付款";
                case OrderStateEnum.waitsellersend: return "等待卖家发货";
                case OrderStateEnum.waitbuyerreceive: return "等待买家收货";
                case OrderStateEnum.success: return "交易成功";
                case OrderStateEnum.cancel1688: return "交易关闭";
                case OrderStateEnum.cancelBuyerFree: return "交易关闭";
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
