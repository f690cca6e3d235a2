// OrderStateGetter: the texts of this tool's order states (OrderState) that the order list, its state filters, the send dialog and the
// export show; no part of this tool holds it, written from those callers and the download's state conversion.
namespace jalrero.TalvoVia.DbEntity
{
    public class OrderStateGetter
    {
        /// <summary>
        /// 订单状态名称（未定义的状态为空）
        /// </summary>
        public static string GetGetOrderStateByState(int orderState)
        {
            switch (orderState)
            {
                case OrderState.POST_TRADE_WAITBUYERCONFIRM: return "待付款";
                case OrderState.POST_TRADE_WAITSELLERSENDGOODS: return "待发货";
                case OrderState.POST_TRADE_WAITBUYERRECEIVEGOODS: return "已发货";
                case OrderState.POST_TRADE_WAITSELLERAGREEAGREEMENT: return "交易成功";
                case OrderState.POST_TRADE_WAITGOODRETURN_PROCEED_WITH_RETURN_GOODS: return "退货中";
                case OrderState.POST_TRADE_CLOSED: return "交易关闭";
            }
            return "";
        }
    }
}
