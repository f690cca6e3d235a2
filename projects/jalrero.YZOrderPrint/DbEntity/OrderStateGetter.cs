// OrderStateGetter / LogisticsTypeGetter: the texts of this tool's order states (OrderStateEnum) and sending kinds (Bill_order.Logisticstype) that the
// order list, the high search and the export show; no part of this tool holds them, written from those callers and the enums' own comments.
namespace jalrero.YZOrderPrint.DbEntity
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
                case OrderStateEnum.WaitPay: return "待付款";
                case OrderStateEnum.WaitingSend: return "待发货";
                case OrderStateEnum.SendOut: return "已发货";
                case OrderStateEnum.TradeSuccess: return "交易成功";
                case OrderStateEnum.Abandon: return "已作废";
                case OrderStateEnum.Refunding: return "退款中";
            }
            return "";
        }
    }

    public class LogisticsTypeGetter
    {
        /// <summary>
        /// 配送方式名称：0 快递，1 到店自提，2 同城配送（订单列表按"快递"、"到店自提"判断）
        /// </summary>
        public static string GetLogisticsType(int type)
        {
            switch (type)
            {
                case 1: return "到店自提";
                case 2: return "同城配送";
            }
            return "快递";
        }
    }
}
