// OrderState: the stored order states (Bill_order.State) by the names with which the order list, its detail, the send dialog and the
// seller-info dialog compare them; no part of this tool holds it. The values are those of the download's state conversion
// (DownLoadOrderDetailDao.OrderStateConvert: the platform's 1..5 become 0..4, -1 becomes 5): 0 待付款, 1 待发货, 2 已发货, 3 交易成功,
// 4 退货中, 5 交易关闭. The names after the first group are the ones the files written after the Amazon tool's use.
namespace jalrero.TalvoVia.DbEntity
{
    public static class OrderState
    {
        public const int POST_TRADE_WAITBUYERCONFIRM = 0;
        public const int POST_TRADE_WAITSELLERSENDGOODS = 1;
        public const int POST_CODE_SAVED = 1;
        public const int POST_TRADE_WAITBUYERRECEIVEGOODS = 2;
        public const int POST_ORDER_SUCCESS = 2;
        public const int POST_TRADE_WAITSELLERAGREEAGREEMENT = 3;
        public const int POST_TRADE_WAITGOODRETURN_PROCEED_WITH_RETURN_GOODS = 4;
        public const int POST_TRADE_CLOSED = 5;

        public const int WaitSend = 1;
        public const int HaveSend = 2;
        public const int Success = 3;
        public const int Close = 5;
    }
}
