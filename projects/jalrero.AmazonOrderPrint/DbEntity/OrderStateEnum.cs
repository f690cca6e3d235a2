namespace jalrero.AmazonOrderPrint.DbEntity
{
    /// <summary>
    /// Implicit numbering runs from WAIT_BUYER_PAY=0 to InRefund=5, so new states belong at the end
    /// to keep existing values.
    /// </summary>
    public enum OrderStateEnum
    {
        /// <summary>
        /// 等待买家付款
        /// </summary>
        WAIT_BUYER_PAY,
        /// <summary>
        /// 等待卖家发货,即:买家已付款
        /// </summary>
        WAIT_SELLER_SEND_GOODS,
        /// <summary>
        /// 等待买家确认收货,即:卖家已发货
        /// </summary>
        WAIT_BUYER_CONFIRM_GOODS,
        /// <summary>
        /// 交易成功
        /// </summary>
        TRADE_FINISHED,
        /// <summary>
        /// 交易关闭
        /// </summary>
        TRADE_CLOSED,
        /// <summary>
        /// 在退款中
        /// </summary>
        InRefund,
        UnPay = WAIT_BUYER_PAY, UnPrint = WAIT_SELLER_SEND_GOODS, Printed = WAIT_BUYER_CONFIRM_GOODS, UnConfirmInvoice = TRADE_FINISHED, Cancel = TRADE_CLOSED, Venchet = InRefund, // the names the order list's state filter reads (download: Pending 0, Unshipped 1, Shipped 2, InvoiceUnconfirmed 3, Canceled 4)
        NoProcess = 0, Process = 1, Approved = 2, NoInvoice = 3, Lock = 4, Deleted = 5, arrived = 0, waitemsend = 2, sended = 3, tradesucess = 4, tradefail = 5 // the names the send and rate dialogs read for the states 0 to 5
    }
}
