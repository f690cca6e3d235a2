/*
 * Declares the order, logistics and appraisal enums. OrderStateEnum maps several platform state
 * names and Chinese labels onto six stored values, 0 to 5, through aliases.
 */
namespace jalrero.OrderPrint.DbEntity
{
    public enum OrderStateEnum
    {
        WAIT_BUYER_PAY=0,
        WAIT_SELLER_SEND_GOODS = 1, 
        WAIT_BUYER_CONFIRM_GOODS = 2,  
        TRADE_FINISHED = 3,  
        TRADE_CLOSED = 4,  
        InRefund = 5,
        SELLER_CONSIGNED_PART = WAIT_SELLER_SEND_GOODS, TRADE_BUYER_SIGNED = TRADE_FINISHED, // Taobao states stored as these (the download's conversion)
        /// <summary>
        /// 未付款关闭 and 已付款关闭 both equal 4, so a stored 4 cannot tell them apart. Enum.ToString on an
        /// aliased value may return any of its names.
        /// </summary>
        等待付款 = WAIT_BUYER_PAY, 待发货 = WAIT_SELLER_SEND_GOODS, 已发货 = WAIT_BUYER_CONFIRM_GOODS, 交易成功 = TRADE_FINISHED, 未付款关闭 = TRADE_CLOSED, 已付款关闭 = TRADE_CLOSED,
        SENDED = WAIT_BUYER_CONFIRM_GOODS, REFUNDING = InRefund, TRADED = TRADE_FINISHED, WAIT_BUYER_EVALUATE = TRADE_FINISHED
    }
    
    public enum LogisticsTypeEnum
    {
        OfflineSend=0,
        DummySend=1,
        OnlineSend=2,
        LimitSend=3,
    }

    public enum AppraiseStateEnum
    {
        /// <summary>
        /// RATE_BUYER_SELLER, which is 3, equals RATE_BUYER (1) | RATE_SELLER (2) numerically,
        /// although the enum is not marked [Flags].
        /// </summary>
        RATE_UNBUYER_UNSELLER = 0,
        RATE_BUYER = 1,
        RATE_SELLER = 2,
        RATE_BUYER_SELLER = 3
    }  

    public enum AppraiseLevelEnum
    {
        /// <summary>
        /// A higher number means a better rating: bad is 1, neutral 2, good 3.
        /// </summary>
        good = 3,
        neutral = 2, 
        bad = 1
    }
}
