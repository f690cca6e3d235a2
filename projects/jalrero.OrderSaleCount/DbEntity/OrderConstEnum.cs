// AppraiseLevelEnum of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/OrderConstEnum.cs (the same class of another order tool) and fitted to this tool.
namespace jalrero.OrderSaleCount.DbEntity
{
    /// <summary>
    /// Trade states 0 to 5; 5 marks a refund in progress and is not in the order lifecycle that 0
    /// to 4 follow.
    /// </summary>
    public enum OrderStateEnum
    {
        WAIT_BUYER_PAY=0,
        WAIT_SELLER_SEND_GOODS = 1, 
        WAIT_BUYER_CONFIRM_GOODS = 2,  
        TRADE_FINISHED = 3,  
        TRADE_CLOSED = 4,  
        InRefund = 5,

        // The names this tool's order list and detail view give the same states
        WaitBuyerPaid = WAIT_BUYER_PAY,
        PaidButNotShipped = WAIT_SELLER_SEND_GOODS,
        HaveBeenShipped = WAIT_BUYER_CONFIRM_GOODS,
        WaitingPay = WAIT_BUYER_PAY,
        WaitingSend = WAIT_SELLER_SEND_GOODS,
        AlreadySend = WAIT_BUYER_CONFIRM_GOODS,
        WaitingValuation = TRADE_FINISHED,
        Abolished = TRADE_CLOSED,
        Refunding = InRefund,
        // the names the statistics view's high search gives the states
        Start = WAIT_BUYER_PAY, PadOrder = WAIT_SELLER_SEND_GOODS, PrintedLogistics = 6, PrintedDelivery = 7, PrintedDeliveryAndLogistics = 8, Sended = WAIT_BUYER_CONFIRM_GOODS,
        // the names BatchSendItemService and BatchTradeRateService give the states they show
        ToBeSent = WAIT_SELLER_SEND_GOODS, shipping = WAIT_SELLER_SEND_GOODS, Sent = WAIT_BUYER_CONFIRM_GOODS, SalesArchives = TRADE_FINISHED, Cancellation = TRADE_CLOSED,
        WAIT_PAY = WAIT_BUYER_PAY, WAIT_PROCESS = WAIT_SELLER_SEND_GOODS, WAIT_SEND = WAIT_SELLER_SEND_GOODS, WAIT_RECV = WAIT_BUYER_CONFIRM_GOODS, FINISH = TRADE_FINISHED
    }
    
    public enum LogisticsTypeEnum
    {
        OfflineSend=0,
        DummySend=1,
        OnlineSend=2,
        LimitSend=3,
        // the name this tool's order list gives the send that needs no logistics
        NoLogistics = DummySend,
    }

    /// <summary>
    /// Rating state: 1 and 2 each mark one side as rated and 3 marks both, so 3 equals 1 plus 2.
    /// </summary>
    public enum AppraiseStateEnum
    {
        RATE_UNBUYER_UNSELLER = 0,
        RATE_BUYER = 1,
        RATE_SELLER = 2,
        RATE_BUYER_SELLER = 3
    }  

    /// <summary>
    /// Rating levels, ordered so a higher value is a better rating.
    /// </summary>
    public enum AppraiseLevelEnum
    {
        good = 3,
        neutral = 2, 
        bad = 1
    }

    /// <summary>
    /// Whether an order's express slip is printed (bill_order.islogisticsprinted), as BatchEditPrintInfoPresenter reads it; no part holds it.
    /// </summary>
    public enum OrderISLogisticsPrintedEnum
    {
        NO = 0,
        YES = 1
    }
}
