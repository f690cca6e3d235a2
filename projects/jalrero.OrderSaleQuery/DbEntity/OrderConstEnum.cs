// AppraiseLevelEnum of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/OrderConstEnum.cs (the same class of another order tool) and fitted to this tool.
namespace jalrero.OrderSaleQuery.DbEntity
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

        // The names its batch ship and batch rate services give them
        WAIT_GOODWORK_RATE = TRADE_FINISHED,
        WaitingForMoney = WAIT_BUYER_PAY,
        WaitForSend = WAIT_SELLER_SEND_GOODS,
        Waiting = WAIT_BUYER_CONFIRM_GOODS,
        HasDone = TRADE_FINISHED,
        SalesReturn = InRefund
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

        // The names its batch rate service gives them, seen from the seller: not rated (none or the buyer only), rated (seller or both)
        NotNeed = RATE_UNBUYER_UNSELLER,
        Needed = RATE_BUYER,
        Done = RATE_SELLER,
        BothDone = RATE_BUYER_SELLER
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
