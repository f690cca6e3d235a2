// AppraiseLevelEnum: taken from the order query tool's copy (projects/jalrero.OrderSaleQuery), itself after projects/jalrero.OrderPrint/DbEntity/OrderConstEnum.cs.
namespace jalrero.WeldeNo.DbEntity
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
        // the names this tool's OrderStateGetter gives the same states
        等待付款 = WAIT_BUYER_PAY,
        等待发货 = WAIT_SELLER_SEND_GOODS,
        等待确认收货 = WAIT_BUYER_CONFIRM_GOODS,
        交易成功 = TRADE_FINISHED,
        交易关闭 = TRADE_CLOSED,
        // the print and record states of the order list's advanced search (their own values after the trade states)
        PrintedOrder = 6, UnPrintOrder = 7, UnPrintDelivery = 8, PrintedDelivery = 9, TradeCancel = 10, AbandonOrder = 11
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
        RATE_BUYER_SELLER = 3,
        // the names the batch rating gives them: nobody rated, the buyer rated (the seller's rating is needed), the seller rated, both rated
        NotNeed = RATE_UNBUYER_UNSELLER, Needed = RATE_BUYER, Done = RATE_SELLER, BothDone = RATE_BUYER_SELLER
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
}
