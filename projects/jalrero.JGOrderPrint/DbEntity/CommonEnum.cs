/*
 * Enumerations for order appraisal, logistics type, order state and shop system; members without
 * explicit values number from zero in declaration order.
 */
namespace jalrero.JGOrderPrint.DbEntity
{
    public enum AppraiseLevelEnum
    {
        /// <summary>
        /// Levels rise with the rating: good 3, neutral 2, bad 1.
        /// </summary>
        good = 3,
        neutral = 2,
        bad = 1
    }

    public enum AppraiseStateEnum
    {
        RATE_UNBUYER_UNSELLER,
        RATE_BUYER,
        RATE_SELLER,
        RATE_BUYER_SELLER
    }

    public enum LogisticsTypeEnum
    {
        OfflineSend,
        DummySend,
        OnlineSend,
        LimitSend
    }

    public enum OrderStateEnum
    {
        WAIT_BUYER_PAY,
        WAIT_SELLER_SEND_GOODS,
        WAIT_BUYER_CONFIRM_GOODS,
        TRADE_FINISHED,
        TRADE_CLOSED,
        InRefund
    }

    public enum ShopSysIdEnum
    {
        Taobao = 1,
        Paipai = 2,
        Jingdong = 9
    }
}
